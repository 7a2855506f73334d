using UnityEngine;

namespace Framework.CarMechanics
{
	/// <summary>
	/// Drives the car: pedals change the speed in the gear's direction, the steering wheel turns it
	/// while it moves, and Update moves the car's transform.
	/// </summary>
	public class CarCotroller : MonoBehaviour
	{
		public static CarCotroller Instance;

		public float maxSpeed = 10.0f;
		public float acceleration = 5.0f;
		public float braking = 10.0f;
		/// <summary>
		/// Degrees a second at full lock and full speed.
		/// </summary>
		public float maxTurnSpeed = 60.0f;

		bool isForward = true;
		float speed;
		float steering;

		public bool IsForward
		{
			get { return isForward; }
		}

		/// <summary>
		/// Units a second along the car's forward axis; negative when reversing.
		/// </summary>
		public float Speed
		{
			get { return speed; }
		}

		void Awake()
		{
			Instance = this;
		}

		public void SwitchGear(bool forward)
		{
			isForward = forward;
		}

		/// <summary>
		/// Called every frame a pedal is held.
		/// </summary>
		public void Accelerate()
		{
			speed = Mathf.MoveTowards(speed, isForward ? maxSpeed : -maxSpeed, acceleration * Time.deltaTime);
		}

		public void Brake()
		{
			speed = Mathf.MoveTowards(speed, 0, braking * Time.deltaTime);
		}

		/// <summary>
		/// From -100 to 100; positive turns right.
		/// </summary>
		public void SteeringWheels(int percent)
		{
			steering = Mathf.Clamp(percent, -100, 100);
		}

		void Update()
		{
			transform.Rotate(0, steering / 100 * maxTurnSpeed * speed / maxSpeed * Time.deltaTime, 0);
			transform.position += transform.forward * speed * Time.deltaTime;
		}
	}
}
