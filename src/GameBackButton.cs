/*
 * Maps Escape during a game. In a running or paused race it acts like touching the pause button.
 * After the player is killed it goes to the finish window through ReviveManager. Any other state
 * ignores the key.
 */
using UnityEngine;

public class GameBackButton : MonoBehaviour {

    [SerializeField] private PauseFingerDown backButton;

	void Update () {

        if (Input.GetKeyUp(KeyCode.Escape)) {


            var currentRace = DataModel.RaceManager.CurrentRace;
            var status = currentRace.Status;
            if (status == RaceState.Paused || status == RaceState.Race) {
                backButton.OnFingerDown(null);
            }
            else if (status == RaceState.Killed)
            {
                ReviveManager.Instance.HideAndShowFinishWindow(false);
            }
        }
	}

}
