/*
 * Serializable enum of camera states, from trumpet view to movie playback and exit.
 */
using System;
using UnityEngine;
[Serializable]
public enum BBCameraState
{
	TrumpetView,
	TubbyWaving,
	PostTubbyWaving,
	MainView,
	AllTubbiesHidden,
	TubbyBoo,
	TubbyBooDelay,
	ReturnToMainMenu,
	AllTubbiesHiddenFadeOut,
	AfterNoooo,
	LoadingLevel,
	PlayMovieAndExit,
}
