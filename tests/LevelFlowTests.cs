/*
 * Checks scene flow between splash, loading, menu and gameplay, and the GameManager's pause,
 * complete, failure, next, replay and menu actions, by building objects on the test scene and
 * running the engine loop. Each test starts from World's reset, so level and unlock take their
 * defaults and the sdk flags, counters and log start empty. Logged sdk messages are compared as
 * exact strings.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelFlowTests : World {

	/// <summary>
	/// The name stays Test until a scene load has taken effect.
	/// </summary>
	static string Scene () {
		return SceneManager.GetActiveScene ().name;
	}

	/// <summary>
	/// 2.9 s and 3.1 s bracket the three-second wait. A destroyed component compares false, which
	/// the last assertion relies on.
	/// </summary>
	[Fact]
	public void SplashShowsTheIndicatorThenLoadsTheMenuAfterThreeSeconds () {
		var splash = Add<SplashScene> ("Splash");
		EngineLoop.Run (2.9f);
		Assert.True (Handheld.activityIndicatorShown);
		Assert.Equal ("Test", Scene ());
		EngineLoop.Run (0.2f);
		Assert.Equal ("MainMenu", Scene ());
		Assert.False (splash);
	}

	[Fact]
	public void LoadingSceneShowsTheIndicatorAndLoadsGamePlay () {
		Add<LoadingScene> ();
		EngineLoop.Run (0.02f);
		Assert.True (Handheld.activityIndicatorShown);
		Assert.Equal ("GamePlay", Scene ());
	}

	/// <summary>
	/// The first frame puts the time scale back to 1 from 0.5 and shows the native ad. GamePlay
	/// loads between 5.42 and 5.62 s, and by then the bar is full and the ad hidden.
	/// </summary>
	[Fact]
	public void LoadingFillsTheBarThenActivatesGamePlayAndHidesTheNativeAd () {
		Time.timeScale = 0.5f;
		var loading = Add<Loading> ();
		loading.load = Add<Image> ();
		EngineLoop.Run (0.02f);
		Assert.Equal (1, Time.timeScale);
		Assert.True (sdk.nativeShown);
		EngineLoop.Run (5.4f);
		Assert.Equal ("Test", Scene ());
		EngineLoop.Run (0.2f);
		Assert.Equal ("GamePlay", Scene ());
		Assert.Equal (1, loading.load.fillAmount);
		Assert.False (sdk.nativeShown);
	}

	/// <summary>
	/// Level 3 maps to index 2 of Levels, and it must be the only active level.
	/// </summary>
	[Fact]
	public void GamePlayStartsWithOnlyTheChosenLevelAndTimeAndAudioOn () {
		Preferences.Instance.Level = 3;
		Time.timeScale = 0;
		AudioListener.pause = true;
		sdk.bannerShown = true;
		var game = Game ();
		EngineLoop.Run (0.02f);
		var levels = game.levelManager.Levels;
		Assert.True (levels [2].activeSelf);
		Assert.Single (levels, level => level.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.False (game.pnPleaseWait.activeSelf);
		Assert.Equal ("Screen: Level : 3", sdk.log [0]);
		Assert.False (sdk.bannerShown);
	}

	[Fact]
	public void PauseStopsTimeAndShowsTheBannerAndResumeUndoesIt () {
		var game = Game ();
		EngineLoop.Run (0.02f);
		game.btn_pause ();
		Assert.Equal (0, Time.timeScale);
		Assert.False (game.pnGamePlay.activeSelf || game.rccCanvas.activeSelf);
		Assert.True (game.pnPause.activeSelf && sdk.bannerShown);
		Assert.Equal (2, sdk.sequenceShown);
		game.btn_resume ();
		Assert.Equal (1, Time.timeScale);
		Assert.True (game.pnGamePlay.activeSelf && game.rccCanvas.activeSelf);
		Assert.False (game.pnPause.activeSelf || sdk.bannerShown);
	}

	/// <summary>
	/// Two LevelComplete calls raise the unlock from 3 to 4 only once. The banner and paused audio
	/// appear only after about 0.2 s.
	/// </summary>
	[Fact]
	public void LevelCompleteUnlocksTheNextLevelOnceAndShowsItsPanel () {
		Preferences.Instance.Level = 3;
		Preferences.Instance.LevelUnlock = 3;
		var game = Game ();
		EngineLoop.Run (0.02f);
		game.LevelComplete ();
		game.LevelComplete ();
		Assert.Equal (4, Preferences.Instance.LevelUnlock);
		Assert.True (game.pnLevelComplete.activeSelf && game.nextButton.activeSelf);
		Assert.False (game.pnGamePlay.activeSelf || sdk.bannerShown);
		EngineLoop.Run (0.2f);
		Assert.True (sdk.bannerShown && AudioListener.pause);
		Assert.Equal (2, sdk.sequenceShown);
		Assert.Equal ("Event: Level Complete, Completed, Level No. 3, 1", sdk.log [1]);
	}

	/// <summary>
	/// A replayed level 2 with 3 unlocked keeps 3, and the last level 16 keeps 16. The Next button
	/// shows only below level 16.
	/// </summary>
	[Theory]
	[InlineData (2, 3, 3)]
	[InlineData (16, 16, 16)]
	public void LevelCompleteUnlocksNothingOnAReplayedOrTheLastLevel (int level, int unlocked, int expected) {
		Preferences.Instance.Level = level;
		Preferences.Instance.LevelUnlock = unlocked;
		var game = Game ();
		EngineLoop.Run (0.02f);
		game.LevelComplete ();
		Assert.Equal (expected, Preferences.Instance.LevelUnlock);
		Assert.Equal (level < 16, game.nextButton.activeSelf);
	}

	/// <summary>
	/// The second GameOver adds no log entry, so the log holds exactly the screen entry and one
	/// failure event.
	/// </summary>
	[Fact]
	public void GameOverShowsTheFailurePanelOnceThenTheBanner () {
		var game = Game ();
		EngineLoop.Run (0.02f);
		game.GameOver ();
		game.GameOver ();
		Assert.True (game.pnGameOver.activeSelf);
		Assert.False (game.pnGamePlay.activeSelf || game.rccCanvas.activeSelf);
		EngineLoop.Run (0.2f);
		Assert.True (sdk.bannerShown);
		Assert.Equal (2, sdk.sequenceShown);
		Assert.Equal (new[] { "Screen: Level : 1", "Event: Level Failed, Faileded, Level No. 1, 1" }, sdk.log);
	}

	/// <summary>
	/// On each manager, whichever of GameOver and LevelComplete runs first keeps the other one's
	/// panel hidden.
	/// </summary>
	[Fact]
	public void AfterGameOverLevelCompleteShowsNothingAndTheOtherWayRound () {
		var failed = Game ();
		var completed = Game ();
		EngineLoop.Run (0.02f);
		failed.GameOver ();
		failed.LevelComplete ();
		completed.LevelComplete ();
		completed.GameOver ();
		EngineLoop.Run (0.2f);
		Assert.False (failed.pnLevelComplete.activeSelf);
		Assert.False (completed.pnGameOver.activeSelf);
	}

	/// <summary>
	/// With two levels, Next from the default level 1 moves to 2. A second Next at level 2 leaves
	/// it there, because 2 is the last level.
	/// </summary>
	[Fact]
	public void NextAdvancesTheLevelButNotPastTheLastAndLoadsTheLoadingScene () {
		var game = Game (2);
		EngineLoop.Run (0.02f);
		game.btn_Next ();
		Assert.True (game.pnPleaseWait.activeSelf);
		EngineLoop.Run (0.02f);
		Assert.Equal ("LoadingScene", Scene ());
		Assert.Equal (2, Preferences.Instance.Level);
		game = Game (2);
		EngineLoop.Run (0.02f);
		game.btn_Next ();
		Assert.Equal (2, Preferences.Instance.Level);
	}

	/// <summary>
	/// Main menu restores the time scale at once but passes through LoadingScene first, reaching
	/// MainMenu within another 0.2 s.
	/// </summary>
	[Fact]
	public void ReplayKeepsTheLevelAndMainMenuRestoresTimeThenLoadsTheMenu () {
		Preferences.Instance.Level = 5;
		var game = Game ();
		EngineLoop.Run (0.02f);
		game.btn_Replay ();
		EngineLoop.Run (0.02f);
		Assert.Equal ("LoadingScene", Scene ());
		Assert.Equal (5, Preferences.Instance.Level);
		game = Game ();
		EngineLoop.Run (0.02f);
		game.btn_pause ();
		game.btn_MainMenu ();
		Assert.Equal (1, Time.timeScale);
		EngineLoop.Run (0.4f);
		Assert.Equal ("LoadingScene", Scene ());
		EngineLoop.Run (0.2f);
		Assert.Equal ("MainMenu", Scene ());
	}

	[Fact]
	public void MoreFunOpensTheSdksMoreGamesPage () {
		sdk.moreFunURL = "https://example.com/more-games";
		Game ().btn_moreFun ();
		Assert.Equal ("https://example.com/more-games", Application.openedURL);
	}
}
