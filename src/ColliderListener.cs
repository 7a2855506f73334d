/*
 * Passes every collision this object's collider enters to the shared CollisionDetector.
 */
using UnityEngine;


public class ColliderListener : MonoBehaviour
{
	void OnCollisionEnter(Collision collision)
	{
		CollisionDetector.instance.OnCollision (collision);
	}

}
