/*
 * Moves its object up and down along its own up axis in a sine wave, by adding each frame's change
 * in that wave to the position.
 */
using UnityEngine;

public class BedStateAnimator : MonoBehaviour {

	//position moving fps
	private GameObject objectFollow=null;
	private GameObject camFrontBack = null;
	private GameObject camBack = null;
	
	private float amplitude = 0.5f;//amplituda
	private float frequency = 0.5f;//frequency

	void Start () 
	{}

	/// <summary>
	/// The frame steps add up to 0.5·sin(πt), so the object swings up to 0.5 units either side of
	/// where it started, once every 2 seconds.
	/// </summary>
	void Update () 
	{
		//position moving fps
		transform.position += amplitude * (Mathf.Sin(2 * Mathf.PI * frequency * Time.time) - Mathf.Sin(2 * Mathf.PI * frequency * (Time.time - Time.deltaTime))) * transform.up;
	}
}
