/*
 * Controller between the driving HUD and the game. It forwards driving, gear, camera, trailer and
 * pause input to CarCotroller, CameraController and CollisionDetector, and keeps public fields
 * that the view reads when it redraws. Between ShowGUI and HideGUI it listens to
 * LevelController.updateTimer. Each tick copies the remaining seconds, connector state and car
 * health into those fields and redraws the view. ShowGUI also starts gameplay music and the engine
 * sound, which HideGUI stops.
 */
using UnityEngine;


	public class GameplayGUICtrl {
		
		public bool showMirror;
		public bool isForward;
		public TrailerConnectorState ConnectorState;
		public float carHealth;
		public int secondsLeft;
	
	
		GameplayGUI m_view;
	
		GameObject cameraBack;
		
		public GameplayGUICtrl(GameplayGUI view)
		{
			this.m_view = view;
			view.Init(this);
		}
	
		public void ShowGUI()
		{
			// Each ShowGUI needs a matching HideGUI, because += attaches UpdateTimer again on
			// every call and each copy would run per tick.
			Subscribe();
			m_view.gameObject.SetActive(true);
			// Runs after activation, so the view reset picks up the current camera's mirror flag
			// and the car's gear.
			this.ResetGUI();
			SoundFactory.instance.PlayMusic("music_Gameplay");
			SoundFactory.instance.PlaySound("sound_Engine",null);
	
		}
	
		public void HideGUI()
		{
			Unsubscribe();
			m_view.gameObject.SetActive(false);
			SoundFactory.instance.StopMusic();
			SoundFactory.instance.StopSound("sound_Engine");
		}
	
		public void UpdateGUI()
		{
			showMirror = Framework.CameraControllers.CameraController.instance.CurrentCamera.haveMirror;
			m_view.UpdateGUI();
		}

		public void ResetGUI(){
			showMirror = Framework.CameraControllers.CameraController.instance.CurrentCamera.haveMirror;
			isForward = Framework.CarMechanics.CarCotroller.Instance.IsForward;
			m_view.ResetGUI();
		}
	
		public void TutorialShow(){
			Debug.Log("show tutorial");
			m_view.TutorialShow();
		}
	
		public void TutorialHide(){
			Debug.Log("hide tutorial");
			m_view.TutorialHide();
		}
		
		public void SwitchCamera()
		{
			// Leaving free-cam: SmoothFollow is turned back on and MouseOrbit off.
			m_view.isFreeCam = false;
			
			// If no object named Camera_Back exists, the script swap is skipped and only the
			// camera switch and refresh run.
			if(GameObject.Find("Camera_Back"))
			{
				GameObject cameraBack = GameObject.Find("Camera_Back");
				
				if(cameraBack.GetComponent<Framework.CameraControllers.SmoothFollow>())
				{
					cameraBack.GetComponent<Framework.CameraControllers.SmoothFollow>().enabled = true;
				}
			
				if(cameraBack.GetComponent<MouseOrbit>())
				{
					cameraBack.GetComponent<MouseOrbit>().enabled = false;
				}
			}
			
			Framework.CameraControllers.CameraController.instance.SwitchCamera();
			
			UpdateGUI();
		}
		
	
		public void SwitchCameraFree(bool isOn)
		{
			
			Debug.Log("switching free camera");
			
			if(GameObject.Find("Camera_Back"))
			{
				cameraBack = GameObject.Find("Camera_Back");
				
				if(cameraBack.GetComponent<Framework.CameraControllers.SmoothFollow>())
				{
					// SmoothFollow and MouseOrbit are always set opposite to each other, so when
					// both exist only one drives Camera_Back.
					cameraBack.GetComponent<Framework.CameraControllers.SmoothFollow>().enabled = !isOn;
				}
				
				if(cameraBack.GetComponent<MouseOrbit>())
				{
					cameraBack.GetComponent<MouseOrbit>().enabled = isOn;
				}
				
			}
		}
	
		public void SwitchGear(bool forward)
		{
			isForward = forward;
			Framework.CarMechanics.CarCotroller.Instance.SwitchGear(forward);
		}
	
		public void SteeringWheels(int val)
		{
			Framework.CarMechanics.CarCotroller.Instance.SteeringWheels(val);
		}
	
		public void Brake()
		{
			Framework.CarMechanics.CarCotroller.Instance.Brake();
		}
	
		public void Accelerate()
		{
			Framework.CarMechanics.CarCotroller.Instance.Accelerate();
		}
	
		public void PauseButtonPressed()
		{
			GUIModule.instance.HideGameplayGUI();
			GUIModule.instance.ShowPauseGUI();

			// A timeScale of 0 freezes everything driven by scaled time until something sets it
			// back.
			Time.timeScale=0;
		}
	
		public void MoreGamesButtonPressed()
		{
			Debug.Log("MoreGamesButtonPressed");	
		}
	
	
		private void Subscribe()
		{
			LevelController.updateTimer += UpdateTimer;
		}
		
		private void Unsubscribe()
		{
			LevelController.updateTimer -= UpdateTimer;
		}
		
		private void UpdateTimer(int seconds)
		{
			secondsLeft = seconds;

			// Connector state and health are sampled only on timer ticks, so the buttons and
			// health bar refresh at that rate rather than every frame.
			ConnectorState = CollisionDetector.instance.Addons.Connector.CurrentState;

			carHealth = CollisionDetector.instance.Addons.CarHealth;

			m_view.UpdateGUI();
		}

		internal void DisconnectButtonPressed ()
		{
			CollisionDetector.instance.Addons.DisconnectTrailer();
		}

		internal void ConnectButtonPressed ()
		{
			CollisionDetector.instance.Addons.ConnectTrailer();
		}
	}
