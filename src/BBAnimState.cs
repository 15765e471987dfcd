/*
 * Serializable enum of animation states, adding hide, refusal and notice-me poses.
 */
using System;
using UnityEngine;
[Serializable]
public enum BBAnimState
{
	Empty,
	Idle1,
	Idle2,
	JumpUp,
	Walking,
	Running,
	Turn,
	Waving,
	Hide,
	No,
	NoticeMe,
}
