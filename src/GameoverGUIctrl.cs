/*
 * Controller for the game over screen. Showing it plays the game-over sound and activates the
 * view; hiding it only deactivates the view.
 */
using UnityEngine;


	public class GameoverGUIctrl {

		private GameoverGUI m_view;

		public GameoverGUIctrl(GameoverGUI view)
		{
			this.m_view = view;
			view.Init(this);
		}

		public void ShowGUI()
		{
			SoundFactory.instance.PlaySound("sound_GameOver",null);
			m_view.gameObject.SetActive(true);
			m_view.ShowGUI();
		}

		public void HideGUI()
		{
			m_view.gameObject.SetActive(false);
		}

		public void UpdateGUI()
		{
		}
	
		/// <summary>
		/// Hides this screen and raises the loading panel, then has LevelManager reload the current
		/// level while the panel stays up.
		/// </summary>
		internal void RestartButtonPressed ()
		{
			GUIModule.instance.HideGameoverGUI();
			GUIModule.instance.ShowLoadingGUI();
			LevelManager.instance.ReloadLevel();
		}
	
		internal void LevelSelectButtonPressed ()
		{
			GUIModule.instance.HideGameoverGUI();
			GUIModule.instance.ShowLevelSelectionGUI();
		}
	
		internal void MoreGamesButtonPressed ()
		{
		}
	}
