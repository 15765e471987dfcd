using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Plays levels through the example, as a person types its commands, and reads what it prints.</summary>
public class Play
{
	static string Run(string level, string input, Action edit = null)
	{
		var log = new StringWriter();
		Console.SetOut(log);
		Program.Run(level, new StringReader(input.Replace(';', '\n')), edit);
		return log.ToString();
	}

	static T Manager<T>() => GameObject.Find(typeof(T).Name.Replace("Scene", "")).GetComponent<T>();

	static void InOrder(string expected, string log)
	{
		var at = 0;
		foreach (var part in expected.Split('~'))
		{
			var found = new Regex(part).Match(log, at);
			Assert.True(found.Success, $"{part} not after {at} in\n{log}");
			at = found.Index + found.Length;
		}
	}

	[Theory]
	[InlineData("Segue", "wait 2", @"0\.00 draw fadeOutTexture\n~0\.9\d draw \n")]
	[InlineData("Segue", "gizmos A3", @"RGBA\(1.0, 0.0, 0.0, 1.0\) \(-1.3, 0.0, 0.0\) \(1.3~RGBA\(0.0, 1.0, 0.0, 1.0\) \(4.0, 0.0, 0.0\) \(1.3~RGBA\(0.0, 0.0, 1.0, 1.0\) \(4.0, 0.0, 0.0\) \(-1.3, 0.0, 3.0\)", @"RGBA\(1.0, 0.0, 0.0, 1.0\) \(4.0, 0.0, 0.0\) \(")]
	[InlineData("Segue", "wait 3;tap 240 5;turn right;wait 1;tap Po;wait 4;look;wait 30", @"4\.\d\d sound clipEhOh_\w+\n.*anim Po Waving\n.*state LookingAtTubby~8\.\d\d look MainView LandscapeRight~ Turn~state InMeetingPoint~draw fadeOutTexture~level Hills", @"\n3\.\d\d state")]
	[InlineData("Segue", "tap 470 310;wait 1;tap 10 310;tap 10 310;wait 2", @"\n1\.0\d state ReturnToMainMenu~level MainMenu")]
	[InlineData("Hello", "wait 10;tap Dipsy;wait 8;tap Dipsy;tap Dipsy;wait 1;tap 240 5;tap Po;tap Po;tap Po;tap Po;tap Po;tap Po;wait 3", @"movie intro.mp4~state StartUp~tubbyOverTheHills~state JumpingOut\n.*tubbycountClip1\n.*TinkyWinky JumpOut~tubbycountReplyClip1~Po JumpOut~tubbycountReplyClip4~tubbyEndIntro~18\.\d\d anim Dipsy Touched\n.*clipSayName~Po Touched~state FadingToExit~txtLoadingScreenBG~level Segue", @"(Dipsy Touched[\s\S]*){2}|(clipSayName[\s\S]*){3}")]
	[InlineData("Hello", "tap 470 310;tap 470 310;wait 1", @"0\.0\d state LoadingLevelAfterMovie\n.*level Segue")]
	[InlineData("Hello", "wait 5;tap 10 310;tap 10 310;wait 2", @"5\.0\d state ReturnToMainMenu~level MainMenu")]
	[InlineData("ByeBye", "wait 11;tap TinkyWinky;wait 2;tap Dipsy;wait 2;tap LaaLaa;wait 2;tap Po;wait 14", @"Trumpet Rise\n.*clipTrumpetRising~clipTrumpetByeBye~Po Waving~TinkyWinky NoticeMe~clipByeByeTinkyWinky\n~clipByeBye\n.*TinkyWinky Waving~TinkyWinky Turn~clipByeByeDipsy2~TinkyWinky Hide~clipByeByeLaaLaa3~clipByeByePo\n~Po JumpUp~clipByeByeNo~clipNoooo\n.*Po Turn~Po Hide~movie byebye.mp4~level MainMenu")]
	[InlineData("ByeBye", "wait 11;tap Dipsy;tap 240 5;wait 1.5;tap Dipsy;wait 3", @"clipNo\n.*Dipsy No~clipNaughtyNo\n", @"clipByeBye\n|MainView[\s\S]*Dipsy (Waving|Hide)")]
	[InlineData("Hills", "wait 14;tap TinkyWinky;wait 4;tap tbobj_bear(Clone);wait 5;tap tbobj_bag(Clone);wait 6;tap tbobj_bear(Clone);wait 160;tap 240 5;tap 240 5;tap 240 5;wait 4;tap 240 5;tap 240 5;tap 240 5;wait 15", @"clipEhOh_TinkyWinky~clipEhOh_Po~Po AgainOutro~clipVO_timetoexplore~clipVO_hello_tinkywinky~clipVO_whereisfavourite_tinkywinky~bear\(Clone\) Touched\n.*clipObj_bear1\n.*bear\(Clone\) True\n.*ObjectFocus\n.*TinkyWinky LookAtRight~TinkyWinky SpecialAnim1~clipFavourite~clipObj_bear2~clipVO_hug1~MeetingPoint~TubbyMeetFadeOut~timetoexplore~Dipsy Walking~state AgainView~bighug~state AgainView\n~bighug~AgainRunAway~txtLoadingScreenBG~level ByeBye")]
	public void PlaysFromTheLevelStart(string level, string input, string expected, string unexpected = "^$")
	{
		var log = Run(level, input);
		InOrder(expected, log);
		Assert.DoesNotMatch(unexpected, log);
	}

