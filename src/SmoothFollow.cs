using UnityEngine;

namespace Framework.CameraControllers
{
	/// <summary>
	/// Keeps the camera behind and above its target, easing after the target's turns and height,
	/// and looking down at it.
	/// </summary>
	public class SmoothFollow : MonoBehaviour
	{
		public Transform target;
		public float distance = 10.0f;
		public float height = 5.0f;
		public float heightDamping = 2.0f;
		public float rotationDamping = 3.0f;

		void LateUpdate()
		{
			if (!target)
			{
				return;
			}

			float angle = Mathf.LerpAngle(transform.eulerAngles.y, target.eulerAngles.y, rotationDamping * Time.deltaTime);
			float currentHeight = Mathf.Lerp(transform.position.y, target.position.y + height, heightDamping * Time.deltaTime);

			Vector3 behind = target.position - Quaternion.Euler(0, angle, 0) * Vector3.forward * distance;
			transform.position = new Vector3(behind.x, currentHeight, behind.z);

			float pitch = Mathf.Atan2(currentHeight - target.position.y, distance) * Mathf.Rad2Deg;
			transform.rotation = Quaternion.Euler(pitch, angle, 0);
		}
	}
}
