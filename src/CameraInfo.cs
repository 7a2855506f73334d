using UnityEngine;

namespace Framework.CameraControllers
{
	/// <summary>
	/// Marks a camera for CameraController; haveMirror shows the HUD's mirror while it is current.
	/// </summary>
	public class CameraInfo : MonoBehaviour
	{
		public bool haveMirror;
	}
}
