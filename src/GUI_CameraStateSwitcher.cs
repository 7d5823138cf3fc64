using System.Collections.Generic;
using UnityEngine;

public class GUI_CameraStateSwitcher : MonoBehaviour {
	public List<Camera> cameras;
	int current;

	/// <summary>Enables the next camera and disables the others.</summary>
	public void Toggle() {
		current = (current + 1) % cameras.Count;
		for (int i = 0; i < cameras.Count; i++)
			cameras[i].enabled = i == current;
	}
}
