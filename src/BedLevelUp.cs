/*
 * Switches its own game object off five seconds after Start, using a coroutine that waits
 * deactivateDelay seconds.
 */
using System.Collections;
using UnityEngine;

public class BedLevelUp : MonoBehaviour {
	private float deactivateDelay = 5f;
	private float speed = 20f;

	void Start () {
		StartCoroutine (WaitAndDeactivate (deactivateDelay));
	}
	
	IEnumerator WaitAndDeactivate(float delay) {
		yield return new WaitForSeconds (delay);
		transform.gameObject.SetActive (false);
	}

	void Update () {
	
	}
}
