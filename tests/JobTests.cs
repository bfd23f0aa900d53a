using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	static void Start(string level)
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Application.LoadLevel(level);
		Engine.Frame();
	}

	[Fact]
	public void SplashGoesToTheMainMenuAfterTwoSeconds()
	{
		Engine.levels["UISplashScreen"] = () => new GameObject("Splash").AddComponent<UISplashScreen>();
		Engine.levels["UIMainMenu"] = () => { };
		Start("UISplashScreen");
		Engine.Run(1.9f);
		Assert.Equal("UISplashScreen", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("UIMainMenu", Application.loadedLevelName);
	}
}
