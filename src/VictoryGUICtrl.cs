/*
 * Controller for the victory screen. ShowGUI plays the victory sound, switches the view on, reads
 * hasNextLevel from LevelManager and shows LevelManager's star count. The button handlers hide
 * this screen and show another one through GUIModule, reloading or loading a level where the
 * button calls for it.
 */
using UnityEngine;

public class VictoryGUICtrl  {

	#region MEMBERS

	VictoryGUI m_view; 
	
	public bool hasNextLevel = true;
	#endregion

	#region CONSTRUCTOR

	public VictoryGUICtrl(VictoryGUI view)
	{ 
		m_view = view;
		view.Init (this);
	}

	#endregion

	#region PUBLIC METHODS

	public void ShowGUI()
	{
		SoundFactory.instance.PlaySound ("sound_Victory", null);
		m_view.gameObject.SetActive (true);
		UpdateGUI ();

		m_view.ShowStars (LevelManager.instance.CalculateStars ());
	}

	public void HideGUI()
	{
		m_view.gameObject.SetActive (false);
	}

	public void UpdateGUI()
	{
		hasNextLevel = LevelManager.instance.HaveNextLevel ();

		m_view.UpdateGUI ();
	}

	#endregion
	
	#region Button listeners

	public void RestartButtonPressed()
	{
		GUIModule.instance.HideVictoryGUI ();
		// The loading screen is shown before the reload starts.
		GUIModule.instance.ShowLoadingGUI ();
		LevelManager.instance.ReloadLevel ();
	}

	public void NextLevelButtonPressed()
	{
		GUIModule.instance.HideVictoryGUI ();
		GUIModule.instance.ShowLoadingGUI ();
		// Loads the current level's number plus one, for example level 4 after level 3.
		LevelManager.instance.LoadLevel (LevelManager.instance.currentLevel.levelNumber + 1);
	}

	public void LevelSelectButtonPressed ()
	{
		GUIModule.instance.HideVictoryGUI ();
		GUIModule.instance.ShowLevelSelectionGUI ();
	}
	
	
	internal void MenuButtonPressed ()
	{
		GUIModule.instance.HideVictoryGUI ();
		GUIModule.instance.ShowStartGameGUI ();
	}

	#endregion
}
