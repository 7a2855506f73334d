/*
 * Driving HUD view that turns on-screen buttons, arrow keys and a touch steering wheel into calls
 * on its GameplayGUICtrl. It redraws the timer, gear, camera, trailer and health widgets from the
 * controller's public fields. Each frame Update sends accelerate and brake while held, then
 * UpdateWheel rotates the wheel sprite and tracks its angle in wheelActualAngle. The wheel springs
 * back toward center when released, and its angle is reported to the controller as a percentage.
 * Init must run first, since nearly every method dereferences controller.
 */
using UnityEngine;
using System.Collections.Generic;



	public class GameplayGUI : MonoBehaviour {

	
		//Wheel
		public float wheelRadiusMax;
		/// <summary>
		/// Touches count only inside the ring between wheelRadiusMin and wheelRadiusMax, measured
		/// in the local space of the wheel sprite's parent. wheelMaxAngle limits the wheel angle on
		/// each side.
		/// </summary>
		public float wheelRadiusMin;
		public float wheelMaxAngle;
		//
		public Camera uiCamera;
		public UISprite wheelSprite;
		public UISprite gearForwardSprite;
		public UISprite gearBackwardSprite;
		public UISprite freeCamOn;
		public UISprite freeCamOff;

		public GameObject TutorialPanel;

		public GameObject ButtonConnect;
		public GameObject ButtonDisconnect;
		public GameObject ButtonConnectDisabled;

		public GameObject mirror;

		public UILabel timer;

		public UIProgressBar healthbar;

		GameplayGUICtrl controller;
		private bool m_accelerate;
		private bool m_brake;
		public bool isFreeCam;
		private bool isForward = true;

		private float wheelActualAngle;
		private float lastAngle;



		/// <summary>
		/// fingerId of the touch that owns the wheel, or -1 when no finger holds it.
		/// </summary>
		private int wheel_finger = -1;

		public void Init (GameplayGUICtrl ctrl)
		{
			this.controller = ctrl;
		
			gearForwardSprite.gameObject.SetActive(isForward);
			gearBackwardSprite.gameObject.SetActive(!isForward);
		}
	
		public void UpdateGUI(){
			timer.text = "time: " + controller.secondsLeft + "s.";
			mirror.SetActive(controller.showMirror);
			freeCamOff.gameObject.SetActive(!isFreeCam);
			freeCamOn.gameObject.SetActive(isFreeCam);
			gearForwardSprite.gameObject.SetActive(controller.isForward);
			gearBackwardSprite.gameObject.SetActive(!controller.isForward);

			ButtonDisconnect.SetActive(controller.ConnectorState == TrailerConnectorState.canDisconnect);
			ButtonConnect.SetActive(controller.ConnectorState == TrailerConnectorState.canConnect);
			ButtonConnectDisabled.SetActive(controller.ConnectorState == TrailerConnectorState.none || controller.ConnectorState == TrailerConnectorState.connected);

			// Health is scaled to the progress bar's 0 to 1 range; for example, 75 becomes 0.75.
			healthbar.value = controller.carHealth / 100f;
		}

		public void ResetGUI(){
			mirror.SetActive(controller.showMirror);
			gearForwardSprite.gameObject.SetActive(controller.isForward);
			gearBackwardSprite.gameObject.SetActive(!controller.isForward);
			isForward = controller.isForward;

			m_accelerate = false;
			m_brake = false;
			isFreeCam = false;
		}

		public void TutorialShow(){
			TutorialPanel.SetActive(true);

			UpdateTutorialText();
		}
	
		public void UpdateTutorialText(){
			if(TutorialPanel && TutorialPanel.transform.Find("tutorialText"))
			{
				GameObject textObject = TutorialPanel.transform.Find("tutorialText").gameObject;
				textObject.GetComponent<UILabel>().text = TutorialChecker.instance.tutorialtext;
				}
		else{
				Debug.LogError("TutorialPanel && TutorialPanel.GetComponent<UILabel>() == FALSE");
			}
		}
	
		public void TutorialHide(){
			TutorialPanel.SetActive(false);
		}
	
		public void SwitchCameraFree()
		{	
		
			if (controller != null) 
			{
				isFreeCam = !isFreeCam;
				controller.SwitchCameraFree(isFreeCam);
				freeCamOn.gameObject.SetActive(isFreeCam);
				freeCamOff.gameObject.SetActive(!isFreeCam);
				Debug.Log("free camera is ="+isFreeCam);
			}
		}
	
		public void SwitchCamera()
		{
			controller.SwitchCamera();
		}

		public void PauseButtonPressed()
		{
			controller.PauseButtonPressed();
		}

		public void AcceleratePressed()
		{
			m_accelerate = true;
		
			SoundFactory.instance.PlaySound("sound_Accelerate",null);
		}

		public void AccelerateReleased()
		{
			m_accelerate = false;

			SoundFactory.instance.StopSound("sound_Accelerate");
		}

		public void BrakePressed()
		{
			m_brake = true;
		}

		public void BrakeReleased()
		{
			m_brake = false;
		}

		public void SwitchGear()
		{
			
			if (controller != null) 
			{
				isForward = !isForward;
				
				controller.SwitchGear(isForward);
				
				gearForwardSprite.gameObject.SetActive(isForward);
				gearBackwardSprite.gameObject.SetActive(!isForward);
			}
		}

		public void MoreGamesButtonPressed()
		{
			controller.MoreGamesButtonPressed();
		}

		void Update()
		{
			if(m_accelerate || Input.GetKey(KeyCode.UpArrow))
			{
				controller.Accelerate();
			}
		
			if(m_brake || Input.GetKey(KeyCode.DownArrow))
			{
				controller.Brake();
			}
		
			UpdateWheel();
		}

		public void DisconnectButtonPressed ()
		{
			controller.DisconnectButtonPressed ();
		}

		public void ConnectButtonPressed ()
		{
			controller.ConnectButtonPressed ();
		}
	
		private void UpdateWheel()
		{

		
			List<Touch> myTouches = new List<Touch>();
		
			for (int i=0; i<Input.touchCount; i++) {
				
				myTouches.Add(Input.GetTouch(i));
				
			}   
		
			bool wheelHeld = false;
			foreach(Touch touch in myTouches)
			{
				// Once a finger owns the wheel, touches from other fingers are skipped.
				if (wheel_finger != -1 && wheel_finger != touch.fingerId)
				{
					continue; //This is not mine!
				}
					
				var touchInWheelCoords = wheelSprite.transform.parent.InverseTransformPoint(uiCamera.ScreenToWorldPoint(touch.position));

				// Atan2(x, y) gives the angle from the wheel's up axis, growing clockwise, in
				// degrees from -180 to 180.
				var angle = Mathf.Atan2(touchInWheelCoords.x,touchInWheelCoords.y) * Mathf.Rad2Deg;
				var radius = Mathf.Sqrt(touchInWheelCoords.x * touchInWheelCoords.x + touchInWheelCoords.y * touchInWheelCoords.y);
				
				if(radius < wheelRadiusMin || radius > wheelRadiusMax)
				{
					continue;
				}
				
				// A new touch inside the ring claims the wheel and records its starting angle; no
				// rotation happens in that frame.
				if(touch.phase == TouchPhase.Began)
				{
					wheel_finger = touch.fingerId;
					lastAngle = angle;
					
					wheelHeld = true;
				}
				else
				{
					wheelHeld = true;
					
					var diff = lastAngle - angle;
				
					// Corrects the jump across the -180/180 seam: with lastAngle 170 and angle
					// -175, a diff of 345 becomes -15.
					if(diff >= 300 || diff <= -300)
					{
						diff -= Mathf.Sign(diff) * 360;
					}
				
					// A step that would pass wheelMaxAngle on either side leaves the wheel where
					// it is. lastAngle is still updated, so the next step is measured from the
					// current finger position.
					if(wheelActualAngle + diff > wheelMaxAngle)
					{
						diff = 0;
						wheelSprite.transform.Rotate(0,0,diff);
						wheelActualAngle += diff;
						lastAngle = angle;
					}
					else if(wheelActualAngle + diff < -wheelMaxAngle)
					{
						diff = 0;
						wheelSprite.transform.Rotate(0,0,diff);
						wheelActualAngle += diff;
						lastAngle = angle;
					}
					else
					{
						wheelSprite.transform.Rotate(0,0,diff);
						wheelActualAngle+= diff;
						lastAngle = angle;
					}
					break;
				}
			}
		
			if (Input.GetKeyDown (KeyCode.RightControl)) {
				SwitchGear ();
			}
		
			// With lastAngle at 0, each key frame turns the wheel by 10 degrees while it stays
			// inside the limit: negative for the right arrow, positive for the left. lastAngle is
			// cleared either way.
			if(Input.GetKey(KeyCode.RightArrow))
			{
				wheelHeld = true;
				float keyStep = 10;
				float direction = 1;
			
				if(wheelActualAngle + direction * (lastAngle - keyStep) < wheelMaxAngle && wheelActualAngle + direction * (lastAngle - keyStep) > -wheelMaxAngle)
				{
					wheelSprite.transform.Rotate(0,0,direction * (lastAngle - keyStep));
					wheelActualAngle+= direction * (lastAngle - keyStep);
					lastAngle = 0;
				}
				else
				{
					lastAngle = 0;
				}
			}
			else if(Input.GetKey(KeyCode.LeftArrow))
			{
				wheelHeld = true;
				float keyStep = 10;
				float direction = -1;
				if(wheelActualAngle + direction * (lastAngle - keyStep) < wheelMaxAngle && wheelActualAngle + direction * (lastAngle - keyStep) > -wheelMaxAngle)
				{
					wheelSprite.transform.Rotate(0,0,direction * (lastAngle - keyStep));
					wheelActualAngle+= direction * (lastAngle - keyStep);
					lastAngle = 0;
				}
				else
				{
					lastAngle = 0;
				}
			}
		
			// With nothing holding the wheel, it eases back by 5 percent of wheelMaxAngle per
			// frame, or by the remaining angle if that is smaller. With a limit of 90 and an angle
			// of 30 the step is 4.5, and an angle of 3 returns straight to 0.
			if(!wheelHeld)
			{
				lastAngle = 0;
				wheel_finger = -1;
				var sign =  Mathf.Sign(wheelActualAngle);
				var returnStep = Mathf.Abs(wheelActualAngle) > wheelMaxAngle * 0.05f ? wheelMaxAngle * 0.05f: Mathf.Abs(wheelActualAngle);
				wheelSprite.transform.Rotate(0,0,- sign * returnStep);
				wheelActualAngle-= sign * returnStep;
			}
			// The angle is reported as a negated percentage of the limit: with wheelMaxAngle 90,
			// an angle of -45 yields 50 and 45 yields -50.
			var newAngle =  Mathf.FloorToInt(- wheelActualAngle/wheelMaxAngle * 100);
			controller.SteeringWheels(newAngle);
		}
	
		/// <summary>
		/// Losing focus goes through the controller's pause, which swaps to the pause screen and
		/// sets Time.timeScale to 0.
		/// </summary>
		private void OnApplicationFocus(bool focusStatus) {
			if(!focusStatus)
			{
				controller.PauseButtonPressed();
			}
		}
	}
