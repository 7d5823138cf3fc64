using UnityEngine;

public class ReviveManager : MonoBehaviour {
	public static ReviveManager Instance { get; private set; }

	public GameObject reviveWindow;

	void Awake() {
		Instance = this;
	}

	void OnDestroy() {
		Instance = null;
	}

	/// <summary>Not revived, the race ends; revived, it goes on.</summary>
	public void HideAndShowFinishWindow(bool revived) {
		reviveWindow.SetActive(false);
		DataModel.RaceManager.CurrentRace.Status = revived ? RaceState.Race : RaceState.Finished;
	}
}
