using System.Collections;
using UnityEngine;

public class BedLevelUp : MonoBehaviour {
	private float destroyTimer = 5f;
	private float speed = 20f;

	void Start () {
		// The effect is deactivated after five seconds, not destroyed.
		StartCoroutine (WaitAndDestroy (destroyTimer));
	}
	
	IEnumerator WaitAndDestroy(float timeToKill) {
		yield return new WaitForSeconds (timeToKill);
		transform.gameObject.SetActive (false);
	}

	void Update () {
	
	}
}
