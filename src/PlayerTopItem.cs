/*
 * Fills one result row's place, name, time, avatar and own-player mark.
 */
using UnityEngine;

/// <summary>A row of the ghost results.</summary>
public class PlayerTopItem : MonoBehaviour {
	public UILabel placeLabel;
	public UILabel nameLabel;
	public UILabel timeLabel;
	public UITexture avatar;
	public GameObject meMark;
	/// <summary>The row's player id.</summary>
	public string addValue;

	public void SetPlayerData(int place, Texture avatarTexture, string playerName, string time, bool isMe, bool dnf) {
		placeLabel.text = place.ToString();
		nameLabel.text = playerName;
		// A run that did not finish shows "DNF" instead of its time, whatever time is passed.
		timeLabel.text = dnf ? "DNF" : time;
		meMark.SetActive(isMe);
		SetAvatarTexture(avatarTexture);
	}

	public void SetAvatarTexture(Texture texture) {
		avatar.mainTexture = texture;
	}
}
