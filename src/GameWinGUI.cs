/*
 * View for the win screen that forwards its main menu button to the controller set by Init.
 */
using UnityEngine;



	public class GameWinGUI : MonoBehaviour {
		
		GameWinGUICtrl controller;
		
		public void Init(GameWinGUICtrl ctrl)
		{
			this.controller = ctrl;
		}
		
		public void ShowGUI()
		{
		}
		
		public void HideGUI()
		{
		}
	
	
		public void MainMenuButtonPressed()
		{
			controller.MainMenuButtonPressed();
		}
	}
