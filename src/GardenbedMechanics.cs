/*
 * Holds one garden bed's stage and moves it forward. TryChangeState compares a tool tag with the
 * stage the bed needs. On a match it starts ChangeState on the view, which sets changing, waits
 * two seconds, then sets the next stage in the order digup, seed, water, harwest, finished. The
 * view's OnStateChanged is called on both transitions. Each bed registers with the level's
 * GardenBedManager when it is built and reports ready when it reaches finished.
 */
using UnityEngine;
using System.Collections;

public class GardenbedMechanics 
{
	GardenBedState currentState;
	GardenBedState previousState;
	GardenbedView m_View;

	public GardenbedMechanics(GardenbedView view)
	{
		m_View = view;
		currentState = m_View.StartState;
		previousState = m_View.StartState;
		LevelController.Instance.GardenBedManager.RegisterGardenBed (this);
	}

	public GardenBedState GetCurrentState
	{ 
		get{ return currentState;}
	}

	public GardenBedState GetPreviousState
	{ 
		get{ return previousState;}
	}

	/// <summary>
	/// try change state with attragent in trigger
	/// </summary>
	/// <param name="DeviceTag"></param>
	public void TryChangeState(string DeviceTag)
	{
		switch(currentState)
		{
		// Every tag is ignored while a change is running, so a tool staying in the trigger cannot
		// start a second coroutine.
		case GardenBedState.changing:
			break;
		case GardenBedState.need_digup:
			if(DeviceTag == "Digup")
			{
				// Runs on the view because StartCoroutine belongs to MonoBehaviour, which this
				// class does not derive from.
				m_View.StartCoroutine(ChangeState());
			}
			break;
		case GardenBedState.need_seed:
			if(DeviceTag == "Seed")
			{
				m_View.StartCoroutine(ChangeState());
			}
			break;
		case GardenBedState.need_water:
			if(DeviceTag == "Water")
			{
				m_View.StartCoroutine(ChangeState());
			}
			break;
		case GardenBedState.need_harwest:
			if(DeviceTag == "Harwest")
			{
				m_View.StartCoroutine(ChangeState());
			}
			break;
		}
	}

	IEnumerator ChangeState()
	{
		previousState = currentState;
		currentState = GardenBedState.changing;

		m_View.OnStateChanged ();

		yield return new WaitForSeconds(2.0f);

		// previousState holds the stage from before changing, and it decides the next stage; for
		// example, need_water becomes need_harwest.
		switch(previousState)
		{
		case GardenBedState.changing:
			break;
		case GardenBedState.need_digup:
			currentState = GardenBedState.need_seed;
			break;
		case GardenBedState.need_seed:
			currentState = GardenBedState.need_water;
			break;
		case GardenBedState.need_water:
			currentState = GardenBedState.need_harwest;
			break;
		case GardenBedState.need_harwest:
			currentState = GardenBedState.finished;
			LevelController.Instance.GardenBedManager.GardenBedReady(this);
			break;
		case GardenBedState.finished:
			break;
		}
		m_View.OnStateChanged ();
	}
}
