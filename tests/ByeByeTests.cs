using UnityEngine;
using Xunit;

public partial class Play
{
	[Fact]
	public void ByeByeTappedTubbiesHideThenBooAndTheClosingMovie()
	{
		var log = Run("ByeBye", "wait 11;tap TinkyWinky;wait 2;tap Dipsy;wait 2;tap LaaLaa;wait 2;tap Po;wait 14");
		Assert.Matches(@"anim Trumpet Rise\n.*sound clipTrumpetRising(\n.*)*sound clipTrumpetByeBye(\n.*)*anim Po Waving\n.*state TubbyWaving(\n.*)*anim TinkyWinky NoticeMe(\n.*)*state MainView\n.*sound clipByeByeTinkyWinky\n", log);
		Assert.Matches(@"sound clipByeBye\n.*anim TinkyWinky Waving\n.*anim Dipsy NoticeMe(\n.*)*anim TinkyWinky Turn(\n.*)*sound clipByeByeDipsy2(\n.*)*anim TinkyWinky Hide(\n.*)*sound clipByeByeLaaLaa3(\n.*)*sound clipByeByePo\n", log);
		Assert.Matches(@"state AllTubbiesHidden(\n.*)*anim Po JumpUp(\n.*)*sound clipEhOh_0\d(\n.*)*sound clipByeByeNo(\n.*)*sound clipNoooo\n.*anim Po Turn\n(.*\n)*.*anim Po Hide(\n.*)*draw fadeOutTexture(\n.*)*movie byebye.mp4(\n.*)*level MainMenu", log);
	}

	[Fact]
	public void ByeByeAnotherTubbySaysNoThenNaughtyNoAndStays()
	{
		var log = Run("ByeBye", "wait 11;tap Dipsy;tap 240 5;wait 1.5;tap Dipsy;wait 3");
		Assert.Matches(@"sound clipNo\n.*anim Dipsy No(\n.*)*sound clipNaughtyNo\n", log);
		Assert.DoesNotContain("anim Dipsy Waving", log.Substring(log.IndexOf("MainView")));
		Assert.DoesNotContain("clipByeBye\n", log);
	}

	[Fact]
	public void ByeByeSkipIntroCallsAtOnceAndTheCalledTubbyHidesByItself()
	{
		var log = Run("ByeBye", "wait 12", () => GameObject.Find("ByeByeManager").GetComponent<ByeByeSceneManager>().skipintro = true);
		Assert.Matches(@"0\.00 anim TinkyWinky NoticeMe(\n.*)*0\.00 state MainView(\n.*)*1\.50 sound clipByeByeTinkyWinky(\n.*)*\n9\.97 sound clipByeBye\n.*anim TinkyWinky Waving", log);
		Assert.DoesNotContain("Trumpet", log);
	}
}
