/*
 * View for the victory screen. It passes its four buttons to the VictoryGUICtrl given by Init and
 * plays the star tweens.
 */
using UnityEngine;

public class VictoryGUI : MonoBehaviour 
{

	#region MEMBERS

	public TweenScale[] ActiveStarsTweeners;

	VictoryGUICtrl controller;

	#endregion
	
	#region OVERRIDE

	public  void Init (VictoryGUICtrl ctrl)
	{
		controller = ctrl;
	}

	#endregion

	#region Button listeners

	public void RestartButtonPressed() 
	{
		controller.RestartButtonPressed ();
	}

	public void NextLevelButtonPressed() 
	{
		controller.NextLevelButtonPressed ();
	}

	public void LevelSelectButtonPressed() 
	{
		controller.LevelSelectButtonPressed ();
	}

	public void MenuButtonPressed() 
	{
		controller.MenuButtonPressed ();
	}

	#endregion

	/// <summary>
	/// Resets every star tween, then plays the first starsCount of them. With 3 tweens, a count of
	/// 5 plays all 3, and 0 or less plays none.
	/// </summary>
	public void ShowStars(int starsCount)
	{
		for (int i=0;i<ActiveStarsTweeners.Length;++i) 
		{
			ActiveStarsTweeners[i].ResetToBeginning ();
		}

		for (int i=0;i<starsCount;++i) 
		{
			if (i>=ActiveStarsTweeners.Length)
				break;

			ActiveStarsTweeners[i].PlayForward ();
		}
	}

	internal void UpdateGUI ()
	{



	}


}
