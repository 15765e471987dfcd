/*
 * Serializable enum of animation states, with Empty as the zero default.
 */
using System;
using UnityEngine;
[Serializable]
public enum AnimState
{
	Empty,
	Idle1,
	Idle2,
	JumpUp,
	Walking,
	Running,
	Turn,
	Waving,
}
