/*
 * Controller for the win screen. It activates the view before the view's show hook and deactivates
 * it after the hide hook, and the main menu button leads to level selection.
 */
using UnityEngine;


	public class GameWinGUICtrl  {
		
		private GameWinGUI m_view;
		
	

		public GameWinGUICtrl(GameWinGUI view)
		{
			this.m_view = view;
			view.Init(this);
		}
		
		public void ShowGUI()
		{
			m_view.gameObject.SetActive(true);
			m_view.ShowGUI();
		}
		
		public void HideGUI()
		{
			m_view.HideGUI();
			m_view.gameObject.SetActive(false);
		}
		
		public void UpdateGUI()
		{
		}
	
		public void MainMenuButtonPressed(){
			GUIModule.instance.HideGameWinGUI();
			GUIModule.instance.ShowLevelSelectionGUI();
		}
	}
