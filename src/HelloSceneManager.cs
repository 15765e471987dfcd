using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Unity creates this component from the scene and calls Awake, Start and Update by name, so
/// renaming any of them stops Unity from calling it.
/// </summary>
[System.Serializable]
public class HelloSceneManager : MonoBehaviour
{
	public GameObject loadingscreen_obj;
	/// <summary>
	/// The array lengths come from the inspector. An empty array is valid data, so code that
	/// indexes these must handle length zero.
	/// </summary>
	public GameObject[] starting_wps;
	public GameObject[] camera_wps;
	public GameObject[] tubbylist;
	public AudioClip themeClip;
	public AudioClip tubbyOverTheHills;
	public AudioClip tubbyEndIntro;
	public AudioClip tubbycountClip1;
	public AudioClip tubbycountClip2;
	public AudioClip tubbycountClip3;
	public AudioClip tubbycountClip4;
	public AudioClip tubbycountReplyClip1;
	public AudioClip tubbycountReplyClip2;
	public AudioClip tubbycountReplyClip3;
	public AudioClip tubbycountReplyClip4;
	public AudioClip incidental_clip1;
	public AudioClip incidental_clip2;
	public AudioClip incidental_clip3;
	public AudioClip incidental_clip4;
	public AudioClip incidental_clipballoon;
	public GameObject loading_object;
	private GameObject curcam;
	private GameObject intrologo;
	private int touchCount;
	private float intrologo_fade;
	/// <summary>
	/// An enum field starts at its zero value until it is assigned.
	/// </summary>
	private HELLOCameraState curcam_state;
	private float curcam_timer;
	private float lasttouch_timer;
	private bool touch_doubletap;
	/// <summary>
	/// Private fields are not serialized, so this starts at 0 on every scene load.
	/// </summary>
	private int doubletap_pos;
	private bool played_tubby_sound;
	private float returntomainmenu_timer;
	private float movie_timer;
	private bool faded_out;
	private float random_laugh_timer;
	private bool campos_snap;
	private float curcam_waypoint_timer;
	private int curcam_waypoint;
	private float jumpingout_timer;
	private int jumpingout_tubby_index;
	/// <summary>
	/// Private and not serialized, so it stays null until something in this class assigns it.
	/// </summary>
	private AudioSource ptrCameraAudioSource;
	private AudioSource ptrCameraFxSource;
	public virtual void Awake()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void UpdateCamPreMovie()
	{
	}
	public virtual void UpdateCamPlayMovie()
	{
	}
	public virtual void UpdateCamMovieDelay()
	{
	}
	public virtual void UpdateCamPostMovie()
	{
	}
	public virtual void checkOrientation()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void UpdateLoadingLevelAfterMovie()
	{
	}
	public virtual void UpdateLoadingLevel()
	{
	}
	public virtual void UpdateReturnToMainMenu()
	{
	}
	public virtual void UpdateCamStartUp()
	{
	}
	public virtual void UpdateCamJumpingOut()
	{
	}
	public virtual void UpdateCamIdling()
	{
	}
	public virtual void UpdateWaitingForTouches()
	{
	}
	public virtual void CheckForTouches()
	{
	}
	public virtual void TouchTubby(string hide_name)
	{
	}
	public virtual void UpdateFadingToExit()
	{
	}
	public virtual void UpdateCamIntro()
	{
	}
	public virtual void UpdateTouches()
	{
	}
	public virtual void Main()
	{
	}
}
