/*
 * Controls the pause screen. It wraps a PauseGUI view, shows and hides its game object, and
 * handles its buttons. Each button handler sets Time.timeScale back to 1, hides the pause screen
 * and asks GUIModule for another screen.
 */
using UnityEngine;

public class PauseGUICtrl {

	#region MEMBERS

	PauseGUI m_view;

	#endregion

	#region CONSTRUCTOR

	/// <summary>
	/// Calls view.Init so the view can pass button presses back to this controller.
	/// </summary>
	public PauseGUICtrl(PauseGUI view)
	{ 
		m_view = view;
		view.Init (this);
	}

	#endregion

	#region PUBLIC METHODS

	public void ShowGUI()
	{
		// Refreshes the view before making it visible.
		UpdateGUI ();
		m_view.gameObject.SetActive (true);
	}
	
	public void HideGUI()
	{
		m_view.gameObject.SetActive (false);
	}

	public void UpdateGUI()
	{
		m_view.UpdateGUI ();
	}

	#endregion
	


	
	#region Button listeners

	public void RestartButtonPressed()
	{
		Time.timeScale = 1;

		GUIModule.instance.HidePauseGUI ();
		GUIModule.instance.ShowLoadingGUI ();
		LevelManager.instance.ReloadLevel ();
	}
	
	public void ContinueButtonPressed()
	{
		Time.timeScale = 1;

		GUIModule.instance.HidePauseGUI ();
		GUIModule.instance.ShowGameplayGUI ();
	}

	public void LevelSelectButtonPressed ()
	{
		Time.timeScale = 1;

		GUIModule.instance.HidePauseGUI ();
		GUIModule.instance.ShowLevelSelectionGUI ();
	}
	
	
	internal void MenuButtonPressed ()
	{
		Time.timeScale = 1;

		GUIModule.instance.HidePauseGUI ();
		GUIModule.instance.ShowStartGameGUI ();
	}

	#endregion
}
