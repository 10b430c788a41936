/*
 * Checks the main menu scene, index 0: its loading cover lifts after four seconds, and its buttons
 * toggle the sound, open the levels menu, share a link, open a page, show the about page, quit and
 * close the remove-ads dialog. Menu finds the scene's menu script.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
	static MainMenuNew Menu()
	{
		return GameObject.Find("MainMenu").GetComponent<MainMenuNew>();
	}

	[Fact]
	public void LoadingCoverLiftsAfterFourSecondsAndAsksForABanner()
	{
		// 3.9 s is 125 frames; 0.1 s more makes 128 frames, four seconds exactly.
		Start(0, "wait 3.9");
		Assert.Equal(new[] { "removeads SetActive False", "loadingbg SetActive True", "MainMenu AudioSource Play" }, Said());
		Assert.False(Drew("MainMenu/Start-off"));
		Do("wait 0.1");
		Assert.Equal(new[] { "loadingbg SetActive False", "removeads SetActive True", "alladsCallings BroadcastMessage banneradds" }, Said());
		Assert.True(Drew("MainMenu/Start-off"));
	}

	[Fact]
	public void SoundButtonSwitchesMusicAndTheLevelMenuFollows()
	{
		Start(0, "wait 4", "click 750 30");
		Assert.False(MainMenuNew.IsSound);
		Assert.False(Menu().audio.isPlaying);
		Do("wait 0.1");
		Assert.True(Drew("MainMenu/Sound-off"));
		Do("click 600 140");
		Assert.Contains("LevelsMenu AudioSource Stop", Said());
		// The sound setting is static and outlives a restart, so the same click switches it back
		// on.
		Start(0, "wait 4", "click 750 30");
		Assert.True(MainMenuNew.IsSound);
		Assert.True(Menu().audio.isPlaying);
	}

	[Fact]
	public void PlayOpensTheLevelMenu()
	{
		Start(0, "wait 4", "click 600 140");
		Assert.Equal(11, Application.loadedLevel);
	}

	[Fact]
	public void RateSharesTheStoreLink()
	{
		Start(0, "wait 4");
		Said();
		Do("click 600 230");
		Assert.StartsWith("SocialNetworks.ShareURL ", Said().Single());
	}

	[Fact]
	public void MoreGamesOpensTheStorePage()
	{
		Start(0, "wait 4");
		Said();
		Do("click 600 300");
		Assert.StartsWith("Application.OpenURL ", Said().Single());
	}

	[Fact]
	public void AboutShowsItsPageAndBackReturns()
	{
		Start(0, "wait 4", "click 200 370", "wait 0.1");
		Assert.True(Drew("aboutus"));
		Assert.False(Drew("MainMenu/Start-off"));
		Do("click 50 455", "wait 0.1");
		Assert.True(Drew("MainMenu/Start-off"));
	}

	[Fact]
	public void ExitButtonQuits()
	{
		Start(0, "wait 4", "click 750 430");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void EscapeOpensAndClosesTheExitOverlay()
	{
		Start(0, "wait 4", "key Escape");
		Assert.True(Drew("MainMenu/Quit"));
		Assert.False(Drew("MainMenu/Start-off"));
		Do("key Escape");
		Assert.False(Drew("MainMenu/Quit"));
		// Escape opens the overlay again, and its button at 150,370 quits.
		Do("key Escape", "click 150 370");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void RemoveAdsDialogDrawsOverTheMenuAndBothCloseButtonsCloseIt()
	{
		// The dialog's two close buttons, each tried on a fresh start.
		foreach (string close in new[] { "click 600 330", "click 680 90" })
		{
			Start(0, "wait 4");
			// The dialog is opened by setting its flag directly.
			Menu().removeadsSet = true;
			Do("wait 0.1");
			Assert.True(Drew("adsDialogue"));
			Assert.False(Drew("MainMenu/Start-off"));
			Do(close, "wait 0.1");
			Assert.False(Menu().removeadsSet);
			Assert.True(Drew("MainMenu/Start-off"));
		}
	}
}
