using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public partial class Play
{
	[Fact]
	public void HelloIntroThenTappedTubbiesSayTheirNamesThenSegueLoads()
	{
		var log = Run("Hello", "wait 10;tap Dipsy;wait 8;tap Dipsy;tap Dipsy;wait 1;tap 240 5;tap Po;tap Po;tap Po;tap Po;tap Po;tap Po;wait 3");
		Assert.Matches(@"state PlayMovie\n.*movie intro.mp4\n.*state MovieDelay(\n.*)*state PostMovie\n.*\n.*state StartUp\n.*sound themeClip\n.*sound tubbyOverTheHills(\n.*)*draw intrologo\n.*state Intro\n.*draw \n.*state JumpingOut\n.*sound tubbycountClip1\n.*anim TinkyWinky JumpOut(\n.*)*tubbycountReplyClip1(\n.*)*tubbycountClip4\n.*anim Po JumpOut(\n.*)*tubbyEndIntro\n.*state Idling\n.*state WaitingForTouches", log);
		Assert.Matches(@"18\.\d\d anim Dipsy Touched\n.*sound clipSayName\n", log);
		Assert.Single(Regex.Matches(log, "anim Dipsy Touched"));
		Assert.Equal(2, Regex.Matches(log, "clipSayName").Count);
		Assert.Matches(@"state FadingToExit(\n.*)*draw fadeOutTexture(\n.*)*state LoadingLevel\n.*draw fadeOutTexture txtLoadingScreenBG txtWindmill\n.*level Segue", log);
	}

	[Fact]
	public void HelloWithEmptyWaypointsRunsAndEndsAfterQuietTime()
	{
		var log = Run("Hello", "wait 40", () => (GameObject.Find("HelloManager").GetComponent<HelloSceneManager>().starting_wps, GameObject.Find("HelloManager").GetComponent<HelloSceneManager>().camera_wps) = (new GameObject[0], new GameObject[0]));
		Assert.Matches(@"\n1[01]\.\d\d state WaitingForTouches(\n.*)*\n3[01]\.\d\d state FadingToExit", log);
		Assert.Contains("level Segue", log);
	}

	[Fact]
	public void HelloDoubleTapInTheMovieLoadsTheNextGameAndLaterTheMenu()
	{
		Assert.Matches(@"0\.0\d state LoadingLevelAfterMovie\n.*level Segue", Run("Hello", "tap 470 310;tap 470 310;wait 1"));
		Assert.Matches(@"5\.0\d state ReturnToMainMenu(\n.*)*level MainMenu", Run("Hello", "wait 5;tap 10 310;tap 10 310;wait 2"));
	}
}
