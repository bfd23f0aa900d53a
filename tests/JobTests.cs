using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game's jobs, played through the levels that the host builds, with its button presses.
public class JobTests
{
	StringWriter log = new StringWriter();

	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every one. Output is
	/// captured only after Register, so the log starts empty.
	/// </summary>
	public JobTests()
	{
		Levels.Register();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Engine.quit = false;
		GamePlayValues.isGamePaused = GamePlayValues.islevelCompleted = GamePlayValues.isLevelFailed = false;
		GamePlayValues.isMusicOn = true;
		Console.SetOut(log);
		Console.SetError(log);
	}

	// Loads the level and runs its first frame, as the host does.
	static void Load(string level)
	{
		Application.LoadLevel(level);
		Engine.Frame();
		Engine.Frame();
	}

	static GameObject Obj(string name)
	{
		// Find returns the first object with that name, or null. Names such as "1" or "Balance"
		// occur more than once, so tests that need a particular one go through a parent with
		// FindChild.
		return Engine.objects.Find(o => o.name == name);
	}

	static T Get<T>() where T : Component
	{
		return Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);
	}

	static string Label(string name)
	{
		return Obj(name).GetComponent<Text>().text;
	}

	static void Press(string method, params object[] args)
	{
		// Fails when no behaviour has a public method of that name taking that many arguments. The
		// method itself runs in the frame that Host.Press queues.
		Assert.True(Host.Press(method, args), method);
	}

	[Fact]
	public void SplashSetsUpTheAdsAndGoesToTheMainMenuAfterTwoSeconds()
	{
		Load("UISplashScreen");
		Assert.Contains("Ads: Unity Ads set up", log.ToString());
		Engine.Run(1.9f);
		Assert.Equal("UISplashScreen", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("UIMainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuButtonsAndEscape()
	{
		Load("UIMainMenu");
		Host.Hold(KeyCode.Escape);
		Assert.True(Obj("Exit panel").activeSelf);
		Assert.False(Obj("Game panel").activeSelf);
		Press("OnNoClick");
		Assert.True(Obj("Game panel").activeSelf);
		Assert.False(Obj("Exit panel").activeSelf);
		Press("OnExitClick");
		Assert.True(Obj("Exit panel").activeSelf);
		Press("OnYesClick");
		Assert.True(Engine.quit);
		Press("OnMoreGamesClick");
		Assert.Contains("Opening market://search", log.ToString());
		Press("OnRemoveAdsClick");
		// Split yields one more piece than there are banners. The test expects one banner from
		// Load and a second from the remove-ads button reloading the menu, giving three pieces.
		Assert.Equal(2, log.ToString().Split("== UIMainMenu ==").Length - 1);
		Press("OnPlayClick");
		Assert.Equal("UICamelTypeSelection", Application.loadedLevelName);
	}

	[Fact]
	public void RacerTypeIsStoredAndTheRacerSelectionFollows()
	{
		Load("UICamelTypeSelection");
		Press("OnTypeClick", 2);
		Assert.Equal(2, PlayerPrefs.GetInt("CamelType"));
		Assert.Equal("UIDogSelection", Application.loadedLevelName);
	}

	[Fact]
	public void RacerSelectionMovesTheCameraAndStoresTheRacer()
	{
		PlayerPrefs.SetInt("CamelType", 1);
		Load("UIDogSelection");
		Assert.True(Obj("Camel1").activeSelf);
		Assert.False(Obj("Camel2").activeSelf);
		for (int i = 0; i < 9; i++)
			Press("Right");
		// Right after the nine presses the camera has only begun to move; five seconds later it is
		// expected between x = 45 and 49.
		Assert.InRange(Obj("Main Camera").transform.position.x, 1f, 10f);
		Engine.Run(5f);
		Assert.InRange(Obj("Main Camera").transform.position.x, 45f, 49f);
		Press("Left");
		Press("Next");
		Assert.Equal(6, PlayerPrefs.GetInt("SelectedDog"));
		Assert.Equal("UILevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionMarksTheClickedLevelAndGoesToTheBet()
	{
		Load("UILevelSelection");
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevels"));
		Press("OnNextClick");
		Assert.False(Obj("Loading").activeSelf);
		Press("OnLevelClick", 2);
		Press("OnLevelClick", 1);
		Assert.True(Obj("1").transform.FindChild("Selected").gameObject.activeSelf);
		Assert.False(Obj("2").transform.FindChild("Selected").gameObject.activeSelf);
		for (int icon = 1; icon <= 5; icon++)
		{
			Press("OnImageClicked", icon);
			Assert.Contains("market://details?id=com.example.app" + icon, log.ToString());
		}
		Press("OnNextClick");
		Assert.Equal(1, PlayerPrefs.GetInt("Level#"));
		Assert.Equal("UIBetSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelTwoGoesStraightToItsRaceWithNoBetAndBackGoesToTheBet()
	{
		// A stored bet type is expected to be cleared to 0 when level 2 is picked, and that level
		// skips the bet screen.
		PlayerPrefs.SetInt("BetType", 3);
		Load("UILevelSelection");
		Press("OnLevelClick", 2);
		Press("OnNextClick");
		Assert.Equal(0, PlayerPrefs.GetInt("BetType"));
		Assert.Equal("GamePlay2", Application.loadedLevelName);
		Load("UILevelSelection");
		Press("OnBackClick");
		Assert.Equal("UIBetSelection", Application.loadedLevelName);
	}

	[Fact]
	public void BetStoresTheStakeAndTheExpectedEarning()
	{
		Load("UIBetSelection");
		// On fresh prefs the balance starts at 100, and two Increments make a stake of 20. The
		// expected earning is 2, 3 and 4 times the stake for Show, Place and Win: 40, 60 and 80.
		// Next stores the stake and takes it from the balance: 100 - 20 = 80.
		Assert.Equal("100", Label("Balance"));
		Press("Increment");
		Press("Increment");
		Press("ShowClick");
		Engine.Run(0.5f);
		Assert.Equal("20", Label("Stake"));
		Assert.Equal("40", Label("Expected earning"));
		Press("PlaceClick");
		Assert.Equal("60", Label("Expected earning"));
		Press("WinClick");
		Assert.Equal("80", Label("Expected earning"));
		Press("NextClick");
		Assert.Equal(20, PlayerPrefs.GetInt("BetAmount"));
		Assert.Equal(80, PlayerPrefs.GetInt("ExpectedEarning"));
		Assert.Equal(1, PlayerPrefs.GetInt("BetType"));
		Assert.Equal(80, PlayerPrefs.GetInt("TotalBalance"));
		Assert.Equal("GamePlay1", Application.loadedLevelName);
	}

	[Fact]
	public void StakeStaysWithinTheBalanceAndNextWaitsForAnExpectedEarning()
	{
		// With a balance of 30, Decrement at zero keeps the stake at 0, and Next without an
		// expected earning stays on this screen. Five Increments then stop at 30, not 50.
		PlayerPrefs.SetInt("FirstEverPlayed", 1);
		PlayerPrefs.SetInt("TotalBalance", 30);
		Load("UIBetSelection");
		Press("Decrement");
		Press("ShowClick");
		Press("NextClick");
		Assert.Equal(0, Get<UIBetController>().amount);
		Assert.Equal("UIBetSelection", Application.loadedLevelName);
		for (int i = 0; i < 5; i++)
			Press("Increment");
		Assert.Equal(30, Get<UIBetController>().amount);
	}

	[Fact]
	public void RaceOpensTheGateCountsDownAndStartsTheRacersAfterTwoSeconds()
	{
		// SelectedDog is a zero-based index, so 2 picks racer "3".
		PlayerPrefs.SetInt("SelectedDog", 2);
		Load("GamePlay1");
		GameObject chosen = Obj("3");
		Engine.Run(1.9f);
		Assert.Equal(0f, chosen.transform.position.z);
		// The racers' sounds are expected to start in turn: racer 1's by 1.9 s, and racer 4's only
		// between 1.9 and 2.1 s.
		Assert.True(Obj("1").GetComponent<AudioSource>().isPlaying);
		Assert.False(Obj("4").GetComponent<AudioSource>().isPlaying);
		Engine.Run(0.2f);
		Assert.True(Obj("4").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(90f, Obj("Gate").transform.eulerAngles.y, 1);
		Engine.Run(1.5f);
		Assert.True(chosen.GetComponent<TapSpeedControll>().enabled);
		Assert.False(chosen.GetComponent<SpeedController>().enabled);
		Assert.All(Get<SelectedDog>().Dogs, dog => Assert.True(dog.transform.position.z > 0));
		Assert.Contains(Get<SelectedDog>().Dogs, dog => dog.GetComponent<hoMove>().speed > 10f);
		Transform camera = Obj("Main Camera").transform;
		Assert.Same(chosen.transform, camera.GetComponent<SmoothFollowCSharp>().target);
		Assert.InRange(chosen.transform.position.z - camera.position.z, 5f, 12f);
	}

	[Fact]
	public void RankingListsTheRacersNearestTheFinishFirst()
	{
		Load("GamePlay1");
		// Sorted from nearest the finish, these z values give 70 (racer 4), 60 (6), 50 (2), 40
		// (7), 30 (3), 20 (5), 10 (1) and 0 (8), which is the expected order.
		float[] z = { 10, 50, 30, 70, 20, 60, 40, 0 };
		for (int i = 0; i < 8; i++)
			Obj((i + 1).ToString()).transform.position = new Vector3(i, 0, z[i]);
		Engine.Run(1.1f);
		string ranking = string.Join(" ", Enumerable.Range(1, 8).Select(n => Label("Position " + n)));
		Assert.Equal("4 6 2 7 3 5 1 8", ranking);
	}

	// Racers "1" to "8" cross the line in that order, the rest late seconds after the first; the player's racer comes in at place.
	[Theory]
	[InlineData(0, 1, true, 100, "+10§", 0f)]
	[InlineData(0, 2, false, 90, "", 0f)]
	[InlineData(1, 1, true, 130, "+40§", 0f)]
	[InlineData(1, 2, false, 90, "-10§", 0f)]
	[InlineData(2, 2, true, 130, "+40§", 0f)]
	[InlineData(2, 2, true, 130, "+40§", 3f)]
	[InlineData(2, 3, false, 90, "-10§", 0f)]
	[InlineData(3, 3, true, 130, "+40§", 0f)]
	[InlineData(3, 4, false, 90, "-10§", 0f)]
	public void PayoutFollowsTheBetType(int betType, int place, bool won, int balance, string amount, float late)
	{
		// The stake is 10, the expected earning 40, and the balance 90 with the stake already
		// taken. A win gives 90 + 40 = 130 and "+40§"; a loss leaves 90 and "-10§". Type 0 pays
		// 100 and "+10§" for first place, and shows nothing on a loss. By the rows, types 1, 2 and
		// 3 win down to places 1, 2 and 3.
		PlayerPrefs.SetInt("BetType", betType);
		PlayerPrefs.SetInt("BetAmount", 10);
		PlayerPrefs.SetInt("ExpectedEarning", 40);
		PlayerPrefs.SetInt("TotalBalance", 90);
		PlayerPrefs.SetInt("SelectedDog", place - 1);
		Load("GamePlay1");
		for (int i = 0; i < 8; i++)
		{
			// Each racer is put on the line one frame after the one before, so they cross in order
			// 1 to 8. The first waits late seconds before the rest follow.
			Obj((i + 1).ToString()).transform.position = new Vector3(i, 0, 100);
			Engine.Frame();
			if (i == 0)
				Engine.Run(late);
		}
		Engine.Run(3.2f);
		Assert.Equal(won, Obj("Level completed").activeSelf);
		Assert.Equal(!won, Obj("Level failed").activeSelf);
		Assert.Equal(balance, PlayerPrefs.GetInt("TotalBalance"));
		Assert.Equal(balance.ToString(), Obj(won ? "Level completed" : "Level failed").transform.FindChild("Balance").GetComponent<Text>().text);
		Text winLoss = Obj("Win or loss").GetComponent<Text>();
		Assert.Equal(amount, winLoss.text);
		Assert.Equal(won ? Color.green : Color.red, winLoss.color);
	}

	[Fact]
	public void WholeRaceSlowsDownNearTheLineAndEndsOnOnePanel()
	{
		// This is a stake of 10 on Win: 100 - 10 = 90 is left, and a win adds 40, four times the
		// stake, so the balance ends at 130 or 90.
		Load("UIBetSelection");
		Press("Increment");
		Press("WinClick");
		Engine.Run(0.5f);
		Press("NextClick");
		Engine.Frame();
		// Frames run until the time scale leaves 1, capped at 5000, so a race that never slows
		// fails the assert instead of hanging.
		for (int n = 0; n < 5000 && Time.timeScale == 1f; n++)
			Engine.Frame();
		Assert.Equal(0.4f, Time.timeScale);
		Assert.True(Obj("Finish Camera").activeSelf);
		Assert.False(Obj("Main Camera").activeSelf);
		for (int n = 0; n < 5000 && Time.timeScale != 0f; n++)
			Engine.Frame();
		bool won = Obj("Level completed").activeSelf;
		Assert.NotEqual(won, Obj("Level failed").activeSelf);
		Assert.Equal(won ? 130 : 90, PlayerPrefs.GetInt("TotalBalance"));
	}

	[Fact]
	public void ResultPanelUnlocksTheNextLevelAndLeadsOn()
	{
		// The result flags are set directly instead of racing. One frame is enough for the panel
		// to show, time to stop and an ad to be logged.
		PlayerPrefs.SetInt("levelNumber", 1);
		Load("GamePlay1");
		GamePlayValues.islevelCompleted = true;
		Engine.Frame();
		Assert.True(Obj("Level completed").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("Ad: AdMob interstitial", log.ToString());
		Assert.Equal(2, PlayerPrefs.GetInt("unlockedLevels"));
		Press("OnMenuClick");
		Assert.Contains("Ad: Chartboost", log.ToString());
		Assert.Equal("UIMainMenu", Application.loadedLevelName);
		Load("GamePlay1");
		GamePlayValues.isLevelFailed = true;
		Engine.Frame();
		Assert.True(Obj("Level failed").activeSelf);
		Press("OnRestartClick");
		Assert.Equal("UIDogSelection", Application.loadedLevelName);
		Load("GamePlay1");
		GamePlayValues.islevelCompleted = true;
		Engine.Frame();
		Press("OnNextClick");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("UIDogSelection", Application.loadedLevelName);
		// After a second completion and Next, the count is expected to reach 3, and the reloaded
		// level selection then hides level 2's lock.
		Assert.Equal(3, PlayerPrefs.GetInt("unlockedLevels"));
		Load("UILevelSelection");
		Assert.False(Obj("2").transform.FindChild("Lock").gameObject.activeSelf);
	}

	[Fact]
	public void PauseStopsTheRaceAndItsPanelSetsControlsAndMusic()
	{
		Load("GamePlay1");
		// At 2.5 seconds the racers have started; while paused, a further second of game time must
		// not move racer 1.
		Engine.Run(2.5f);
		Press("OnPauseClick");
		Assert.True(Obj("Paused").activeSelf);
		Assert.False(Obj("Game play").activeSelf);
		Vector3 before = Obj("1").transform.position;
		Engine.Run(1f);
		Assert.Equal(before, Obj("1").transform.position);
		Press("OnButtonControlClick");
		Assert.False(Obj("Buttons").GetComponent<Button>().interactable);
		Press("OnAccelerometerControlClick");
		Assert.True(Obj("Buttons").GetComponent<Button>().interactable);
		Assert.False(Obj("Accelerometer").GetComponent<Button>().interactable);
		Assert.True(GamePlayValues.isAccelerometerControl);
		Press("OnSteeringControlClick");
		Assert.False(Obj("Steering").GetComponent<Button>().interactable);
		Assert.True(GamePlayValues.isSteeringControl);
		Press("OnMusicOnClick");
		Assert.Same(Get<UINController>().musicImages[1], Obj("On").GetComponent<Image>().overrideSprite);
		Press("OnMoreGamesClick");
		Assert.Contains("Opening market://search", log.ToString());
		Press("OnResumeClick");
		Assert.True(Obj("Game play").activeSelf);
		Engine.Run(0.5f);
		Assert.True(Obj("1").transform.position.z > before.z);
	}

	// Tapping every so many frames for three seconds of the race; 0 is no tapping.
	[Theory]
	[InlineData(1, "Excellent")]
	[InlineData(8, "Good")]
	[InlineData(0, "Missed")]
	public void TappingDrivesTheChosenRacerAndItsComment(int every, string comment)
	{
		Load("GamePlay1");
		// 2.1 seconds puts the race past its two-second start. Each loop step runs exactly one
		// frame, whether it taps or not.
		Engine.Run(2.1f);
		for (int n = 1; n <= 150; n++)
			if (every > 0 && n % every == 0)
				Press("Tapping");
			else
				Engine.Frame();
		float speed = Obj("1").GetComponent<hoMove>().speed;
		// Without taps, the racer is expected to end between 8 and 8.2, below the 10 it starts
		// with.
		if (every == 0)
			Assert.InRange(speed, 8f, 8.2f);
		else
			Assert.True(speed > 10f);
		Assert.Equal(comment, Label("Comment"));
		// Tapping every frame (150 taps) is expected to show green and Excellent, tapping every
		// eighth frame (18 taps) yellow and Good, and no tapping red and Missed.
		Assert.Equal(every == 1 ? Color.green : every == 8 ? Color.yellow : Color.red, Obj("Power bar").GetComponent<Image>().color);
	}
}
