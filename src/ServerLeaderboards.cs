using ObreDor.Social;

public class ServerLeaderboards : InstanceBehaviour {
	ParseServer server;

	public override void Awake() {
		base.Awake();
		server = gameObject.AddComponent<ParseServer>();
	}

	/// <summary>Saves the player's best of the week under their social network id.</summary>
	public void UpdateWeeklyResult(int best) {
		server.SaveWeeklyResult(SocialNetworkManager.CurrentSocial.GetOfflineMe.Id, best, null);
	}
}
