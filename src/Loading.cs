using UnityEngine;

/// <summary>The Loading scene's component: it starts the game's data.</summary>
public class Loading : MonoBehaviour {
	void Awake() {
		if (!DataModel.IsInitialized)
			DataModel.Init();
	}

	public static void LoadScene(string name) {
		Application.LoadLevel(name);
	}
}
