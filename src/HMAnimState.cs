using System;
using UnityEngine;
/// <summary>
/// Serializable enum of animation states, including five idles, three look-ats and hugging.
/// </summary>
[Serializable]
public enum HMAnimState
{
	Empty,
	LookAtLeft,
	LookAtRight,
	SpecialAnim1,
	SpecialAnim2,
	RandomIdle,
	Idle1,
	Idle2,
	Idle3,
	Idle4,
	Idle5,
	JumpUp,
	Walking,
	Running,
	Turn,
	Waving,
	Hugging,
	LookAt1,
	LookAt2,
	LookAt3,
	AgainIntro,
	AgainOutro,
	DefaultPos,
}
