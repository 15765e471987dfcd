/*
 * Serializable enum of AI states: idling, touched, peeking and jumping out.
 */
using System;
using UnityEngine;
[Serializable]
public enum HELLOAIState
{
	Idling,
	Touched,
	Peeking,
	JumpingOut,
}
