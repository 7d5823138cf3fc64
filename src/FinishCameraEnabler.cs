/*
 * Switches rendering between two cameras, enabling the new one before disabling the old. Other
 * code reaches it through the static Instance, which is cleared on destroy.
 */
using UnityEngine;

public class FinishCameraEnabler : MonoBehaviour
{
	public static FinishCameraEnabler Instance { get; private set; }

	public Camera disableCamera;
	public Camera enableCamera;

	void Awake()
	{
		Instance = this;
	}

	public void Activate()
	{
		enableCamera.enabled = true;
		disableCamera.enabled = false;
	}

	void OnDestroy()
	{
		Instance = null;
	}
}
