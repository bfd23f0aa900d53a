// The game's levels as the editor would have built them: the objects that the scripts sit on, with
// every public field that they read set. No art, no sound, no scene files.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder makes the objects and components of one level and fills in the public fields its
/// scripts read, much as a saved scene would. Host and the tests both call Register before they
/// load any level by name.
/// </summary>
public static class Levels
{
	// Set when a level is built; the host then runs its first frame, before the player sees it.
	public static bool loaded;

	public static void Register()
	{
		Add("UISplashScreen", () => Make("Splash").AddComponent<UISplashScreen>());
		Add("UIMainMenu", MainMenu);
		Add("UICamelTypeSelection", () => Make("Racer types").AddComponent<UICamelTypeSelection>());
		Add("UIDogSelection", DogSelection);
		Add("UILevelSelection", LevelSelection);
		Add("UIBetSelection", BetSelection);
		Add("GamePlay1", GamePlay);
		Add("GamePlay2", GamePlay);
	}

	/// <summary>
	/// Wraps each builder so that loading a level prints a "== name ==" banner, raises loaded and
	/// only then builds. The main-menu test counts these banners to tell how many times the menu
	/// was built.
	/// </summary>
	static void Add(string name, Action build)
	{
		Engine.levels[name] = () => {
			Console.WriteLine("== " + name + " ==");
			loaded = true;
			build();
		};
	}

	/// <summary>
	/// Objects with no parent are roots, which is where Host's show command starts its walk. An
	/// object made inactive is skipped by that walk, along with all its children.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static Text Label(string name, GameObject parent, bool active = true)
	{
		GameObject o = Make(name, parent, active);
		o.AddComponent<RectTransform>();
		return o.AddComponent<Text>();
	}

	static void MainMenu()
	{
		UIMainMenu menu = Make("Main menu").AddComponent<UIMainMenu>();
		menu.gamePanel = Make("Game panel", menu.gameObject);
		// The exit panel starts hidden; the test expects Escape to show it and hide the game
		// panel.
		menu.exitPanel = Make("Exit panel", menu.gameObject, false);
	}

	static void DogSelection()
	{
		DogSelectionController selection = Make("Racer selection").AddComponent<DogSelectionController>();
		selection.camera = Make("Main Camera");
		selection.Camel1 = Make("Camel1", null, false);
		selection.Camel2 = Make("Camel2", null, false);
	}

	static void LevelSelection()
	{
		UILevelSelection selection = Make("Level selection").AddComponent<UILevelSelection>();
		selection.totalLevels = 2;
		selection.levelsSelection = Make("Levels", selection.gameObject);
		for (int level = 1; level <= 2; level++)
		{
			// Each level button has a Lock child, shown, and a Selected child, hidden. The tests
			// check these to see which level is locked or chosen.
			GameObject button = Make(level.ToString(), selection.levelsSelection);
			Make("Lock", button);
			Make("Selected", button, false);
		}
		selection.loadingScreen = Make("Loading", selection.gameObject, false);
	}

	static void BetSelection()
	{
		GameObject bet = Make("Bet");
		bet.AddComponent<BetController>();
		UIBetController ui = bet.AddComponent<UIBetController>();
		ui.show = Make("Show", bet).AddComponent<RectTransform>();
		ui.place = Make("Place", bet).AddComponent<RectTransform>();
		ui.win = Make("Win", bet).AddComponent<RectTransform>();
		ui.increment = Make("Increment", bet).AddComponent<RectTransform>();
		ui.decrement = Make("Decrement", bet).AddComponent<RectTransform>();
		ui.amountText = Label("Stake", bet);
		ui.expectedText = Label("Expected earning", bet);
		ui.totalText = Label("Balance", bet);
	}

