/*
 * Each frame, rotates ObjectToRotate about each enabled local axis at its speed in degrees per
 * second. For axes marked ping-pong, the speed's sign flips after each interval, so the object
 * swings back and forth; speeds are public fields and are negated in place.
 */
using UnityEngine;

public class InfinityRotator : MonoBehaviour 
{

	public GameObject ObjectToRotate;

	public bool x = true;
	public bool y = true;
	public bool z = true;

	public bool xPingPong;
	public bool yPingPong;
	public bool zPingPong;

	/// <summary>
	/// Time of each axis's last reversal. Start sets all three to the start time.
	/// </summary>
	private float timerX;
	private float timerY;
	private float timerZ;

	/// <summary>
	/// Seconds between reversals on each ping-pong axis.
	/// </summary>
	public float xPingPongTime = 1f;
	public float yPingPongTime = 1f;
	public float zPingPongTime = 1f;

	public float xSpeed = 1f;
	public float ySpeed = 1f;
	public float zSpeed = 1f;


	private void ReverseSpeedX()
	{
		xSpeed = - xSpeed;
			timerX = Time.time;
	}

	private void ReverseSpeedY()
	{
		ySpeed = - ySpeed;
		timerY = Time.time;
	}

	private void ReverseSpeedZ()
	{
		zSpeed = -zSpeed;
		timerZ = Time.time;
	}

	private void StartReverseTimers()
	{
		timerX = Time.time;
		timerY = Time.time;
		timerZ = Time.time;
	}

	private void CheckReverse()
	{
		// Each flagged axis reverses on its own timer.
		if (xPingPong || yPingPong || zPingPong) 
		{
			// Example: with xPingPongTime 1 and a start at 0, x reverses on the first frame after
			// 1 s and again after about 2 s. Each reversal resets the timer to that frame's time,
			// so the intervals drift by the frame time.
			if (xPingPong && Time.time - timerX > xPingPongTime)
			{
				ReverseSpeedX();
			}
				
			if (yPingPong && Time.time - timerY > yPingPongTime)
			{
				ReverseSpeedY ();
			}

			if (zPingPong && Time.time - timerZ > zPingPongTime)
			{
				ReverseSpeedZ();
			}
		}
	}

	private void RotateX()
	{
		ObjectToRotate.transform.Rotate (xSpeed * Time.deltaTime, 0.0f, 0.0f);
	}

	private void RotateY()
	{
		ObjectToRotate.transform.Rotate (0.0f, ySpeed * Time.deltaTime, 0.0f);
	}

	private void RotateZ()
	{
		ObjectToRotate.transform.Rotate (0.0f, 0.0f, zSpeed * Time.deltaTime);
	}

	private void RotateObject()
	{
		if (ObjectToRotate) 
		{
			if (x)
				RotateX ();

			if (y)
				RotateY ();

			if (z)
				RotateZ ();

			// Reversal is checked after rotating, so a new sign takes effect on the next frame.
			CheckReverse ();
		} 
		else
			Debug.LogError ("obj == null");

	}
	
	// Use this for initialization
	void Start () 
	{
		StartReverseTimers ();
	}
	

	// Update is called once per frame
	void Update () 
	{
		RotateObject ();
	}
}
