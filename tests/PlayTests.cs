/*
 * Runs the example program on a level with a script of commands and checks the lines Engine.Log
 * printed. Commands in a test are joined by ';', which Run turns into line breaks before handing
 * them to Program.Run. The optional edit hook changes a manager or object after the level is built
 * and before its first frame. InOrder then matches '~'-separated regular expressions left to
 * right, each search starting where the last match ended, and an unexpected pattern must not match
 * anywhere in the log.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Play
{
	static string Run(string level, string input, Action edit = null)
	{
		var log = new StringWriter();
		// Engine.Log writes to Console, so redirecting it captures the whole log of the run.
		Console.SetOut(log);
		Program.Run(level, new StringReader(input.Replace(';', '\n')), edit);
		return log.ToString();
	}

	/// <summary>
	/// Strips Scene from the type name to get the host name that Program gives: HelloSceneManager
	/// is found as HelloManager, and SegueManager as itself. It works in edit hooks and after Run,
	/// while the level's objects are still in the scene.
	/// </summary>
	static T Manager<T>() => GameObject.Find(typeof(T).Name.Replace("Scene", "")).GetComponent<T>();

	static void InOrder(string expected, string log)
	{
		var at = 0;
		foreach (var part in expected.Split('~'))
		{
			// Starting at the previous match's end means 'a~b' needs b after a, with anything
			// between them. Parts are regexes, so dots and brackets must be escaped to match
			// literally.
			var found = new Regex(part).Match(log, at);
			Assert.True(found.Success, $"{part} in\n{log}");
			at = found.Index + found.Length;
		}
	}

	/// <summary>
	/// Rows give the level, the commands, the expected pattern, and an optional pattern that must
	/// be absent. The default ^$ matches only an empty log or a lone newline, so it never fails a
	/// real run.
	/// </summary>
	[Theory]
	[InlineData("Segue", "wait 2", @"0\.00 draw fadeOutTexture\n~0\.9\d draw \n")]
	[InlineData("Segue", "gizmos A3", @"0, 0.0, 1.0\) \(-1.3, 0.0, 0.0\) \(1.3~1.0, 0.0, 1.0\) \(4.0, 0.0, 0.0\) \(1.3~1.0, 1.0\) \(4.0, 0.0, 0.0\) \(-1.3, 0.0, 3", @"line RGBA\(1.0, 0.0, 0.0, 1.0\) \(4")]
	[InlineData("Segue", "wait 3;tap 240 5;turn right;wait 1;tap Po;wait 4;look;wait 30", @"4\.\d\d sound clipEhOh_\w+\n.*Po Waving\n.*LookingAtTubby~8\.\d\d look MainView LandscapeRight~ Turn~InMeetingPoint~fadeOutTexture~level Hills", @"\n3\.\d\d state")]
	[InlineData("Segue", "tap 470 310;wait 1;tap 10 310;tap 10 310;wait 2", @"\n1\.0\d state ReturnToMainMenu~level MainMenu")]
	[InlineData("Hello", "wait 10;tap Dipsy;wait 8;tap Dipsy;tap Dipsy;wait 1;tap 240 5;tap Po;tap Po;tap Po;tap Po;tap Po;tap Po;wait 3", @"movie intro~StartUp~OverTheHills~JumpingOut\n.*countClip1\n.*TinkyWinky JumpOut~ReplyClip1~Po JumpOut~ReplyClip4~EndIntro~18\.\d\d anim Dipsy Touched\n.*SayName~Po Touched~FadingToExit~LoadingScreenBG txt~level Segue", @"(Dipsy Touched[\s\S]*){2}|(clipSayName[\s\S]*){3}")]
	[InlineData("Hello", "tap 470 310;tap 470 310;wait 1", @"0\.0\d state LoadingLevelAfterMovie\n.*level Segue")]
	[InlineData("Hello", "wait 5;tap 10 310;tap 10 310;wait 2", @"5\.0\d state ReturnToMainMenu~level MainMenu")]
	[InlineData("ByeBye", "wait 11;tap TinkyWinky;wait 2;tap Dipsy;wait 2;tap LaaLaa;wait 2;tap Po;wait 14", @"Trumpet Rise\n.*Rising~TrumpetByeBye~Po Waving~TinkyWinky NoticeMe~ByeTinkyWinky\n~ByeBye\n.*TinkyWinky Waving~Turn~Dipsy2~TinkyWinky Hide~LaaLaa3~ByePo\n~Po JumpUp~ByeByeNo~Noooo\n.*Po Turn~Po Hide~movie byebye~level MainMenu")]
	[InlineData("ByeBye", "wait 11;tap Dipsy;tap 240 5;wait 1.5;tap Dipsy;wait 3", @"clipNo\n.*Dipsy No~clipNaughtyNo\n", @"clipByeBye\n|MainView[\s\S]*Dipsy (Waving|Hide)")]
	[InlineData("Hills", "wait 14;tap TinkyWinky;wait 4;tap tbobj_bear(Clone);wait 5;tap tbobj_bag(Clone);wait 6;tap tbobj_bear(Clone);wait 160;tap 1 1;tap 1 1;tap 1 1;wait 4;tap 1 1;tap 1 1;tap 1 1;wait 15", @"EhOh_TinkyWinky~EhOh_Po~Po AgainOutro~timetoexplore~hello_tinkywinky~whereisfavourite_tinkywinky~bear\(Clone\) Touched\n.*bear1\n.*bear\(Clone\) True\n.*ObjectFocus\n.*LookAtRight~SpecialAnim1~Favourite~bear2~hug1~MeetingPoint~MeetFadeOut~timetoexplore~Dipsy Walking~AgainView~bighug~AgainView\n~bighug~AgainRunAway~LoadingScreenBG~level ByeBye")]
	public void PlaysFromTheLevelStart(string level, string input, string expected, string unexpected = "^$")
	{
		var log = Run(level, input);
		InOrder(expected, log);
		Assert.DoesNotMatch(unexpected, log);
	}

	[Theory]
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
		// After the drag toward the screen corner, the ball ends at (-1, 0, 1).
		Assert.Equal(new Vector3(-1, 0, 1).ToString(), GameObject.Find("tbobj_ball(Clone)").transform.position.ToString());
	}
}
