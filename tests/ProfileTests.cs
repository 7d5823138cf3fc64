/*
 * Tests the player's profile and the cloud calls. It covers money, experience and cheat detection
 * in PlayerInfo, sending the profile and push token, best results on leaderboards, and Price
 * purchases and sorting. It also covers ParseServer answers delivered on frames and
 * SocialUsersController loading profiles. Server names GameServer.GameServer, whose counters and
 * lookups show what reached the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ME;
using ObreDor.Social;
using Parse;
using UnityEngine;
using Xunit;
using Server = GameServer.GameServer;

public class ProfileTests : EngineTest {
	[Fact]
	public void PlayerInfoKeepsMoneyAndGuardsAgainstCheats() {
		PlayerInfo player = DataModel.PlayerInfo;
		int changes = 0;
		player.MoneyChanged += p => changes++;
		player.Gold = 10000000;
		player.PremiumGold = 7;
		// MoneyChanged fires once for each of the two sets, gold and premium.
		Assert.Equal(2, changes);
		Assert.Equal(7, (int)player.PremiumGold);
		var log = new StringWriter();
		Console.SetOut(log);
		player.Gold = 5;
		Assert.True(player.IsCheater);
		// Dropping gold from 10000000 to 5 marks a cheater, and gold is expected to end between 0
		// and 9.
		Assert.InRange((int)player.Gold, 0, 9);
		Assert.Contains("cheater", log.ToString());
		int expChanges = 0;
		player.ExpChanged = p => expChanges++;
		player.AddExp(0);
		player.AddExp(30);
		// Adding zero experience raises no ExpChanged, so only the 30 counts.
		Assert.Equal(1, expChanges);
		Assert.Equal(30, player.Exp);
	}

	[Fact]
	public void PlayerInfoSendsItsProfileAndTokenOnlyWhenChanged() {
		PlayerInfo player = DataModel.PlayerInfo;
		int sent = Server.ProfilesReceived;
		player.PlayerName = "Racer";
		player.PlayerName = "Racer";
		// Setting the same name twice sends the profile once, and the same holds for the push
		// token below.
		Assert.Equal(sent + 1, Server.ProfilesReceived);
		Assert.Equal("Racer", Server.ProfileName);
		string token = Guid.NewGuid().ToString();
		player.PushToken = token;
		player.PushToken = token;
		Assert.Equal(sent + 2, Server.ProfilesReceived);
		Assert.Equal(token, Server.GetPushToken(player.UID));
		player.Gold = 321;
		// Init reloads from the save folder, so the gold and the name must have been written
		// there.
		DataModel.Init();
		Assert.Equal(321, (int)DataModel.PlayerInfo.Gold);
		Assert.Equal("Racer", DataModel.PlayerInfo.PlayerName);
	}

	[Fact]
	public void UpdateBestPushesTheWeeklyResultAndHighScoresTiesIncluded() {
		string me = SocialNetworkManager.CurrentSocial.GetOfflineMe.Id;
		// A fresh random scene name gives a level with no highscore yet.
		Loading.LoadScene(Guid.NewGuid().ToString());
		Place<ServerLeaderboards>();
		DataModel.PlayerInfo.UpdateBest(DataModel.PlayerInfo.maxResultTrack1 + 50000);
		int best = DataModel.PlayerInfo.maxResultTrack1;
		Assert.Equal(best, Server.GetHighscore(Application.loadedLevelName, DataModel.PlayerInfo.UID));
		Loading.LoadScene(Guid.NewGuid().ToString());
		Place<ServerLeaderboards>();
		DataModel.PlayerInfo.UpdateBest(best);
		DataModel.PlayerInfo.UpdateBest(best - 1);
		// The server has no score on the new level, so best can only come from the equal result.
		// The lower one after it must not replace it.
		Assert.Equal(best, Server.GetHighscore(Application.loadedLevelName, DataModel.PlayerInfo.UID));
		Dictionary<string, object> prizes = null;
		Place<ParseServer>().GetWeeklyResult(me, new[] { me }, r => prizes = r);
		Frames(1);
		Assert.Equal((long)best, prizes[me]);
	}

	[Fact]
	public void PriceTakesTheMoneyOrOpensNotEnoughMoney() {
		Assert.Equal(PurchaseResult.Success, new Price(200, 0).Buy());
		// Starting gold is thus 500, since 500 - 200 = 300.
		Assert.Equal(300, (int)DataModel.PlayerInfo.Gold);
		DataModel.PlayerInfo.PremiumGold = 10;
		Assert.Equal(PurchaseResult.Success, new Price(0, 4).Buy(true));
		Assert.Equal(6, (int)DataModel.PlayerInfo.PremiumGold);
		// 301 gold against the 300 held fails and opens the NotEnoughMoney window.
		Assert.Equal(PurchaseResult.NotEnoughGold, new Price(301, 0).BuyWithWindow());
		Assert.Equal("NotEnoughMoney", Windows.GetLastWindow().name);
		Assert.Equal(PurchaseResult.NotEnoughPremium, new Price(10, 0).Buy(true));
		Assert.Equal(PurchaseResult.NotEnoughGold, new Price(0, 0).Buy());
		var prices = new List<Price> { new Price(30, 0), new Price(10, 99), new Price(20, 0) };
		prices.Sort();
		// Prices sort by gold alone here, so the 99 premium of the second does not move it.
		Assert.Equal(new[] { 10, 20, 30 }, prices.ConvertAll(p => (int)p.Gold));
	}

	[Fact]
	public void ParseServerCallsReachTheCloudAndAnswerOnTheMainThread() {
		string id = Guid.NewGuid().ToString();
		bool? found = null;
		string progress = null;
		ParseServer.SaveProgress(id, "save-1", ok => ParseServer.HasProgress(id, f => found = f));
		ParseServer.GetProgress(id, p => progress = p);
		Frames(1);
		// GetProgress answers in the first frame. HasProgress, issued from SaveProgress's
		// callback, only answers in the next.
		Assert.Null(found);
		Assert.Equal("save-1", progress);
		Frames(1);
		Assert.True(found);

		var server = Place<ParseServer>();
		string a = Guid.NewGuid().ToString(), b = Guid.NewGuid().ToString();
		server.SaveUser(new LeaderboardUser { id = a, name = "A", score = 9 }, null);
		server.SaveUser(new LeaderboardUser { id = b, name = "B", score = 3 }, null);
		List<ParseObject> users = null;
		server.GetUsers(new[] { a, b }, "score", r => users = r);
		server.SaveWeeklyResult(a, 40, null);
		server.SaveWeeklyResult(a, 30, null);
		Dictionary<string, object> weekly = null, ping = null;
		server.GetWeeklyResult(a, new[] { a, b }, r => weekly = r);
		ParseServer.GetPrizes(a, r => ping = r);
		var saved = new List<bool>();
		ParseServer.SaveUserGhost(new Dictionary<string, object> { { "userId", a } }, saved.Add);
		ParseServer.SaveUserGhost(new Dictionary<string, object> { { "userId", a }, { "seed", 1 } }, saved.Add);
		Assert.Null(users);
		Frames(1);
		// The users come back ordered by score ascending, B with 3 before A with 9.
		Assert.Equal(new[] { "B", "A" }, users.ConvertAll(u => u.Get<string>("name")));
		// Of the weekly results 40 and 30 for a, 40 is kept, and b never saved one.
		Assert.Equal(40L, weekly[a]);
		Assert.False(weekly.ContainsKey(b));
		Assert.Equal(9L, ping["score"]);
		// The ghost without a seed is refused and the one with a seed is saved.
		Assert.Equal(new[] { false, true }, saved);

		// A call that the server fails still calls back: with an empty list, false or null.
		var failed = new List<object>();
		ParseServer.GetUserGhosts(null, failed.Add);
		ParseServer.GetGhostResults(null, failed.Add);
		server.GetUsers(null, "", failed.Add);
		ParseServer.HasProgress(null, f => failed.Add(f));
		ParseServer.GetProgress(null, failed.Add);
		Frames(1);
		// ICollection results are replaced by their counts. The three lists are empty, HasProgress
		// gives false and GetProgress gives null.
		Assert.Equal(new object[] { 0, 0, 0, false, null }, failed.ConvertAll(r => r is System.Collections.ICollection list ? list.Count : r));
	}

	[Fact]
	public void SocialUsersControllerLoadsTheProfilesWithAKey() {
		var controller = new SocialUsersController();
		Func<string, object> datum = key => new Dictionary<string, object> {
			{ "profile", key == null ? new Dictionary<string, object>() : new Dictionary<string, object> { { "key", key } } } };
		var field = typeof(SocialUsersController).GetField("userProfiles", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		controller.LoadUsers(new[] { datum("a"), datum(null), datum("b") });
		// Entries whose profile has no key are skipped, and a second LoadUsers replaces the list
		// rather than adding to it.
		Assert.Equal(new[] { "a", "b" }, ((List<UnityEngine.SocialPlatforms.IUserProfile>)field.GetValue(controller)).ConvertAll(p => p.id));
		controller.LoadUsers(new[] { datum("c") });
		Assert.Single((List<UnityEngine.SocialPlatforms.IUserProfile>)field.GetValue(controller));
	}
}
