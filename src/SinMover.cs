/*
 * Bobs the object along its own up direction, optionally after a random delay of up to RandomTime
 * seconds.
 */
using UnityEngine;

public class SinMover : MonoBehaviour 
{
	
	public float amplitude = 0.5f;
	public float frequency = 0.5f;

	public float RandomTime = 5;
	public bool isStartTimeRandomed;
	bool isMoveAllow;

	void Start()
	{
		if (isStartTimeRandomed)
		{
			StartCoroutine(StartWait());
		}
		else
		{
			isMoveAllow = true;
		}

	}

	System.Collections.IEnumerator StartWait()
	{
		float randomTime = Random.Range(0f, RandomTime);
		
		yield return new WaitForSeconds(randomTime);

		isMoveAllow = true;
	
	}

	// Update is called once per frame
	void Update () 
	{
		if (!isMoveAllow)
		{
			return;
		}

		// Adds this frame's change in amplitude * sin(2π f t) instead of setting the position, so
		// the motion is relative to wherever the object is. Over a full period (2 s at frequency
		// 0.5), the net movement is zero.
		transform.localPosition += amplitude *
			(
				Mathf.Sin(2*Mathf.PI* frequency*Time.time) - Mathf.Sin(2 *Mathf.PI *frequency*(Time.time -Time.deltaTime))
			) 
				* transform.up;
					
	}
}
