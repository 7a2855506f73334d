using UnityEngine;

namespace Framework.CameraControllers
{
	/// <summary>
	/// Holds the scene's cameras, its children, and keeps one of them enabled at a time.
	/// </summary>
	public class CameraController : MonoBehaviour
	{
		public static CameraController instance;

		CameraInfo[] cameras;
		int currentIndex;

		public CameraInfo CurrentCamera
		{
			get { return cameras[currentIndex]; }
		}

		void Awake()
		{
			instance = this;
			cameras = GetComponentsInChildren<CameraInfo>();
			EnableCurrent();
		}

		/// <summary>
		/// Makes the next camera the only one enabled, starting again after the last.
		/// </summary>
		public void SwitchCamera()
		{
			currentIndex = (currentIndex + 1) % cameras.Length;
			EnableCurrent();
		}

		void EnableCurrent()
		{
			for (int i = 0; i < cameras.Length; i++)
			{
				cameras[i].GetComponent<Camera>().enabled = i == currentIndex;
			}
		}
	}
}
