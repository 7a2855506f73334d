/*
 * View for the start screen. It passes its two buttons to the StartGameGUICtrl set by Init, and
 * ShowGUI replays MoreGamesTween from the beginning.
 */
using UnityEngine;

public class StartGameGUI : MonoBehaviour 
{
	#region MEMBERS

	public TweenPosition MoreGamesTween;

	StartGameGUICtrl controller;

	#endregion
	
	#region OVERRIDE

	/// <summary>
	/// Must be called before any button press, because both handlers use controller.
	/// </summary>
	public  void Init (StartGameGUICtrl ctrl)
	{
		controller = ctrl;
	}

	#endregion

	public void ShowGUI()
	{
		MoreGamesTween.ResetToBeginning ();
		MoreGamesTween.PlayForward ();
	}

	public void HideGUI()
	{

	}

	#region Button listeners
	public void PlayButtonPressed() 
	{
		controller.PlayButtonPressed ();
	}

	public void MoreGamesButtonPressed() 
	{
		controller.MoreGamesButtonPressed ();
	}

	#endregion
}
