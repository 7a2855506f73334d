/*
 * Marks the trailer as in a zone while it stays in a collider named TrailerZone whose
 * TrailerZoneTriggerListener last saw an object with the same root name as this trailer.
 * CarConnector.CheckZone reads the flag.
 */
using UnityEngine;


public class TrailerTriggerListener : MonoBehaviour 
{
	private bool isInZone;
	private string targetColliderName = "TrailerZone";

	public bool IsInZone
	{
		get { return isInZone; }
	}

	void OnTriggerStay(Collider other)
	{
		if (other.name == targetColliderName)
		{
			if (other.gameObject.GetComponent<TrailerZoneTriggerListener>())
			{
				TrailerZoneTriggerListener zoneListener = other.gameObject.GetComponent<TrailerZoneTriggerListener>();

				// Nothing resets the flag on leaving the zone, so it keeps its last value.
				if (zoneListener.NameOfCheckingGameObj == transform.root.name)
				{
					isInZone = true;
				}
				else
				{
					isInZone = false;
				}
			}
			else
			{
				Debug.LogError("cant find component TrailerZoneTriggerListener in=" + other.name);
			}
		}
	}

	void FixedUpdate ()
	{

	}

}
