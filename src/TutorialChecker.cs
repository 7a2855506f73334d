/*
 * Runs the scripted tutorial for levels 1 to 7 of a tractor-and-trailer farming game. Once SetCar
 * has been called, StartTutorial places the car at a marker prefab, finds the four trailer
 * objects, hides the ones not needed yet, moves a highlight marker and shows the first
 * instruction. CheckTutorialFinish is then called repeatedly. It compares the garden bed counters
 * and the CarConnector state with each level's goals, updates the on-screen text, switches which
 * trailer is active and starts the delayed level finish. Tutorial is a separate step list whose
 * text GetTutorialText exposes.
 */
using UnityEngine;
using System.Collections;

public class TutorialChecker : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so whichever TutorialChecker wakes last is the one other scripts reach.
	/// </summary>
	public static TutorialChecker instance;

  	/// <summary>
  	/// Gate for CheckTutorialFinish; only StartTutorial sets it, and only for levels 1 to 7.
  	/// </summary>
  	public bool isTutorStarted=false;
  	[HideInInspector]
  	public string tutorialtext="ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ";
  	/// <summary>
  	/// Replaced with a fresh Tutorial by ResetAll on Start. Its text is separate from tutorialtext,
  	/// which is what SetTextToGUILabel drives.
  	/// </summary>
  	public Tutorial tutor=new Tutorial();
  	
  	/// <summary>
  	/// Must be assigned before StartTutorial, which calls TutorialShow on it without a null check.
  	/// </summary>
  	public GameplayGUI gamePlayGUI;

	/// <summary>
	/// Stores the text first, so it is kept even when no GUI is set. UpdateTutorialText is then
	/// asked to refresh, presumably reading tutorialtext back.
	/// </summary>
	public void SetTextToGUILabel(string text)
	{
		tutorialtext=text;

		if(gamePlayGUI)
		{
			gamePlayGUI.UpdateTutorialText();
		}
		else
		{
			Debug.LogError(" if (gamePlayGUI) == FALSE");
		}
	}

	/// <summary>
	/// Each case sets isTutorStarted, places the car at a marker prefab and shows the opening text.
	/// Most cases also point the highlight at the first trailer's zone and hide trailers 1 to 3, so
	/// only state_0 can be joined.
	/// </summary>
	public void StartTutorial()
	{
		gamePlayGUI.TutorialShow();
		// car comes from SetCar; without it nothing but TutorialShow runs and an error is logged.
		if(car)
		{
			// This must run before any trailer is deactivated, because GameObject.Find only
			// returns active objects. The found references are kept in the TrailerState fields and
			// reused when trailers are later switched on and off.
			FindTrailersInScene();
			switch(LevelManager.instance.currentLevel.levelNumber)
			{
						// Level 1 starts with the plowing trailer already attached through
						// ConnectForTutor, so no highlight zone is needed.
						case 1:
							isTutorStarted=true;
							PositionCar("tutorial_1_transform");
							CarConnector.instance.ConnectForTutor(TrailerState0);
							SetTextToGUILabel("Learn how to prepare the Land using the plowing trailer".ToUpper());
							break;
						// The player must drive to the state_0 zone and connect; the other
						// trailers are hidden so they cannot be joined by mistake.
						case 2:
							isTutorStarted=true;
			
							PositionCar("tutorial_2_transform");
							HighlightZoneToState(HighlightZones.state0);
							TrailerState1.SetActive(false);
							TrailerState2.SetActive(false);
							TrailerState3.SetActive(false);
							SetTextToGUILabel("for join the trailer Drive a tractor to highlighted zone and connect the trailer".ToUpper());
							break;
						// The trailer starts attached as in level 1, but the highlight marks the
						// state_0 zone where it must be parked afterwards.
						case 3:
							isTutorStarted=true;
			
							PositionCar("tutorial_3_transform");
							CarConnector.instance.ConnectForTutor(TrailerState0);
							HighlightZoneToState(HighlightZones.state0);
							SetTextToGUILabel("Plow the garden beds".ToUpper());
							break;
						// Same setup as level 2; the difference lies in CheckTutorialFinish, which
						// for level 4 also checks the trailer name.
						case 4:
							isTutorStarted=true;
							
							PositionCar("tutorial_2_transform");
							HighlightZoneToState(HighlightZones.state0);
							TrailerState1.SetActive(false);
							TrailerState2.SetActive(false);
							TrailerState3.SetActive(false);
							SetTextToGUILabel(" Join first trailer to prepare the Land".ToUpper());
							break;
						// Levels 5 to 7 share this setup. The later trailers are revealed one by
						// one from CheckTutorialFinish.
						case 5:
							isTutorStarted=true;
							PositionCar("tutorial_2_transform");//указания машинки
							
							HighlightZoneToState(HighlightZones.state0);
							TrailerState1.SetActive(false);
							TrailerState2.SetActive(false);
							TrailerState3.SetActive(false);
							SetTextToGUILabel("Learn how to plant the seeds. Join first trailer to prepare the Land.".ToUpper());								
							break;
						case 6:
							isTutorStarted=true;
							PositionCar("tutorial_2_transform");//указания машинки
							
							HighlightZoneToState(HighlightZones.state0);
							TrailerState1.SetActive(false);
							TrailerState2.SetActive(false);
							TrailerState3.SetActive(false);
							SetTextToGUILabel("Learn how to plant and water the seeds. Join first trailer to prepare the Land".ToUpper());								
							break;
						case 7:
							isTutorStarted=true;
							
							PositionCar("tutorial_2_transform");//указания машинки
							
							HighlightZoneToState(HighlightZones.state0);
							TrailerState1.SetActive(false);
							TrailerState2.SetActive(false);
							TrailerState3.SetActive(false);
							SetTextToGUILabel("Learn how to harvest the seeds. Join first trailer to prepare the Land".ToUpper());								
							break;
					// Any other level gets no tutorial: the panel is hidden and isTutorStarted
					// stays as it was.
					default:
				gamePlayGUI.TutorialHide();
						break;
			}
		}
		else
		{
			Debug.LogError("cant find car");
		}
	}
	/// <summary>
	/// Set to true by the first CurrentTutorFinish call, so later calls exit at once.
	/// </summary>
	bool isTutorFinishing=false;
	IEnumerator CurrentTutorFinish(float waitTime)
	{
		// Only the first of the repeated checks that meet the goal goes on to finish the level.
		if(isTutorFinishing)
		{
			yield break;
		}
		isTutorFinishing=true;
		// Every caller passes 3 seconds, leaving the success message on screen before
		// OnTutorialFinish switches the level.
		yield return new WaitForSeconds(waitTime);
		
		LevelController.Instance.OnTutorialFinish();
	}

	/// <summary>
	/// Meant to be called again and again as play goes on. Within a level the checks are separate
	/// ifs, not else-ifs, so several can match in one call. The last matching one decides the text
	/// that stays on screen, which is why they are written in the order of the tutorial's steps.
	/// </summary>
	public void CheckTutorialFinish(int currentLevel)
	{
		// Every goal depends on the bed counters, so without a bed generator nothing can be
		// checked.
		if(!GardenBedGen.instance)
		{
			Debug.LogError("GardenBedGen.instance == null");
			return;
		}

		// Calls made before StartTutorial, or on a level with no tutorial, do nothing.
		if(!isTutorStarted)
		{
			return;
		}
		switch (currentLevel)
			{
				case 1:
				// The != 0 test stops an empty field from counting as done. With no beds
				// generated, both counts would be 0 and 0 == 0 would finish the level at once.
				if(GardenBedGen.instance.GetCountOfBeds()==GardenBedGen.instance.GetCountOfFinishOneStateBed() && GardenBedGen.instance.GetCountOfBeds()!=0)
					{
						SetTextToGUILabel("Very Good! Next level will learn how to join the trailer".ToUpper());
						// Every call that still meets the goal starts the coroutine, which
						// finishes the level only once.
						StartCoroutine(CurrentTutorFinish(3.0f));
					}
					break;
				case 2:
					// When connected with all beds done, both ifs match. "Good!" is shown first
					// and then replaced by the winner text in the same call.
					if(CarConnector.instance.CurrentState==TrailerConnectorState.connected)
					{
						SetTextToGUILabel("Good! Prepare all garden beds".ToUpper());
					}
					
					if(CarConnector.instance.CurrentState==TrailerConnectorState.connected && GardenBedGen.instance.GetCountOfBeds()==GardenBedGen.instance.GetCountOfFinishOneStateBed() && GardenBedGen.instance.GetCountOfBeds()!=0)
					{
						SetTextToGUILabel("Excellent ! You are winner. ".ToUpper());
						StartCoroutine(CurrentTutorFinish(3.0f));
					}
					break;
				case 3:
					// Finishing needs all beds done and the trailer disconnected, in that order of
					// messages. Disconnecting before the beds are done matches neither if.
					if(CarConnector.instance.CurrentState==TrailerConnectorState.connected && GardenBedGen.instance.GetCountOfBeds()==GardenBedGen.instance.GetCountOfFinishOneStateBed() && GardenBedGen.instance.GetCountOfBeds()!=0)
					{
						SetTextToGUILabel("Nice! Park the plowing trailer in highlighted zone. Disconnect the trailer by clicking on disconnect button".ToUpper());
					}
					if(CarConnector.instance.CurrentState==TrailerConnectorState.none && GardenBedGen.instance.GetCountOfBeds()==GardenBedGen.instance.GetCountOfFinishOneStateBed() && GardenBedGen.instance.GetCountOfBeds()!=0)
					{
						SetTextToGUILabel("Congrats! You're a Master!".ToUpper());
						StartCoroutine(CurrentTutorFinish(3.0f));
					}
					break;
				case 4:
					// The trailer is told apart by its GameObject name, which must match the names
					// searched in FindTrailersInScene.
					if(CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_0")
					{
						SetTextToGUILabel("Good! Prepare all garden beds".ToUpper());
					}
					if(GardenBedGen.instance.GetCountOfBeds()==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_0")
					{
						SetTextToGUILabel("Great Job! Park the plowing trailer in it's place".ToUpper());
					}
					if(GardenBedGen.instance.GetCountOfBeds()==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.none)
					{
						SetTextToGUILabel("Congrats! You're a Master! You learn how to prepare the Land.".ToUpper());
						StartCoroutine(CurrentTutorFinish(3.0f));
					}
					break;
				// The finished count is compared with the bed count times the step number. With 4
				// beds, plowing is done at 4, planting at 8, watering (level 6) at 12 and harvest
				// (level 7) at 16.
				case 5:
					 if(CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_0")
					{
						 SetTextToGUILabel("Good! Prepare all garden beds".ToUpper());
					 }
					if(GardenBedGen.instance.GetCountOfBeds()==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_0")
					{
						SetTextToGUILabel("Great Job! Park the plowing trailer in it's place".ToUpper());
					}
					// Once the plow is parked, the planting trailer is shown and highlighted. This
					// block repeats on every call while the count stays at one pass, and the
					// repeated SetActive and highlight calls change nothing.
					if(GardenBedGen.instance.GetCountOfBeds()==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.none)//GET TO THE NEXT TRAILER
					{
						SetTextToGUILabel("Join the next trailer to plant seeds".ToUpper());
						HighlightZoneToState(HighlightZones.state1);
						TrailerState0.SetActive(false);
						TrailerState1.SetActive(true);
						TrailerState2.SetActive(false);
						TrailerState3.SetActive(false);
					}

					// Planting counts only while connected to state_1, the trailer activated in
					// the block above.
					if(GardenBedGen.instance.GetCountOfBeds()*2==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_1")
					{
						SetTextToGUILabel("Excellent ! Park the trailer in highlighted zone.".ToUpper());
					}
					if(GardenBedGen.instance.GetCountOfBeds()*2==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.none)
					{
						SetTextToGUILabel("Nice! Have a next level".ToUpper());
						StartCoroutine(CurrentTutorFinish(3.0f));
					}
					break;
				// Same as level 5 through planting, then adds the sprinkler step (state_2) with
				// its goal at three passes.
				case 6:
					if(CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_0")
					{
						SetTextToGUILabel("Good! Prepare all garden beds".ToUpper());
					 }
					 if(GardenBedGen.instance.GetCountOfBeds()==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_0")
					{
						SetTextToGUILabel("Great Job! Park the plowing trailer in it's place".ToUpper());
					}
					if(GardenBedGen.instance.GetCountOfBeds()==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.none)//GET TO THE NEXT TRAILER
					{
						SetTextToGUILabel("Join the next trailer to plant seeds".ToUpper());
						HighlightZoneToState(HighlightZones.state1);
						TrailerState0.SetActive(false);
						TrailerState1.SetActive(true);
						TrailerState2.SetActive(false);
						TrailerState3.SetActive(false);
					}

					if(GardenBedGen.instance.GetCountOfBeds()==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_1")
					{
						SetTextToGUILabel("Go to the garden bads to plant the seeds.".ToUpper());
					}
					if(GardenBedGen.instance.GetCountOfBeds()*2==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_1")
					{
						SetTextToGUILabel("Park the trailer in highlighted zone.".ToUpper());
					}
					// Reaching two passes with no trailer attached hides the planting trailer and
					// reveals the sprinkler.
					if(GardenBedGen.instance.GetCountOfBeds()*2==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.none)
					{
						 SetTextToGUILabel("You're smart! Now join the sprinkler to water plants".ToUpper());
						HighlightZoneToState(HighlightZones.state2);
						TrailerState0.SetActive(false);
						TrailerState1.SetActive(false);
						TrailerState2.SetActive(true);
						TrailerState3.SetActive(false);
					}
					if(GardenBedGen.instance.GetCountOfBeds()*2==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_2")
					{
						 SetTextToGUILabel("water all plants to grow they!".ToUpper());
					}
					// Three passes while still attached to the sprinkler asks the player to park
					// it; disconnecting then finishes the level.
					if(GardenBedGen.instance.GetCountOfBeds()*3==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_2")
					{
						SetTextToGUILabel("Put the sprinkler back in it's place".ToUpper());
					}
					if(GardenBedGen.instance.GetCountOfBeds()*3==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.none)
					{
						 SetTextToGUILabel("Great! Have a next level".ToUpper());
						StartCoroutine(CurrentTutorFinish(3.0f));
					}
					break;
				// Runs the full cycle: plow, plant, water, then harvest with state_3 and a goal of
				// four passes.
				case 7:
					if(CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_0")
					{
						SetTextToGUILabel("Good! Prepare all garden beds".ToUpper());
					 }
					 if(GardenBedGen.instance.GetCountOfBeds()==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_0")
					{
						SetTextToGUILabel("Great Job! Park the plowing trailer in it's place".ToUpper());
					}
					if(GardenBedGen.instance.GetCountOfBeds()==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.none)//GET TO THE NEXT TRAILER
					{
						SetTextToGUILabel("Join the next trailer to plant seeds".ToUpper());
						HighlightZoneToState(HighlightZones.state1);
						TrailerState0.SetActive(false);
						TrailerState1.SetActive(true);
						TrailerState2.SetActive(false);
						TrailerState3.SetActive(false);
					}

					if(GardenBedGen.instance.GetCountOfBeds()==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_1")
					{
						SetTextToGUILabel("Go to the garden bads to plant the seeds.".ToUpper());
					}
					if(GardenBedGen.instance.GetCountOfBeds()*2==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_1")
					{
						SetTextToGUILabel("Park the trailer in highlighted zone.".ToUpper());
					}
					if(GardenBedGen.instance.GetCountOfBeds()*2==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.none)
					{
						 SetTextToGUILabel("You're smart! Now join the sprinkler to water plants".ToUpper());
						HighlightZoneToState(HighlightZones.state2);
						TrailerState0.SetActive(false);
						TrailerState1.SetActive(false);
						TrailerState2.SetActive(true);
						TrailerState3.SetActive(false);
					}
					if(GardenBedGen.instance.GetCountOfBeds()*2==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_2")
					{
						 SetTextToGUILabel("water all plants to grow they!".ToUpper());
					}
					if(GardenBedGen.instance.GetCountOfBeds()*3==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_2")
					{
						SetTextToGUILabel("Put the sprinkler back in it's place".ToUpper());
					}
					// With the sprinkler parked, the harvest trailer is revealed and the highlight
					// moves to its zone.
					if(GardenBedGen.instance.GetCountOfBeds()*3==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.none)
					{
						 SetTextToGUILabel("Join the harvest trailer to harvest the crops ".ToUpper());
						TrailerState0.SetActive(false);
						TrailerState1.SetActive(false);
						TrailerState2.SetActive(false);
						TrailerState3.SetActive(true);
						HighlightZoneToState(HighlightZones.state3);
						
					}
					
					if(GardenBedGen.instance.GetCountOfBeds()*3==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_3")
					{
						 SetTextToGUILabel("Harvest all crops from all garden beds.".ToUpper());
					}
					
					if(GardenBedGen.instance.GetCountOfBeds()*4==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.connected && CarConnector.instance.GetCurentConectedTrailerName()=="state_3")
					{
						 SetTextToGUILabel("Beautiful Work!! Now park the harvest trailer back.".ToUpper());
					}
					// The last step shows the closing message and moves the highlight to the
					// tractor parking marker; this branch starts no finish coroutine.
					if(GardenBedGen.instance.GetCountOfBeds()*4==GardenBedGen.instance.GetCountOfFinishOneStateBed()  && GardenBedGen.instance.GetCountOfBeds()!=0 && CarConnector.instance.CurrentState==TrailerConnectorState.none)
					{
						 SetTextToGUILabel("Excellent ! Park the tractor to finish the level. You learnt all steps. In Next level try yourself without tutorial".ToUpper());
						HighlightZoneToState(HighlightZones.tractor);
							
					}
					break;
			}
	}
	/// <summary>
	/// Names the marker prefabs that HighlightZoneToState can move the highlight to: the tractor
	/// parking spot and one zone per trailer.
	/// </summary>
	enum HighlightZones
	{
		tractor,
		state0,
		state1,
		state2,
		state3
	}

	HighlightZones highlightZone;
	/// <summary>
	/// Created lazily by HighlightZoneToState; ShowHighLightZone does nothing until that has
	/// happened.
	/// </summary>
	GameObject highlightZoneObject;
	/// <summary>
	/// Creates the single highlight object on first use and then only moves it to the pose of a
	/// marker prefab.
	/// </summary>
	void HighlightZoneToState(HighlightZones zone)
	{
		if(!highlightZoneObject)
		{
			highlightZoneObject=GameObject.Instantiate(Resources.Load("HighlightZone")) as GameObject;
		}
		switch(zone)
		{
			case HighlightZones.tractor:
			// Resources.Load returns the prefab asset without adding it to the scene. Its
			// transform is read only to copy the stored position and rotation.
			GameObject tractorParkHighlight= Resources.Load("HighLighPos_tractorP") as GameObject;
				highlightZoneObject.transform.position=tractorParkHighlight.transform.position;
			highlightZoneObject.transform.rotation=tractorParkHighlight.transform.rotation;
			break;
			case HighlightZones.state0:
				GameObject object0 = Resources.Load("HighLighPos_state_0")as GameObject;
				highlightZoneObject.transform.position=object0.transform.position;
				highlightZoneObject.transform.rotation=object0.transform.rotation;
			break;
			case HighlightZones.state1:
				GameObject object1 = Resources.Load("HighLighPos_state_1")as GameObject;
				highlightZoneObject.transform.position=object1.transform.position;
				highlightZoneObject.transform.rotation=object1.transform.rotation;
			break;
			case HighlightZones.state2:
				GameObject object2 = Resources.Load("HighLighPos_state_2")as GameObject;
				highlightZoneObject.transform.position=object2.transform.position;
				highlightZoneObject.transform.rotation=object2.transform.rotation;
			break;
			case HighlightZones.state3:
				GameObject object3 = Resources.Load("HighLighPos_state_3")as GameObject;
				highlightZoneObject.transform.position=object3.transform.position;
				highlightZoneObject.transform.rotation=object3.transform.rotation;
			break;
		}

		
		
		
	}

	/// <summary>
	/// Does nothing until HighlightZoneToState has created the highlight object.
	/// </summary>
	void ShowHighLightZone(bool on)
	{
		if(!highlightZoneObject)
		{
			return;
		}
		highlightZoneObject.SetActive(on);
	}

	void Awake()
	{
		instance=this;
	}
	/// <summary>
	/// ResetAll runs here, after every Awake, so the Tutorial step list starts fresh on each scene
	/// load.
	/// </summary>
	void Start() 
  	{
		ResetAll();
	}

	/// <summary>
	/// Each trailer is looked up by the exact GameObject name that the level checks also compare
	/// against. A missing one is logged, and its field keeps its previous value.
	/// </summary>
	void FindTrailersInScene()
	{
		if(GameObject.Find("state_0"))
		{
			         TrailerState0= GameObject.Find("state_0");
		}
		else
		{
			Debug.LogError("cant find state_0");
		}
		if(GameObject.Find("state_1"))
		{
			TrailerState1= GameObject.Find("state_1");					
		}
		else
		{
			Debug.LogError("cant find state_1");
		}
		if(GameObject.Find("state_2"))
		{
			TrailerState2= GameObject.Find("state_2");					
		}
		else
		{
			Debug.LogError("cant find state_2");
		}

		if(GameObject.Find("state_3"))
		{
			TrailerState3= GameObject.Find("state_3");					
		}
		else
		{
			Debug.LogError("cant find state_3");
		}

	}
	
	/// <summary>
	/// Filled by FindTrailersInScene and switched on and off by StartTutorial and
	/// CheckTutorialFinish to control which trailer the player can reach.
	/// </summary>
	GameObject TrailerState0;
	GameObject TrailerState1;
	GameObject TrailerState2;
	GameObject TrailerState3;

 	void Update()
  	{
  		
  	}
  	
  
  	/// <summary>
  	/// Reads from the Tutorial step list, not from tutorialtext.
  	/// </summary>
  	public string GetTutorialText()
  	{
    	return tutor.GetCurrentTutorialText();
  	}
  	/// <summary>
  	/// Replaces the step list, so Tutorial's constructor sets it back to JoinTheFirst with that
  	/// step's text.
  	/// </summary>
  	public void ResetAll()
  	{
    	tutor =new Tutorial();
  	}
  
 	GameObject car;
 	/// <summary>
 	/// Must be called before StartTutorial, which only positions and runs the tutorial when car is
 	/// set.
 	/// </summary>
 	public void SetCar(GameObject mycar)
 	{
 	 	car=mycar;
 	}
 
	/// <summary>
	/// Instantiates the marker prefab into the scene and copies its position and rotation onto the
	/// car.
	/// </summary>
	void PositionCar(string prefabNamePos)
	{
		GameObject carPose = GameObject.Instantiate(Resources.Load(prefabNamePos)) as GameObject;
		car.transform.position=carPose.transform.position;
		car.transform.rotation=carPose.transform.rotation;
	}
}

/// <summary>
/// A linear list of tutorial steps. Next moves forward one enum value at a time, and TutorSwitcher
/// loads each step's text and requirement fields.
/// </summary>
public class Tutorial
{
  /// <summary>
  /// The numbering comments match the enum's default values. Next relies on that order, adding 1 to
  /// move to the following step.
  /// </summary>
  public enum CurrentTutor
  {
    JoinTheFirst,	//0
    PrepareAllgardenBeds,	//1
    ParkPlowingTrailer,//2
    JoinNextTrailer,//3
    PlantBeds,//4
    ParkTrailer,//5
    JoinWater,//6
    WaterAllPLants,//7
    ParkWater,//8
    JoinHarvest,//9
    HarvestAll,//10
    ParkHarvestBack,//11
    ParkTractor//12
  }
  public string tutorialText;

  CurrentTutor curTutorState;
  bool isLastState;
  
  /// <summary>
  /// Runs TutorSwitcher at once, so the first step's text is readable right after construction.
  /// </summary>
  public Tutorial()
  {
    curTutorState=CurrentTutor.JoinTheFirst;
    TutorSwitcher();
  }

  //this text must be visible in start of tutor
  void SetCurrentTutorText(string text)
  {
    tutorialText=text;
  }

  public string GetCurrentTutorialText()
  {
    
    return tutorialText;
  }

  /// <summary>
  /// Stops at ParkTractor instead of going past the last enum value. Both branches return false.
  /// </summary>
  public bool Next()
  {
    if(curTutorState!=CurrentTutor.ParkTractor)
    {
      curTutorState=curTutorState+1;
      TutorSwitcher();
    }
    else
    {
      Debug.Log("tutor is last, cantNext");
    }
    
    return false;
  }

  public bool IsTheLast()
  {
    return isLastState;
  }
  /// <summary>
  /// currentNeedsTrailer names a trailer object as FindTrailersInScene looks it up.
  /// currentNeedState holds "connected" or "none" as strings, the same words as the
  /// TrailerConnectorState members.
  /// </summary>
  public string currentNeedsTrailer;
  public string currentNeedState;
  public bool isNeedBedsFinished;
  public bool isFirstStateNeeded;
  public bool isSecondStateNeeded;
  public bool isThirdStateNeeded;
  

  /// <summary>
  /// Steps that do not assign currentNeedsTrailer or currentNeedState keep the previous step's
  /// values. For example, PrepareAllgardenBeds reached through Next still holds "state_0" and
  /// "connected". Where a case assigns the same flag more than once, only the last assignment
  /// counts.
  /// </summary>
  void TutorSwitcher()
  {
    switch(curTutorState)
    {
      //---------------------------------Join First Trailer 0 STATE------------------------------------
      case CurrentTutor.JoinTheFirst:
        SetCurrentTutorText("Join the first plowing trailer to prepare the Land");
        currentNeedsTrailer="state_0";
        currentNeedState="connected";
        isFirstStateNeeded=false;
        isSecondStateNeeded=false;
        isThirdStateNeeded=false;
        isNeedBedsFinished=false;
        break;
      //------------PREPARE ALL BEDS------------     
      case CurrentTutor.PrepareAllgardenBeds:
        SetCurrentTutorText("Good! Prepare all garden beds ");
        isFirstStateNeeded=true;
        isSecondStateNeeded=false;
        isThirdStateNeeded=false;
        isNeedBedsFinished=false;

        break;
        //------------------------------------------------
      case CurrentTutor.ParkPlowingTrailer:
        SetCurrentTutorText("Great Job! Park the plowing trailer in it's place");
        currentNeedsTrailer="state_0";
        currentNeedState="none";
        isFirstStateNeeded=true;
        isSecondStateNeeded=false;
        isThirdStateNeeded=false;
        isNeedBedsFinished=false;
        break;
      //---------------------------------
      //-----------------------Join second Trailer1 STATE-----------------------
      case CurrentTutor.JoinNextTrailer:

        SetCurrentTutorText("Join the next trailer to plant seeds");
        currentNeedsTrailer="state_1";
        currentNeedState="connected";
        isNeedBedsFinished=false;
        isFirstStateNeeded=true;
        isSecondStateNeeded=false;
        isThirdStateNeeded=false;
        isNeedBedsFinished=false;
        break;
      //--------------------------------
      //--СЕЕМ СЕМЕЧКИ
      case CurrentTutor.PlantBeds:
        SetCurrentTutorText("Go to the garden bads to plant the seeds");
        isNeedBedsFinished=true;
        isFirstStateNeeded=true;
        isSecondStateNeeded=true;
        isThirdStateNeeded=false;
        isNeedBedsFinished=false;
        break;
      //-------------
      //--FINISH STATE 2
      case CurrentTutor.ParkTrailer:
        SetCurrentTutorText("Excellent ! Park the trailer ");
        currentNeedsTrailer="state_1";
        currentNeedState="none";
        isNeedBedsFinished=true;
        isFirstStateNeeded=true;
        isSecondStateNeeded=true;
        isThirdStateNeeded=false;
        isNeedBedsFinished=false;
        break;
      //-------
      //-----------------3 state -------------Третий обрабатывающий
      case CurrentTutor.JoinWater:
        SetCurrentTutorText("Now join the sprinkler to water plants");
        currentNeedsTrailer="state_2";
        currentNeedState="connected";
        isNeedBedsFinished=true;
        isFirstStateNeeded=true;
        isSecondStateNeeded=true;
        isThirdStateNeeded=false;
        isNeedBedsFinished=false;
        break;
      case CurrentTutor.WaterAllPLants:
        SetCurrentTutorText("Water all  plants to grow they !");
        isNeedBedsFinished=true;
        isFirstStateNeeded=true;
        isSecondStateNeeded=true;
        isThirdStateNeeded=true;
        isNeedBedsFinished=false;
        break;
      case CurrentTutor.ParkWater:
        SetCurrentTutorText("Put the sprinkler back in it's place");
        currentNeedsTrailer="state_2";
        currentNeedState="none";
        isNeedBedsFinished=true;
        isFirstStateNeeded=true;
        isSecondStateNeeded=true;
        isThirdStateNeeded=true;
        isNeedBedsFinished=false;
        break;
      //------------Harvest
      case CurrentTutor.JoinHarvest:
        SetCurrentTutorText("Join the harvest trailer to harvest the crops");
        currentNeedsTrailer="state_3";
        currentNeedState="connected";
        isNeedBedsFinished=false;
        isNeedBedsFinished=true;
        isFirstStateNeeded=true;
        isSecondStateNeeded=true;
        isThirdStateNeeded=true;
        isNeedBedsFinished=false;
        break;
      case CurrentTutor.HarvestAll:
        SetCurrentTutorText("Harvest all crops from all garden beds");
        isNeedBedsFinished=true;
        isNeedBedsFinished=true;
        isFirstStateNeeded=true;
        isSecondStateNeeded=true;
        isThirdStateNeeded=true;
        isNeedBedsFinished=true;
        break;
      case CurrentTutor.ParkHarvestBack:
        SetCurrentTutorText("Beautiful Work!! Now park the harvest back");
        isNeedBedsFinished=false;
        currentNeedsTrailer="state_3";
        currentNeedState="none";
        isNeedBedsFinished=true;
        isFirstStateNeeded=true;
        isSecondStateNeeded=true;
        isThirdStateNeeded=true;
        isNeedBedsFinished=true;
        break;
      //-------------
      case CurrentTutor.ParkTractor:
        SetCurrentTutorText("Excellent ! Park the tractor to finish the level");
        break;
    }
  }
}
