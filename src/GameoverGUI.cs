using UnityEngine;

	/// <summary>
	/// View half of the game-over screen; each button forwards to its controller.
	/// </summary>
	public class GameoverGUI : MonoBehaviour {
		
		GameoverGUIctrl controller;
		
		public void Init(GameoverGUIctrl ctrl)
		{
			this.controller = ctrl;
		}
		
		public void ShowGUI()
		{
		}
		
		public void RestartButtonPressed()
		{
			controller.RestartButtonPressed();
		}
		
		public void LevelSelectButtonPressed()
		{
			controller.LevelSelectButtonPressed();
		}
		
		public void MoreGamesButtonPressed()
		{
			controller.MoreGamesButtonPressed();
		}
	}
