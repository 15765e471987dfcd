using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// This is a plain serializable class, not a component, so the inspector edits it inline inside the
/// arrays that hold it.
/// </summary>
[System.Serializable]
public class ViewStruct
{
	public GameObject camera;
	public GameObject[] starting_wps;
}

[System.Serializable]
public class SegueManager : MonoBehaviour
{
	private int touchCount;
	/// <summary>
	/// Public, so the value saved in the scene overrides any default when the scene loads.
	/// </summary>
	public int curview_index;
	/// <summary>
	/// Both arrays are set in the inspector and may be empty, so each index into them needs a range
	/// check.
	/// </summary>
	public ViewStruct[] views;
	public ViewStruct[] meetingpoint_views;
	public GameObject curcam;
	public AudioClip themeClip;
	public CameraState curcam_state;
	public GameObject curcam_lookatobject;
	public float curcam_timer;
	public float lasttouch_timer;
	public bool touch_doubletap;
	public float meetingpoint_timer;
	public float returntomainmenu_timer;
	public float endsegue_timer;
	private AudioSource ptrCameraAudioSource;
	public virtual void Awake()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void MoveTubbiesToStartingWPs()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void UpdateTouches()
	{
	}
	public virtual void UpdateExitSegue()
	{
	}
	public virtual void UpdateCamReturnToMainMenu()
	{
	}
	public virtual void UpdateCamLeavingMeetingPoint()
	{
	}
	public virtual void UpdateCamInMeetingPoint()
	{
	}
	public virtual void UpdateCamMovingToMeetingPoint()
	{
	}
	public virtual void UpdateCamLookingAtTubby()
	{
	}
	public virtual void UpdateCamMainView()
	{
	}
	public virtual void Main()
	{
	}
}
