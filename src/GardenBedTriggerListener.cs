/*
 * When a collider named state_0 to state_5 enters this trigger, sends this object's name and that
 * collider's name to GardenBedGen.instance.
 */
using UnityEngine;

public class GardenBedTriggerListener : MonoBehaviour 
{
	void OnTriggerEnter(Collider other) 
	{
		if (other.name == "state_0" || other.name == "state_1" || other.name == "state_2" || other.name == "state_3" || other.name == "state_4" || other.name == "state_5")
		{
			GardenBedGen.instance.WasCollide (transform.name, other.name);
		}
	}
}
