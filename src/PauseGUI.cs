/*
 * View for the pause screen. Each button handler forwards to the PauseGUICtrl stored by Init, so
 * Init must run before any press; UpdateGUI does nothing.
 */
using UnityEngine;

	public class PauseGUI : MonoBehaviour {
		
		PauseGUICtrl controller;
		
		public void Init(PauseGUICtrl ctrl)
		{
			this.controller = ctrl;
		}
		
		public void RestartButtonPressed()
		{
			controller.RestartButtonPressed();
		}
		
		public void ContinueButtonPressed()
		{
			controller.ContinueButtonPressed();
		}
		
		public void LevelSelectButtonPressed()
		{
			controller.LevelSelectButtonPressed();
		}
		
		
		public void MenuButtonPressed()
		{
			controller.MenuButtonPressed();
		}
	
		public void UpdateGUI()
		{
			
		}
	}
