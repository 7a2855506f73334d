/*
 * An empty component: Start and Update do nothing.
 */
using UnityEngine;

public class ObjectVibration : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
	}
}
