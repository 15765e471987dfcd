/*
 * Serializable enum of three states: moving in, greeting, moving out.
 */
using System;
using UnityEngine;
[Serializable]
public enum HMTubbyState
{
	MovingIn,
	GreetingTubby,
	MovingOut,
}
