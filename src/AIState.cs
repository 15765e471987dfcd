/*
 * Serializable enum of AI states, from idling to reaching a meeting waypoint.
 */
using System;
using UnityEngine;
[Serializable]
public enum AIState
{
	Idling,
	MovingWPForward,
	MovingWPBackward,
	MovingToNextSet,
	WavingToPlayer,
	AtMeetingWP,
}
