/*
 * Builds leaderboard rows for a dynamic scroll view from a list of ghost times. Init must run
 * first, because Count and ObjectAtIndex both read that list.
 */
using UnityEngine;
using System.Collections.Generic;
using ObreDor.Social;

public class GhostTimeShowDelegate : ScrollViewDelegate {

	public DynamicScrollView scrollView;

	List<GhostTime> result;

	public PlayerTopItem prefab;

	public void Init(List<GhostTime> list)
	{
		result = list;
		scrollView.Init();
	}

	public override int Count {
		get {
			return result.Count;
		}
	}

	public override GameObject ObjectAtIndex(int index)
	{
		PlayerTopItem item = Instantiate(prefab) as PlayerTopItem;
		item.gameObject.AddComponent<CheckGhostPlayerToShow>();

		// Null when logged out or the user is unknown to the social network: the row then has no name or avatar.
		SocialPlayer player = result[index].player;
		SocialPlayer me = SocialNetworkManager.CurrentSocial.GetOfflineMe;
		// A run shows as not finished if it did not finish or took over 9000.
		bool dnf = !result[index].finished || result[index].time > 9000f;
		// Rank is one-based, so index 0 shows as 1. The row is marked as the user's own when its
		// userId matches the offline me.
		item.SetPlayerData (index + 1, null, player != null ? player.DisplayName : "", result[index].time.FormatFloatToTime(), me != null && result[index].userId == me.Id, dnf);
		item.addValue = result[index].userId;

		if (player != null)
			player.GetTexture(texture => item.SetAvatarTexture(texture));

		return item.gameObject;
	}
}
