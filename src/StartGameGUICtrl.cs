/*
 * Controller for the start screen: it shows and hides the StartGameGUI view and handles its
 * buttons.
 */
using UnityEngine;

public class StartGameGUICtrl  {

	#region MEMBERS

	StartGameGUI m_view; 

	#endregion

	#region CONSTRUCTOR

	public StartGameGUICtrl(StartGameGUI view)
	{ 
		m_view = view;
		view.Init (this);
	}
	#endregion

	#region PUBLIC METHODS

	public void ShowGUI()
	{
		// The object is switched on before the view's ShowGUI starts the tween.
		m_view.gameObject.SetActive (true);

		m_view.ShowGUI ();
	}

	public void HideGUI()
	{
		m_view.HideGUI ();

		m_view.gameObject.SetActive (false);
	}

	public void UpdateGUI()
	{



	}

	internal void PlayButtonPressed ()
	{
		// The screen change waits on the sound call: onSoundPlayed is passed to PlaySound as its
		// callback.
		SoundFactory.instance.PlaySound("sound_StartGame",onSoundPlayed);
	}

	void onSoundPlayed()
	{
		GUIModule.instance.HideStartGameGUI ();
		GUIModule.instance.ShowLevelSelectionGUI ();
	}

	internal void MoreGamesButtonPressed ()
	{
		Debug.Log ("more games");
	}
	#endregion
}
