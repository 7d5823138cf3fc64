/*
 * Drives window components through the test engine by placing objects, pressing keys and advancing
 * frames, then checks label texts, active states, the window stack and the loaded level.
 * Assertions are timed against frame counts, so the order of Frames calls matters.
 */
using ME;
using UnityEngine;
using Xunit;

public class WindowTests : EngineTest {
	[Fact]
	public void AchievementWindowShowsItsTextsAndHidesEachAfterThreeSeconds() {
		var window = Place<AchievementWindow>();
		window.titleLabel = Place<UILabel>();
		window.descriptionLabel = Place<UILabel>();
		window.achievementShowable = Place<Showable>();
		window.achievementShowable.Hide();
		window.ShowAchievement("Title", "First");
		Frames(20);
		// An empty title leaves the earlier title in place, as the next assertion shows.
		window.ShowAchievement("", "Second");
		Assert.Equal("Title", window.titleLabel.text);
		Assert.Equal("Second", window.descriptionLabel.text);
		Frames(11);
		Assert.False(window.achievementShowable.gameObject.activeSelf);
		// Shown again, the panel stays active through 18 frames and is hidden by frame 20.
		window.achievementShowable.Show();
		Frames(18);
		Assert.True(window.achievementShowable.gameObject.activeSelf);
		Frames(2);
		Assert.False(window.achievementShowable.gameObject.activeSelf);
	}

	[Fact]
	public void GoldForLevelupAmountOpensTheRewardWindow() {
		GoldForLevelupAmount.Show(0, 25, GoldForLevelupAmount.RewardType.MISSION_REWARD);
		var amount = Windows.GetLastWindow().GetComponent<GoldForLevelupAmount>();
		Assert.Equal("Mission reward", amount.captionLabel.text);
		Assert.Equal("25", amount.goldAmountLabel.text);
		Assert.True(amount.goldAmountIcon.gameObject.activeSelf);
		// With zero cash, both the cash label and its icon stay inactive.
		Assert.False(amount.cashAmountLabel.gameObject.activeSelf || amount.cashAmountIcon.gameObject.activeSelf);
		GoldForLevelupAmount.Show(10, 0, GoldForLevelupAmount.RewardType.LEVELUP);
		amount = Windows.GetLastWindow().GetComponent<GoldForLevelupAmount>();
		Assert.Equal("Level up!", amount.captionLabel.text);
		Assert.Equal("10", amount.cashAmountLabel.text);
		Assert.False(amount.goldAmountLabel.gameObject.activeSelf);
		// Each Show call created a window, giving two.
		Assert.Equal(2, Windows.GetCountCreated());
	}

	[Fact]
	public void MainMenuEscapeOpensExitWindowElseClosesTheNewest() {
		Place<MainMenuBackButton>();
		Engine.PressKey(KeyCode.Escape);
		Frames(1);
		Window exit = Windows.GetLastWindow();
		Assert.Equal("ExitWindow", exit.name);
		Window newest = Windows.Show(Windows.WindowType.OkWindow);
		Engine.PressKey(KeyCode.Escape);
		Frames(2);
		// A destroyed Unity object compares equal to null through Unity's overloaded ==.
		Assert.True(newest == null);
		Assert.Same(exit, Windows.GetLastWindow());
	}

	[Fact]
	public void CarShopEscapeClosesTheNewestWindowElseClicksBack() {
		var back = Place<CarShopBackButton>();
		var hide = Place<ButtonHide>();
		hide.testShow = hide.gameObject.AddComponent<TestShow>();
		SetField(back, "backButton", hide.gameObject);
		Windows.Show(Windows.WindowType.NotEnoughMoney);
		Engine.PressKey(KeyCode.Escape);
		Frames(1);
		// The first Escape only closes the open window and loads no level.
		Assert.Equal(0, Windows.GetCountCreated());
		Assert.Equal("", Application.loadedLevelName);
		// With no windows left, Escape falls through to the back button, which loads StartMenu.
		Engine.PressKey(KeyCode.Escape);
		Frames(1);
		Assert.Equal("StartMenu", Application.loadedLevelName);
	}
}
