/*
 * Checks the levels menu scene, index 11: it unlocks and saves level one, draws locked buttons and
 * three stars under each open level from its saved score, and loads a chosen open level through an
 * ad request, a cover texture and a one-second async load. LitStars and RectOf read the lines that
 * GUI.drawn records.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelsMenuTests : Play
{
	/// <summary>
	/// The lit stars drawn under a level's button.
	/// </summary>
	static int LitStars(int level)
	{
		// The three lines after a level's button are its stars.
		int at = GUI.drawn.FindIndex(d => d.EndsWith(" LevelsMenu/level" + level));
		return GUI.drawn.Skip(at + 1).Take(3).Count(d => d.EndsWith(" on-stars"));
	}

	/// <summary>
	/// The x, y, width and height of a drawn line's rectangle.
	/// </summary>
	static float[] RectOf(string drawn)
	{
		int open = drawn.IndexOf('(');
		// Rect.ToString writes "(x,y,w,h)" in invariant culture, so the commas only separate the
		// numbers.
		string rect = drawn.Substring(open + 1, drawn.IndexOf(')') - open - 1);
		return rect.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
	}

	[Fact]
	public void OpeningUnlocksLevelOneAndPlaysMusic()
	{
		Start(11);
		Assert.Equal(1, PlayerPrefs.GetInt("LockedLevel1"));
		Assert.Contains("LockedLevel1=1", System.IO.File.ReadAllLines(PlayerPrefs.path));
		Assert.Contains("LevelsMenu AudioSource Play", Said());
	}

	[Fact]
	public void LevelGridShowsLocksAndStarBandsFromSavedScores()
	{
		// Scores 50, 30, 10 and 9 give 3, 2, 1 and 0 lit stars; index 0 is unused.
		int[] scores = { 0, 50, 30, 10, 9 };
		for (int level = 1; level <= 4; level++)
		{
			PlayerPrefs.SetInt("LockedLevel" + level, 1);
			PlayerPrefs.SetInt("level" + level, scores[level]);
		}
		Start(11, "wait 0.1");
		Assert.Equal(new[] { 3, 2, 1, 0 }, new[] { 1, 2, 3, 4 }.Select(LitStars));
		// Four of the ten levels are open: 6 locked buttons and 4 × 3 = 12 stars.
		Assert.Equal(6, GUI.drawn.Count(d => d.EndsWith(" LevelsMenu/locked")));
		Assert.Equal(12, GUI.drawn.Count(d => d.EndsWith("-stars")));
		// Each star lies within the level button drawn before it, clear of the other rows.
		for (int at = 0; at < GUI.drawn.Count; at++)
			if (GUI.drawn[at].EndsWith("-stars"))
			{
				float[] star = RectOf(GUI.drawn[at]);
				float[] button = RectOf(GUI.drawn[GUI.drawn.FindLastIndex(at, d => d.StartsWith("button"))]);
				Assert.True(star[0] >= button[0] && star[1] >= button[1] && star[0] + star[2] <= button[0] + button[2]
					&& star[1] + star[3] <= button[1] + button[3], GUI.drawn[at]);
			}
	}

	[Fact]
	public void UnlockedLevelAsksForAnAdCoversTheScreenAndLoadsThreeSecondsLater()
	{
		Start(11, "click 200 110");
		Assert.Contains("alladsCallings BroadcastMessage Menuadcall", Said());
		Assert.True(Drew("loadingtex"));
		// 2.9 s is 93 frames, short of 3 s; 0.2 s more makes 99 frames.
		Do("wait 2.9");
		Assert.DoesNotContain("Application.LoadLevelAsync 1", Said());
		Do("wait 0.2");
		Assert.Contains("Application.LoadLevelAsync 1", Said());
		Do("wait 1");
		Assert.Contains("Material ProgressBar SetFloat _Progress 0.5", Said());
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LockedLevelStartsNothing()
	{
		Start(11);
		Said();
		// 500,110 lies on a locked level's button.
		Do("click 500 110", "wait 4.5");
		Assert.Empty(Said());
		Assert.False(Drew("loadingtex"));
		Assert.Equal(11, Application.loadedLevel);
	}

	[Fact]
	public void BackOpensTheMainMenu()
	{
		Start(11, "click 100 30", "wait 1");
		Assert.Equal(0, Application.loadedLevel);
	}
}
