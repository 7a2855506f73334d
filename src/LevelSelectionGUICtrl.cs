/*
 * Controller for level selection. Showing it starts menu music, reads every level from
 * LevelManager into drawList and rebuilds the view; hiding it stops the music.
 */
using UnityEngine;
using System.Collections.Generic;



	public class LevelSelectionGUICtrl {

		public List<LevelData> drawList;
		
		LevelSelectionGUI m_view;
		
		public LevelSelectionGUICtrl(LevelSelectionGUI view)
		{
			this.m_view = view;
			view.Init(this);
		}
		
		
		public void ShowGUI()
		{
			SoundFactory.instance.PlayMusic("music_Menu");
			m_view.gameObject.SetActive(true);
			UpdateGUI();
		}
		
		public void HideGUI()
		{
			SoundFactory.instance.StopMusic();
			m_view.gameObject.SetActive(false);

		}
		
		public void UpdateGUI()
		{	
			drawList = LevelManager.instance.GetAllLevels();
			m_view.UpdateGUI();
		}

		internal void LevelSelected (string levelNumber)
		{
			int num;
			// If the text does not parse, num stays 0 and level 0 is loaded.
			int.TryParse(levelNumber,out num);

			// The loading panel is shown before this screen hides and the load starts.
			GUIModule.instance.ShowLoadingGUI();
			GUIModule.instance.HideLevelSelectionGUI();
			LevelManager.instance.LoadLevel(num);
		}

		internal void BackButtonPressed ()
		{
			GUIModule.instance.HideLevelSelectionGUI();
			GUIModule.instance.ShowStartGameGUI();
		}

		internal void MoreGamesButtonPressed ()
		{
			Debug.Log("MoreGamesButtonPressed");
			// Opens an external store page through Application.OpenURL.
			Application.OpenURL("https://play.google.com/store/apps/developer?id=example-studio");
		}
		
		internal void AdvertisementButtonPressed ()
		{
			Debug.Log("AdvertisementButtonPressed");
	
		}

	}
