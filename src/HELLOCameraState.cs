using System;
using UnityEngine;
/// <summary>
/// Serializable enum of camera states, from pre-movie through touches to level loading.
/// </summary>
[Serializable]
public enum HELLOCameraState
{
	PreMovie,
	PlayMovie,
	MovieDelay,
	PostMovie,
	StartUp,
	Intro,
	JumpingOut,
	Idling,
	WaitingForTouches,
	FadingToExit,
	ReturnToMainMenu,
	LoadingLevel,
	LoadingLevelAfterMovie,
}
