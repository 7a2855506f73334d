/*
 * On each physics step, counts the colliders overlapping this trigger and notes whether the
 * target-named one is among them. It then tells CollisionDetector, keyed by this collider's tag,
 * whether the target is the only overlap, and resets.
 */
using UnityEngine;


public class CarTriggerListener : MonoBehaviour 
{
	public string targetColliderName;
	public string secondaryColliderName;

	int collisionCount;
	bool collisionWithBody;
	string collidedTag;

	/// <summary>
	/// Unity calls FixedUpdate before the step's trigger callbacks, so each report reflects the
	/// previous step's overlaps.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (other.name == targetColliderName)
		{
			collisionWithBody = true;
			collidedTag = other.tag;
		}

		// The secondary-named collider is not counted, so it does not spoil a lone target.
		if (other.name != secondaryColliderName)
		{
			collisionCount++;
		}
	}

	void FixedUpdate ()
	{
		// With only the target overlapping, the count is 1 and the report is true. If one more
		// collider overlaps, the count is 2 and the report is false.
		if (collisionWithBody && collisionCount == 1)
		{
			CollisionDetector.instance.TriggerInZone (collider.tag, true, collidedTag);
		}
		else
		{
			CollisionDetector.instance.TriggerInZone(collider.tag, false, collidedTag);
		}

		collisionCount = 0;

		collisionWithBody = false;
		collidedTag = string.Empty;
	}


}
