/*
 * Marks a waypoint and links waypoints into the chains that the character scripts walk. The
 * context-menu command takes every child of this object's parent in hierarchy order and gives each
 * an increasing index and prev/next links. The gizmo callbacks draw those links in the editor.
 */
using UnityEngine;
using UnityScript.Lang;
using System;

[System.Serializable]
public class AutoWayPoint : MonoBehaviour
{
	public Transform prev_waypoint;
	public Transform next_waypoint;
	public Transform leave_to_set;
	public int wp_index;
	[ContextMenu("Auto-connect Waypoints")]
	public virtual void AutoWaypoints()
	{
		AutoWayPoint prev = null;
		// Every sibling must carry an AutoWayPoint. Each child's next_waypoint is cleared and then
		// filled by the child after it, so the last child ends with none.
		foreach (Transform t in transform.parent)
		{
			var wp = t.GetComponent<AutoWayPoint>();
			wp.wp_index = prev == null ? 0 : prev.wp_index + 1;
			wp.prev_waypoint = prev == null ? null : prev.transform;
			wp.next_waypoint = null;
			if (prev != null)
				prev.next_waypoint = t;
			prev = wp;
		}
	}
	public virtual void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(transform.position, 0.2f);
		if (next_waypoint != null)
			Gizmos.DrawLine(transform.position, next_waypoint.position);
	}
	public virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.green;
		if (prev_waypoint != null)
			Gizmos.DrawLine(transform.position, prev_waypoint.position);
		Gizmos.color = Color.blue;
		if (leave_to_set != null)
			Gizmos.DrawLine(transform.position, leave_to_set.position);
	}
	public virtual void Main()
	{
	}
}
