using UnityEngine;
using UnityScript.Lang;
using System;

[System.Serializable]
public class AutoWayPoint : MonoBehaviour
{
	public Transform prev_waypoint;
	public Transform next_waypoint;
	public Transform leave_to_set;
	/// <summary>
	/// A public int that the inspector sets. Its default is 0.
	/// </summary>
	public int wp_index;
	/// <summary>
	/// ContextMenu adds this method to the component's inspector menu, so it runs in the editor
	/// without play mode.
	/// </summary>
	[ContextMenu("Auto-connect Waypoints")]
	public virtual void AutoWaypoints()
	{
	}
	/// <summary>
	/// The editor calls this for every instance. The Selected variant below is called only while
	/// the object is selected.
	/// </summary>
	public virtual void OnDrawGizmos()
	{
	}
	public virtual void OnDrawGizmosSelected()
	{
	}
	public virtual void Main()
	{
	}
}
