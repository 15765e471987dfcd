using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public partial class Play
{
	[Fact]
	public void SegueTappedTubbyWavesThenAllMeetAndHillsLoads()
	{
		var log = Run( "Segue", "wait 3;tap 240 5;wait 1;tap Po;wait 4;look;wait 30" );
		Assert.Matches( @"4\.\d\d sound clipEhOh_(Po|01|02)\n4\.\d\d anim Po Waving\n4\.\d\d state LookingAtTubby\n", log );
		Assert.Single( Regex.Matches( log, "state LookingAtTubby" ) );
		Assert.Matches( @"8\.\d\d look MainView", log );
		Assert.Matches( @"anim \w+ Turn", log );
		Assert.Matches( @"state MovingToMeetingPoint(\n.*)*state InMeetingPoint(\n.*)*draw fadeOutTexture(\n.*)*level Hills", log );
	}

	[Fact]
	public void SegueDoubleTapInATopCornerGoesToTheMenuAndASingleTapDoesNot()
	{
		var log = Run( "Segue", "tap 470 310;wait 1;tap 10 310;tap 10 310;wait 2" );
		Assert.Matches( @"1\.0\d state ReturnToMainMenu", log );
		Assert.Contains( "level MainMenu", log );
	}

	[Fact]
	public void SegueWithoutStartingWaypointsStillRuns()
	{
		var log = Run( "Segue", "wait 35", () => GameObject.Find( "SegueManager" ).GetComponent<SegueManager>().views[0].starting_wps = new GameObject[0] );
		Assert.DoesNotContain( "Walking", log );
		Assert.Contains( "level Hills", log );
	}
}
