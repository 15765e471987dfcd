using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Plays levels through the example, as a person types its commands, and reads the log.</summary>
public partial class Play
{
	static string Run( string level, string input, Action edit = null )
	{
		var log = new StringWriter();
		Console.SetOut( log );
		Program.Run( level, new StringReader( input.Replace( ';', '\n' ) ), edit );
		return log.ToString();
	}

	[Fact]
	public void LevelOpensFromBlackAndFadesIn()
	{
		var log = Run( "Segue", "wait 2" );
		Assert.Contains( "0.00 draw fadeOutTexture", log );
		Assert.Matches( @"0\.9\d draw \n", log );
	}

	[Fact]
	public void WaypointToolConnectsTheChain()
	{
		var log = Run( "Segue", "gizmos A3" );
		Assert.Contains( "gizmo line RGBA(1.0, 0.0, 0.0, 1.0) (-1.3, 0.0, 0.0) (1.3, 0.0, 0.0)", log );
		Assert.Contains( "gizmo line RGBA(0.0, 1.0, 0.0, 1.0) (4.0, 0.0, 0.0) (1.3, 0.0, 0.0)", log );
		Assert.Contains( "gizmo line RGBA(0.0, 0.0, 1.0, 1.0) (4.0, 0.0, 0.0) (-1.3, 0.0, 3.0)", log );
		Assert.DoesNotContain( "line RGBA(1.0, 0.0, 0.0, 1.0) (4.0, 0.0, 0.0)", log );
	}

	[Theory]
	[InlineData( 2, 3 )]
	[InlineData( 4, 0 )]
	public void NextGameFollowsTheLevelListAndWrapsToTheMenu( int level, int next )
	{
		Engine.Reset();
		Application.loadedLevel = level;
		Application.levelCount = 5;
		new GameSequenceScript().LoadNextGame( false );
		Assert.Equal( next, Engine.nextLevel );
	}

	[Theory]
	[InlineData( 480, "txtLoadingScreenBG txtWindmill" )]
	[InlineData( 960, "txtLoadingScreenBG_960 txtWindmill" )]
	[InlineData( 1024, "txtLoadingScreenBG_1024 txtWindmill" )]
	public void LoadingScreenFitsTheScreenWidth( int width, string drawn )
	{
		var log = Run( "Segue", $"screen {width} 640;wait 1", () => Engine.objects.Find( o => o.name == "LoadingScreen" ).active = true );
		Assert.Contains( "0.00 draw fadeOutTexture " + drawn + "\n", log );
		Assert.Contains( "level Hills", log );
	}
}