	[Theory]
	[InlineData(2, 3)]
	[InlineData(4, 0)]
	public void NextGameFollowsTheLevelListAndWrapsToTheMenu(int level, int next)
	{
		(Application.loadedLevel, Application.levelCount) = (level, 5);
		new GameSequenceScript().LoadNextGame(false);
		Assert.Equal(next, Engine.nextLevel);
	}

	[Theory]
	[InlineData(480, "txtLoadingScreenBG ")]
	[InlineData(960, "txtLoadingScreenBG_960")]
	[InlineData(1024, "txtLoadingScreenBG_1024")]
	public void LoadingScreenFitsTheScreenWidth(int width, string background) => Assert.Contains("draw fadeOutTexture " + background, Run("Segue", $"screen {width} 640;wait 1", () => Engine.objects.Find(o => o.name == "LoadingScreen").active = true));

	[Fact]
	public void SegueWithoutStartingWaypointsStillRuns() => Assert.Matches(@"^((?!Walking).)*level Hills", Run("Segue", "wait 35", () => Manager<SegueManager>().views[0].starting_wps = new GameObject[0]).Replace("\n", " "));

	[Fact]
	public void HelloWithEmptyWaypointsRunsAndEndsAfterQuietTime() => InOrder(@"\n1[01]\.\d\d state WaitingForTouches~\n3[01]\.\d\d state FadingToExit~level Segue", Run("Hello", "wait 40", () => (Manager<HelloSceneManager>().starting_wps, Manager<HelloSceneManager>().camera_wps) = (new GameObject[0], new GameObject[0])));

	[Fact]
	public void ByeByeSkipIntroCallsAtOnceAndTheCalledTubbyHidesByItself() => InOrder(@"^0\.00 level ByeBye\n0\.00 sound themeClip\n0\.00 anim TinkyWinky NoticeMe~0\.00 state MainView~1\.50 sound clipByeByeTinkyWinky~\n9\.97 sound clipByeBye\n.*anim TinkyWinky Waving", Run("ByeBye", "wait 12", () => Manager<ByeByeSceneManager>().skipintro = true));

	[Fact]
	public void HillsSkipIntroAndAHeldObjectStaysWithinItsLimits()
	{
		var log = Run("Hills", "wait 2;tap tbobj_ball(Clone);wait 3;drag tbobj_ball(Clone) 470 5", () => (Manager<HillsManager>().skip_intro, Manager<HillsManager>().curfollowing_tubby) = (true, 2));
		InOrder(@"^0\.00 level Hills\n0\.00 sound themeClip~0\.00 state MainView~(sound clipObj_ballbounce[\s\S]*){4}", log);
		Assert.Equal(new Vector3(-1, 0, 1).ToString(), GameObject.Find("tbobj_ball(Clone)").transform.position.ToString());
	}
}
