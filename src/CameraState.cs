/*
 * Serializable enum of camera states, from main view to exit.
 */
using System;
using UnityEngine;
[Serializable]
public enum CameraState
{
	MainView,
	LookingAtTubby,
	MovingToMeetingPoint,
	InMeetingPoint,
	LeavingMeetingPoint,
	ReturnToMainMenu,
	ExitSegue,
}
