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

		SocialPlayer player = result[index].player;
		string idToCompare = SocialNetworkManager.CurrentSocial.GetOfflineMe.Id;
		// Times above 9000 seconds count as did-not-finish, as do unfinished runs.
		bool dnf = !result[index].finished || result[index].time > 9000f;
		// Rank is one-based; the local player's row is flagged by matching ids.
		item.SetPlayerData (index + 1, null, player.DisplayName, result[index].time.FormatFloatToTime(), player.Id == idToCompare, dnf);
		item.addValue = player.Id;

		player.GetTexture(texture => item.SetAvatarTexture(texture));

		return item.gameObject;
	}
}
