/*
 * Shows one garden bed's stage as one of five icon objects, or shows ChangingAnimation while a
 * change is running. Start creates the GardenbedMechanics that owns the state and draws the start
 * state. The mechanics calls OnStateChanged after each transition. On every physics step that a
 * collider stays in the trigger, its tag is passed to the mechanics.
 */
using UnityEngine;

public class GardenbedView : MonoBehaviour {

	public GardenBedState StartState;

	public GameObject ChangingAnimation;
	public GameObject needDigup;
	public GameObject needSeed;
	public GameObject needWater;
	public GameObject needHarwest;
	public GameObject finished;

	GardenbedMechanics mech;

	void Start()
	{
		// This must happen before OnStateChanged or OnTriggerStay runs, since both read mech.
		mech = new GardenbedMechanics (this);

		OnStateChanged ();
	}

	/// <summary>
	/// Every settled stage goes to ShowIcon, which also turns the changing animation off.
	/// </summary>
	public void OnStateChanged()
	{
		switch (mech.GetCurrentState) {
		case GardenBedState.need_digup:
			ShowIcon (mech.GetCurrentState);
			break;
		case GardenBedState.need_seed:
			ShowIcon (mech.GetCurrentState);
			break;
		case GardenBedState.need_water:
			ShowIcon (mech.GetCurrentState);
			break;
		case GardenBedState.need_harwest:
			ShowIcon (mech.GetCurrentState);
			break;
		case GardenBedState.finished:
			ShowIcon (mech.GetCurrentState);
			break;
		case GardenBedState.changing:
			ShowAnimation ();
			break;
		}
	}

	/// <summary>
	/// shows the icon.
	/// </summary>
	/// <param name="State">State.</param>
	private void ShowIcon(GardenBedState State)
	{
		// Each icon is active only when it equals State, so no more than one is shown at a time.
		needDigup.SetActive(State == GardenBedState.need_digup);
		needSeed.SetActive(State == GardenBedState.need_seed);
		needWater.SetActive(State == GardenBedState.need_water);
		needHarwest.SetActive(State == GardenBedState.need_harwest);
		finished.SetActive(State == GardenBedState.finished);
		HideAnimation ();
	}

	private void ShowAnimation()
	{
		// Hides every stage icon, so the animation is shown alone.
		ShowIcon (GardenBedState.changing);
		ChangingAnimation.SetActive (true);
	}

	private void HideAnimation()
	{
		ChangingAnimation.SetActive (false);
	}

	void OnTriggerStay(Collider other) {
		mech.TryChangeState (other.tag);
	}
}
