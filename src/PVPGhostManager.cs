/*
 * Sets up a ghost race. Awake spawns a ghost car for each preloaded track that has a matching
 * prefab, sets a fixed 10 km distance race mode and starts the race. Start then adds a
 * GhostRecorder to the local player's car and starts recording. Each ghost is placed on its
 * track's first frame and given its replay data and name. Its avatar, vinyl texture and body color
 * arrive later through callbacks. LoadTrack separately parses a JSON string into PVPData.
 */
using UnityEngine;
using System.Collections.Generic;
using ObreDor.Social;
using ObreDor.Ghosts;
using MiniJSON;

public class PVPGhostManager : MonoBehaviour
{
	public PlayerCarMotor         presetuppedMotor;
	public PlayerControl          presetuppedControl;
	public List<GameObject> prefabs;
	public List<string> fakeJSONS;

	private string[] friendIds;

	public Texture[] tempTextures;

	void Awake ()
	{
		// Awake still runs on a disabled component, so this check keeps a disabled manager from
		// spawning ghosts and starting a race.
		if (!this.enabled)
			return;
	
		SpawnGhosts();

		Race.pickRaceMode = new PickRaceMode(){
			missionType = Constants.MissionType.Distance,
			kilometers = 10,
			trafficDensity = 75.0f,
			trafficSpeed = 50.0f,
			revTrafficDensity = 80.0f,
			revTrafficSpeed = 55.0f
		};

		DataModel.RaceManager.StartRace();
	}
	void Start ()
	{
		GhostRecorder recorder = LocalPlayer.instance.motor.gameObject.AddComponent<GhostRecorder>();
		recorder.Record();
	}
	
	public void SpawnGhosts()
	{
		var friendsData = PVPGhostPreloader.tracksToPlay;
		var currentSocial = SocialNetworkManager.CurrentSocial;
		
		foreach (var data in friendsData)
		{

			// Each prefab whose name matches carId, ignoring case, spawns a ghost; a track with no
			// match spawns none.
			foreach (var prefab in prefabs) {
				if(prefab.name.ToLower() == data.carId.ToLower())
				{
					GameObject go = (Instantiate(prefab.transform, data.frames[0].position, data.frames[0].rotation) as Transform).gameObject;
					if(go != null)
					{
						var track = go.GetComponent<GhostTrackPlayer> ();
						track.data = data;
						// Null when the social network does not know the user, as for the player's own ghost once logged out.
						var player = currentSocial.GetOfflineUser(track.data.userId);
						if (player != null)
							player.GetTexture(texture => track.SetAvatar(texture));
						track.Play(player != null ? player.DisplayName : "");
						// A missing or unowned vinyl id falls back to VynilDefault, and that value
						// is written back into the track data.
						if (data.vynilId == null || !GarageManager.Instance.HasItem(data.vynilId))
							data.vynilId = "VynilDefault";
						GarageManager.Instance.GetItem(data.vynilId, (item) =>
						                               {
						var vynilItem = item as VynilBuyableItemView; 
						var vynil = vynilItem.BuyableItem as VynilBuyableItem;
						AssetsLoader.LoadObj<Texture2D>(data.vynilId, vynil.textureName,(texture) =>
						{
							// Only materials whose names contain body, in any case, receive the
							// vinyl texture.
							foreach (var material in track.body.materials) {
								if (material.name.ToLower ().Contains ("body")) {
									material.SetTexture("_VinylTex", texture);
								}
							}
						});
						});

						GarageManager.Instance.GetItem(data.colorId, (item) =>
						                               {
						var colorItem = item as ColorBuyableItemView; 
						var color = colorItem.BuyableItem as ColorBuyableItem;
						foreach (var material in track.body.materials) {
							if (material.name.ToLower ().Contains ("body")) {
								MaterialManager.Instance.ChangeColorImmediate(material, color.MaterialForScene());
							}
						}
						});

					}
				}
			}
		}
	}

	public PVPData LoadTrack(string json)
	{
		var data = Json.Deserialize(json) as Dictionary<string, object>;

		PVPData track = new PVPData();

		track.Load(data);

		return track;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
