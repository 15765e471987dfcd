/*
 * Serializable enum of animation states, with Empty as the zero default.
 */
using System;
using UnityEngine;
[Serializable]
public enum HELLOAnimState
{
	Empty,
	Idle1,
	JumpOut,
	Hiding,
	Touched,
	Peeking,
}
