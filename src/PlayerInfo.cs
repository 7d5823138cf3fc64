/*
 * A saveable player profile holding currency, level and experience, name, best result, and
 * registration and push data. Each setter writes its field and calls MarkAsChanged so the profile
 * is saved. Some setters also notify the game server (PlayerName, PushToken, UpdateBest) or raise
 * MoneyChanged or ExpChanged. Gold and premium are held as ObscuredInt.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using ObreDor;
using ObreDor.Social;
using UnityEngine;

[Serializable]
public class PlayerInfo : SaveableClass
{
		#region fields

		[HideInInspector] [SerializeField] private string country;
		[HideInInspector] public string emails;
		[HideInInspector] [SerializeField] private string version;
		public Action<PlayerInfo> ExpChanged;

		public bool loginedToSocial;

		[SerializeField] [HideInInspector] private string pushToken;

		[SerializeField] [HideInInspector] private bool isRegistered;

		[SerializeField] [HideInInspector] private bool isProfileSent;

		[SerializeField] private bool paidOnce;

		/// <summary>
		/// A new profile starts at level 1 with 500 gold.
		/// </summary>
		[SerializeField] private ObscuredInt level = 1;
		[SerializeField] private ObscuredInt exp = 0;

		[SerializeField] private ObscuredInt gold = 500;
		[SerializeField] private ObscuredInt premiumGold;

		[SerializeField] private bool isCheater;
		[SerializeField] private string playerName = "Player";

		[HideInInspector] public RaceCombos raceCombos;

		public ObscuredInt maxResultTrack1;
		public ObscuredInt maxResultTrack2;
		public ObscuredInt maxResultTrack3;

		#endregion

		#region events

		public event Action<PlayerInfo> MoneyChanged;

		#endregion

		#region properties

		public bool IsRegistered {
			get { return isRegistered; }
			set {
				isRegistered = value;
				MarkAsChanged();
			}
		}

		public bool IsProfileSent {
			get { return isProfileSent; }
			set {
				isProfileSent = value;
				MarkAsChanged();
			}
		}

		public ObscuredInt Gold
		{
			get { return gold; }
			set {
				// The check is on the balance before the write, not on the new value. A balance
				// already at 10,000,000 or more flags the player as a cheater and replaces it with
				// a random 0 to 9 instead of the given value.
				if (gold >= 10000000)
				{
					isCheater = true;
					GameAnalyticsEvents.ReportCheater();
					gold = UnityEngine.Random.Range(0, 10);
				}
				else
				{
					gold = value;
				}
				if (MoneyChanged != null)
					MoneyChanged(this);
				MarkAsChanged();
			}
		}

		public ObscuredInt PremiumGold
		{
			get { return premiumGold; }
			set {

				// Same rule as Gold, but the integer Random.Range(0, 1) always gives 0.
				if (premiumGold >= 10000000)
				{
					isCheater = true;
					GameAnalyticsEvents.ReportCheater();
					premiumGold = UnityEngine.Random.Range(0, 1);
				}
				else
				{
					premiumGold = value;
				}
				if (MoneyChanged != null)
					MoneyChanged(this);
				MarkAsChanged();
			}
		}
		
	

		public string PlayerName {
			get {
				// A null or empty name is replaced and stored as "Player" on read.
				if (String.IsNullOrEmpty(playerName))
					playerName = "Player";
				return playerName;
			}
			set {
				// Setting the same name skips the profile send and the save.
				if (playerName == value)
					return;
				playerName = value;
				UpdateHighScoreAndMark();
			}
		}
		
		public bool PaidOnce {
			get { return paidOnce; }
			set {
				paidOnce = value;
				MarkAsChanged();
			}
		}

		public string Country
		{
			get { return country; }
		}


		public string UID
		{
			get { return SystemInfo.deviceUniqueIdentifier; }
		}

		public string PushToken {
			get { return pushToken; }
			set
			{
				string newVersion = BundleUtilities.BundleVersion;
				// Data is resent only when the token or the bundle version differs; version stores
				// the bundle version last sent.
				if (string.Equals(pushToken, value) && string.Equals(version, newVersion))
					return;
				pushToken = value;
				version = newVersion;
				UnityUserData newData = new UnityUserData(UID, pushToken);
				SaveUserData.SendToServer(newData);
				GameServerClient.SendProfile();
				MarkAsChanged();
			}
		}

		public bool IsCheater {
			get { return isCheater; }
			set {
				isCheater = value;
				// Any assignment, true or false, resets gold to a random 0 to 299 and premium to
				// 0, both through the setters above.
				this.Gold = UnityEngine.Random.Range(0, 300);
				this.PremiumGold = 0;
				if (isCheater)
					GameAnalyticsEvents.ReportCheater();
				MarkAsChanged();
			}
		}

		#endregion


		#region propertiesForFarming

		public int Level
		{
			get { return level; }
			set {
				level = value;
				MarkAsChanged();
			}
		}

		public int Exp {
			// Experience changes only through AddExp, which raises ExpChanged, or SetExpSilent,
			// which does not.
			get { return exp; }
		}

		#endregion

		#region methods

		public void AddExp(int value)
		{
			// Zero or negative amounts are ignored.
			if (value <= 0) return;
			exp += value;
			ExpChanged.CallCallback(this);
			MarkAsChanged();
		}

		public void SetExpSilent(int value)
		{
			exp = value;
			MarkAsChanged();
		}

		public bool UpdateLoginCredentials(string newCountry)
		{
			bool changed = newCountry != country;

			if (changed)
			{
				country = newCountry;

				MarkAsChanged();
			}

			return changed;
		}


		public bool IsEnoughGold(ObscuredInt needed)
		{
			return needed <= gold;
		}

		public bool IsEnoughPremium(ObscuredInt needed)
		{
			return needed <= premiumGold;
		}

		private void UpdateHighScoreAndMark()
		{
			GameServerClient.SendProfile();
			MarkAsChanged();
		}

		public void ResetBestResult()
		{
			// Only track 1 is cleared.
			maxResultTrack1 = 0;
			MarkAsChanged();
		}

		public void UpdateBest(int best)
		{
			// A score equal to the stored best still passes and is pushed again.
			if (best < maxResultTrack1)
				return;
			maxResultTrack1 = best;
			InstancePool.Get<ServerLeaderboards>().UpdateWeeklyResult(best);
			// The highscore is pushed under the name of the loaded scene.
			GameServerClient.PushHighscore(Application.loadedLevelName, 
				best,
				DataModel.PersonalizationManager.UserInformation);
			MarkAsChanged();
		}

		#endregion
}
