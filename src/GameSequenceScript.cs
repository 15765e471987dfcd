/*
 * Loads the level after the current one, wrapping to level 0 after the last. While the component
 * is enabled, Update does this once asynchronously and then disables it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GameSequenceScript : MonoBehaviour
{
	public virtual void Update()
	{
		LoadNextGame( true );
		enabled = false;
	}
	public virtual void LoadNextGame( bool useasync )
	{
		// For example, with 5 levels, level 4 gives 0.
		var next = Application.loadedLevel + 1 < Application.levelCount ? Application.loadedLevel + 1 : 0;
		if (useasync)
			Application.LoadLevelAsync( next );
		else
			Application.LoadLevel( next );
	}
	public virtual void Main()
	{
	}
}
