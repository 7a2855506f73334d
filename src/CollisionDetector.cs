/*
 * Central hub for the car's collisions and zones. Collisions on layer 8 lower health through
 * CarAddons and raise carCrashed once health is below zero. Front and back flags, set by the
 * CarTriggerListener reports, start a coroutine that raises carStoppedInZone at end of frame, but
 * only while no trailer is attached.
 */
using UnityEngine;
using System.Collections;

public class CollisionDetector : MonoBehaviour
{

    public static CollisionDetector instance;

	public Rigidbody CarRigitbody;

    public CarCrashed carCrashed;
	public CarStoppedInZone carStoppedInZone;

	bool FrontInZone;
	bool BackInZone;

	/// <summary>
	/// Taken from the same GameObject in Awake; the properties and OnCollision depend on it.
	/// </summary>
	private CarAddons addons;

	public float carHealth
	{
		get { return addons.CarHealth; }
	}

	public CarAddons Addons
	{
		get { return addons;}
	}

	void Awake()
	{
		instance = this;
		addons = GetComponent<CarAddons>();
	}

	internal void TriggerInZone(string colliderTag, bool isInZone, string tag) 
	{
		if (colliderTag == "FrontTrigger")
		{
			FrontInZone = isInZone;
		}

		if (colliderTag == "BackTrigger")
		{
			BackInZone = isInZone;
		}
	}

	public void OnCollision(Collision collision)
	{
		// Only collisions with layer 8 objects cost health.
		if (collision.collider.gameObject.layer != 8)
			return;
		
		addons.OnCollision(collision.relativeVelocity);

		// Raised on every qualifying hit after health falls below zero, not only the first one.
		if (addons.CarHealth < 0 && carCrashed != null) 
		{
			carCrashed ();
		}
    }

	void LateUpdate()
	{
		if (addons.Connector.CurrentState != TrailerConnectorState.connected &&
			addons.Connector.CurrentState != TrailerConnectorState.canDisconnect)
		{
			// 1 frame may needs to be waited!
			if (FrontInZone || BackInZone)
			{
				// A new coroutine starts on every frame a flag stays set, so carStoppedInZone can
				// fire many times.
				StartCoroutine(CheckForEndOfLevel());
			}
		}
	}

	IEnumerator CheckForEndOfLevel()
	{
		yield return new WaitForEndOfFrame();

		if (carStoppedInZone != null)
		{
			carStoppedInZone();
		}
	}

   
}
