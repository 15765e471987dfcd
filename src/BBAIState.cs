/*
 * Serializable enum of AI states, including four numbered hiding states.
 */
using System;
using UnityEngine;
[Serializable]
public enum BBAIState
{
	Idling,
	Hiding0,
	Hiding1,
	Hiding2,
	Hiding3,
	SayNoToHiding,
	Boo,
	Noticing,
}
