/*
 * Persistent singleton that owns every menu and HUD screen. Awake keeps it across scene loads,
 * publishes it as instance, and builds one controller per view, with each controller wiring itself
 * into its view. Other code switches screens only through the paired Show and Hide methods here.
 * These forward to the controllers or toggle the splash and loading panels directly. Update counts
 * the splash down and then opens the start menu.
 */
using UnityEngine;



	public class GUIModule : MonoBehaviour {
	
		public static GUIModule instance;
		GameplayGUICtrl gameplayGUICtrl;
		GameoverGUIctrl gameoverGUIctrl;
		VictoryGUICtrl victoryGUICtrl;
		StartGameGUICtrl startGameGUICtrl;
		LevelSelectionGUICtrl levelSelectionGUICtrl;
		PauseGUICtrl pauseGUICtrl;
		GameWinGUICtrl gameWinGUICtrl;
	
	
		public GameObject splashGUI;
		public GameplayGUI gameplayGUI;
		public GameoverGUI gameoverGUI;
		public VictoryGUI victoryGUI;
		public StartGameGUI startGameGUI;
		public LevelSelectionGUI levelSelectionGUI;
		public GameObject loadingGUI;
		public PauseGUI pauseGUI;
		public GameWinGUI gameWinGUI;
	
		private float splashDeltaTime = 2.0f;
	
		void Awake()
		{
			// Keeps this object alive when other scenes load, so instance stays valid for every
			// screen controller that calls back through it.
			DontDestroyOnLoad(this);
			
			instance = this;
			Init();
		}
	
		private void Init()
		{
			gameplayGUICtrl = new GameplayGUICtrl(gameplayGUI);
			gameoverGUIctrl = new GameoverGUIctrl(gameoverGUI);
			victoryGUICtrl  = new VictoryGUICtrl(victoryGUI);
			startGameGUICtrl = new StartGameGUICtrl(startGameGUI);
			levelSelectionGUICtrl = new LevelSelectionGUICtrl(levelSelectionGUI);
			pauseGUICtrl = new PauseGUICtrl(pauseGUI);
			gameWinGUICtrl = new GameWinGUICtrl(gameWinGUI);
		}
	
		public void ShowGameplayGUI()
		{
			gameplayGUICtrl.ShowGUI();
		}
	
		public void HideGameplayGUI()
		{
			gameplayGUICtrl.HideGUI();
		}
	
		public void ShowGameoverGUI()
		{
			gameoverGUIctrl.ShowGUI();
		}
	
		public void HideGameoverGUI()
		{
			gameoverGUIctrl.HideGUI();
		}
	
		public void ShowVictoryGUI()
		{
			victoryGUICtrl.ShowGUI();
		}
	
		public void HideVictoryGUI()
		{
			victoryGUICtrl.HideGUI();
		}
	
		public void ShowLevelSelectionGUI()
		{
			// The loading panel is switched on around the load of level 0 and off again before the
			// menu appears.
			ShowLoadingGUI();
			LevelManager.instance.LoadLevel(0);
			HideLoadingGUI();
			levelSelectionGUICtrl.ShowGUI();
		}
	
		public void HideLevelSelectionGUI()
		{
			levelSelectionGUICtrl.HideGUI();
		}
	
		public void ShowLoadingGUI()
		{
			loadingGUI.SetActive(true);
		}
	
		public void HideLoadingGUI()
		{
			loadingGUI.SetActive(false);
		}
	
		public void ShowStartGameGUI()
		{
			ShowLoadingGUI();
			LevelManager.instance.LoadLevel(0);
			HideLoadingGUI();
			startGameGUICtrl.ShowGUI();
		}
	
		public void HideStartGameGUI()
		{
			startGameGUICtrl.HideGUI();
		}
	
		internal void HidePauseGUI()
		{
			pauseGUICtrl.HideGUI();
		}
	
		internal void ShowPauseGUI()
		{
			pauseGUICtrl.ShowGUI();
		}
	
		internal void HideGameWinGUI()
		{
			gameWinGUICtrl.HideGUI();
		}
	
		internal void ShowGameWinGUI()
		{
			gameWinGUICtrl.ShowGUI();
		}
	
	
	
		void Update()
		{
			if(Input.GetKey(KeyCode.Escape))
			{
				Application.Quit();
			}
	
			if(splashGUI.activeSelf)
			{
				// splashDeltaTime starts at 2 and loses Time.deltaTime each frame while the splash
				// is active. Once it drops below zero the splash is hidden, which also stops this
				// branch, so the start menu opens only once.
				if(splashDeltaTime < 0)
				{
					splashGUI.SetActive(false);
					this.ShowStartGameGUI();
				}
				else
				{
					splashDeltaTime -= Time.deltaTime;
				}
			}
		}
	}
