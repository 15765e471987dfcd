using System;
using UnityEngine;
/// <summary>
/// Serializable enum of camera states, covering intro, object focus, meeting points and exit.
/// </summary>
[Serializable]
public enum HMCameraState
{
	/// <summary>
	/// Values count from zero in declaration order, so reordering shifts their stored numbers.
	/// </summary>
	IntroView,
	IntroRunAway,
	FadeToMainView,
	MainView,
	LookingAtTubby,
	LookingAtObject,
	ReturningFromObject,
	MovingToMeetingPoint,
	InMeetingPoint,
	LeavingMeetingPoint,
	ReturnToMainMenu,
	MovingToObjectFocus,
	FocusOnObject,
	MovingFromObjectFocus,
	WaitingForTubbiesToMeet,
	TubbyMeetFadeOut,
	ExitHills,
	AgainView,
	AgainViewHugging,
	AgainRunAway,
	LoadingLevel,
}
