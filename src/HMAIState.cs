/*
 * Serializable enum of AI states, covering waypoint movement, object visits, looking and hugging.
 */
using System;
using UnityEngine;
[Serializable]
public enum HMAIState
{
	Idling,
	MovingWPForward,
	MovingWPBackward,
	MovingToNextSet,
	WavingToPlayer,
	AtMeetingWP,
	MovingToObject,
	IdlingAtObject,
	LookAtLeft,
	LookAtRight,
	LookAt,
	Hugging,
	AgainIntro,
	AgainOutro,
}