	// A straight track along +z, the lanes side by side along x, the finish at z = 100.
	static void GamePlay()
	{
		SelectedDog selected = Make("Race").AddComponent<SelectedDog>();
		GameObject ui = Make("UI");
		GameObject gamePlay = Make("Game play", ui);
		GameObject dogs = Make("Dogs");
		// The ranking scripts sit on the Dogs parent and each get eight slots, one for each racer
		// that Racers puts under it. dogNumber starts as eight empty strings, not nulls.
		PositionHandling ranking = dogs.AddComponent<PositionHandling>();
		ranking.distanceOfDog = new float[8];
		ranking.dogNumber = new string[] { "", "", "", "", "", "", "", "" };
		UIPositionHandling rankingTexts = dogs.AddComponent<UIPositionHandling>();
		rankingTexts.texts = new Text[8];
		for (int i = 0; i < 8; i++)
			rankingTexts.texts[i] = Label("Position " + (i + 1), gamePlay);
		GameObject bar = Make("Power bar", gamePlay);
		bar.AddComponent<RectTransform>();
		bar.AddComponent<Image>();
		Text comment = Label("Comment", gamePlay);

		GameObject finish = Make("CompletionPoint");
		// x = 3.5 is halfway across lanes 0 to 7, so the finish sits in the middle of the track.
		finish.transform.position = new Vector3(3.5f, 0, 100);
		// Three sets of eight racers are built: one under Dogs, and one under each of the Camel1
		// and Camel2 parents, which start inactive. The Dogs set is made first, so its racers are
		// the first objects named "1" to "8".
		selected.Dogs = Racers(dogs, finish, bar, comment);
		selected.Camel1 = Make("Camel1", null, false);
		selected.Camels1 = Racers(selected.Camel1, finish, bar, comment);
		selected.Camel2 = Make("Camel2", null, false);
		selected.Camels2 = Racers(selected.Camel2, finish, bar, comment);

		GameObject mainCamera = Make("Main Camera");
		SmoothFollowCSharp follow = mainCamera.AddComponent<SmoothFollowCSharp>();
		follow.Camel1 = selected.Camel1;
		follow.Camel2 = selected.Camel2;
		selected.camera = follow;
		// The finish camera starts inactive and is given only the Dogs set's racers. The
		// whole-race test expects it to take over from the main camera before the result.
		CameraPosition finishCamera = Make("Finish Camera", null, false).AddComponent<CameraPosition>();
		finishCamera.cams = Array.ConvertAll(selected.Dogs, dog => dog.transform);
		Make("Gate").AddComponent<GateOpener>();

		UINController controller = ui.AddComponent<UINController>();
		controller.gamePlay = gamePlay;
		controller.gamePaused = Make("Paused", ui, false);
		foreach (string name in new[] { "Buttons", "Steering", "Accelerometer", "On" })
		{
			GameObject button = Make(name, controller.gamePaused);
			button.AddComponent<Image>();
			button.AddComponent<Button>();
		}
		controller.levelCompleted = Make("Level completed", ui, false);
		controller.levelFailed = Make("Level failed", ui, false);
		controller.scoreText = Label("Score", gamePlay);
		controller.pausedScoreText = Label("Balance", controller.gamePaused);
		controller.completedScoreText = Label("Score", controller.levelCompleted);
		controller.failedScoreText = Label("Score", controller.levelFailed);
		controller.musicImages = new Sprite[] { new Sprite(), new Sprite() };

		// Several labels share the names Score and Balance, so the tests reach these through their
		// panel with FindChild rather than by name alone.
		Text completeText = Label("Balance", controller.levelCompleted);
		Text failText = Label("Balance", controller.levelFailed);
		Text amount = Label("Win or loss", ui, false);
		amount.gameObject.AddComponent<scaleup>();
		GameObject near = Make("NearCompletionPoint");
		near.transform.position = new Vector3(3.5f, 0, 85);
		foreach (GameObject point in new[] { near, finish })
		{
			BoxCollider line = point.AddComponent<BoxCollider>();
			line.isTrigger = true;
			// Each trigger box is centred on its point. Being 20 wide, it spans x = -6.5 to 13.5
			// and covers every lane from 0 to 7; it is 10 high and 1 deep along the track.
			line.size = new Vector3(20, 10, 1);
			CompletionFailureHandling handling = point.AddComponent<CompletionFailureHandling>();
			handling.mainCamera = mainCamera;
			handling.camera = finishCamera.gameObject;
			handling.Dogs = new GameObject[8];
			handling.completePanelText = completeText;
			handling.failPanelText = failText;
			handling.WinlossAmount = amount;
		}
	}

	// Eight racers, "1" to "8", one a lane; each has a body tagged "Dog" that the finish lines see.
	static GameObject[] Racers(GameObject parent, GameObject finish, GameObject bar, Text comment)
	{
		GameObject[] racers = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			GameObject racer = racers[i] = Make((i + 1).ToString(), parent);
			// Racer i starts at x = i, z = 0. With no rotation set, hoMove's forward is +z, so at
			// its starting speed of 10 it would need 10 seconds of game time to reach z = 100.
			racer.transform.position = new Vector3(i, 0, 0);
			racer.AddComponent<Animation>();
			AudioSource sound = racer.AddComponent<AudioSource>();
			racer.AddComponent<hoMove>().speed = 10;
			racer.AddComponent<SpeedController>();
			TapSpeedControll tap = racer.AddComponent<TapSpeedControll>();
			tap.enabled = false;
			tap.bar = bar.GetComponent<RectTransform>();
			tap.CommentText = comment;
			racer.AddComponent<AnimationStart>().clip = sound;
			racer.AddComponent<RemainingDistance>().endPoint = finish.transform;
			racer.AddComponent<SoundHandler>();
			GameObject body = Make("Body", racer);
			body.tag = "Dog";
			body.AddComponent<BoxCollider>();
		}
		return racers;
	}
}
