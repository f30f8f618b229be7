/*
 * Checks the level select screen: its start-up ads and purchased unlocks, the buttons that follow
 * the saved level keys, and the timed splash, interstitial and scene load after a choice or Back.
 * The Admob instance and Advertisement.gameId are static and not scene objects, so the constructor
 * resets them. The 40 buttons and locks start inactive. Timed steps are checked by moving Time
 * forward across the moments the coroutines wait for.
 */
using System.Linq;
using admob;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelSelectTests : SceneTest
{
	private readonly Admob ads = Admob.Instance();

	private readonly LockingManagementMountain select;

	// Made after the base constructor has cleared the scene: the splash, 40 buttons and locks.
	public LevelSelectTests()
	{
		ads.banners.Clear();
		ads.interstitialLoaded = false;
		ads.interstitialsShown = 0;
		Advertisement.gameId = null;
		select = Add<LockingManagementMountain>();
		select.LoadingSplash = new GameObject();
		select.LevelsNo = Enumerable.Range(0, 40).Select(i => Inactive()).ToArray();
		select.LevelLocked = Enumerable.Range(0, 40).Select(i => Inactive()).ToArray();
	}

	[Fact]
	public void EntryHidesSplashAndSetsUpAds()
	{
		Send(select, "Start");
		Assert.False(select.LoadingSplash.activeSelf);
		Assert.Contains("defaultBanner", ads.banners);
		Assert.True(ads.interstitialLoaded);
		Assert.NotNull(Advertisement.gameId);
		Assert.False(PlayerPrefs.HasKey("ML2"));
	}

	[Fact]
	public void BoughtUnlocksOpenLevelsAndRemovedAdsShowNone()
	{
		PlayerPrefs.SetInt("ADSUNLOCK", 1);
		PlayerPrefs.SetInt("UNLOCKLEVELS_CHECKPOINT", 1);
		PlayerPrefs.SetInt("UNLOCKLEVELS_CHALLENGE", 1);
		Send(select, "Start");
		Assert.Empty(ads.banners);
		Assert.False(ads.interstitialLoaded);
		// ML2 to ML40 are set to 1, and ML41 is not set.
		Assert.All(Enumerable.Range(2, 39), level => Assert.Equal(1, PlayerPrefs.GetInt("ML" + level)));
		Assert.False(PlayerPrefs.HasKey("ML41"));

		// An interstitial is made ready, so the zero shown below comes from the removed-ads
		// purchase rather than from nothing being loaded.
		ads.interstitialLoaded = true;
		select.LevelSelection(2);
		Time.Advance(3.1f);
		Assert.Equal(0, ads.interstitialsShown);
		Assert.Equal("GamePlay", SceneManager.sceneToLoad);
	}

	[Fact]
	public void ButtonsOpenByTheirKeyAndIndex19Always()
	{
		Send(select, "Update");
		PlayerPrefs.SetInt("ML3", 1);
		Send(select, "Update");
		// Index 19 opens with no key set. Each lock is expected to show exactly when its button is
		// hidden.
		Assert.Equal(new[] { 1, 19 }, Enumerable.Range(0, 40).Where(i => select.LevelsNo[i].activeSelf));
		Assert.All(Enumerable.Range(0, 40), i => Assert.NotEqual(select.LevelsNo[i].activeSelf, select.LevelLocked[i].activeSelf));

		// Update recomputes the buttons from the prefs on each frame, so clearing them closes
		// index 1 again.
		PlayerPrefs.DeleteAll();
		Send(select, "Update");
		Assert.False(select.LevelsNo[1].activeSelf);
		Assert.True(select.LevelLocked[1].activeSelf);
	}

	[Fact]
	public void PlayingALevelShowsTheAdThenLoadsGamePlay()
	{
		ads.interstitialLoaded = true;
		select.LoadingSplash.SetActive(false);
		select.LevelSelection(1);
		Assert.Equal(1, LockingManagementMountain.LevelNumberM);
		Assert.True(select.LoadingSplash.activeSelf);
		// The interstitial shows between 1.4 and 1.6 s. The stub's showInterstitial clears
		// interstitialLoaded, so a true value afterwards means another one was loaded.
		Time.Advance(1.4f);
		Assert.Equal(0, ads.interstitialsShown);

		Time.Advance(0.2f);
		Assert.Equal(1, ads.interstitialsShown);
		Assert.True(ads.interstitialLoaded);
		Assert.Null(SceneManager.sceneToLoad);
		Time.Advance(1.5f);
		Assert.Equal("GamePlay", SceneManager.sceneToLoad);
		// The scene load destroyed the level select, and a destroyed Object converts to false.
		Assert.False(select);
	}

	[Theory]
	[InlineData(30, "Challenge")]
	[InlineData(41, "GamePlay")]
	[InlineData(42, null)]
	public void LevelNumberPicksTheScene(int level, string scene)
	{
		// 30 goes to Challenge, 41 to GamePlay and 42 to no scene at all.
		select.LevelSelection(level);
		Time.Advance(3.1f);
		Assert.Equal(level, LockingManagementMountain.LevelNumberM);
		Assert.Equal(scene, SceneManager.sceneToLoad);
	}

	[Fact]
	public void BackShowsTheSplashForThreeSeconds()
	{
		select.LoadingSplash.SetActive(false);
		select.BackBtn();
		Assert.True(select.LoadingSplash.activeSelf);
		Time.Advance(2.9f);
		// The splash stays on between 2.9 and 3.1 s and hides then, and Back asks for no scene.
		Assert.True(select.LoadingSplash.activeSelf);
		Time.Advance(0.2f);
		Assert.False(select.LoadingSplash.activeSelf);
		Assert.Null(SceneManager.sceneToLoad);
	}
}
