using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// NULL is the first member and so has value 0. Every AIState field starts there until it is
/// assigned.
/// </summary>
public enum AIState
{
	NULL,
	FOLLOW_WP,
	IDLING,
	MOVETO_NEXTSET,
	ATMEETING_POINT,
	WAVING_TO_PLAYER,
	TOUCHED,
}

/// <summary>
/// NULL is value 0 here too. Inserting a member above it, or reordering members, changes the
/// numbers behind serialized or compared values.
/// </summary>
public enum AnimState
{
	NULL,
	TUBBY_IDLE1,
	TUBBY_IDLE2,
	TUBBY_IDLE3,
	TUBBY_IDLE4,
	TUBBY_RUNNING,
	TUBBY_WALKING,
	TUBBY_WAVING,
}

[System.Serializable]
public class TubbySegueActivity : MonoBehaviour
{
	private float d_player_walkspeed;
	private float d_player_runspeed;
	private float d_player_walkrot_speed;
	private float d_player_runrot_speed;
	private float cur_move_speed;
	private float cur_rot_speed;
	private float dest_move_speed;
	private float dest_rot_speed;
	private AIState cur_aistate;
	/// <summary>
	/// Declared as object, so it is null until assigned, and any number stored here is boxed and
	/// must be cast back when read.
	/// </summary>
	private object cur_idletimer;
	private object cur_wavetimer;
	private object cur_wavemode;
	private AnimState cur_animstate;
	private AnimState dest_animstate;
	/// <summary>
	/// Typed as object, so it starts null and holds any value boxed.
	/// </summary>
	private object switch_anim_state;
	private GameObject cur_wp;
	private GameObject thisShadow;
	public GameObject decalShadow;
	private object time_till_next_anim_change;
	public AudioClip clipEhOh_01;
	public AudioClip clipEhOh_02;
	public AudioClip clipLaugh_01;
	public AudioClip clipLaugh_02;
	public AudioClip clipRunAway;
	public AudioClip clipEhOh_Dipsy;
	public AudioClip clipEhOh_LaaLaa;
	public AudioClip clipEhOh_Po;
	public AudioClip clipEhOh_TinkyWinky;
	private AudioSource ptrCameraAudioSource;
	public virtual void Awake()
	{
	}
	public virtual void SetStartingWP(GameObject starting_wp)
	{
	}
	public virtual void SetMeetingPlaceWP(GameObject meeting_wp)
	{
	}
	public virtual void Start()
	{
	}
	public virtual void StartAnimation(AnimState animtype)
	{
	}
	public virtual void OnTouched()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void UpdateAtMeetingWP(float deltatime)
	{
	}
	public virtual void UpdateMovementSpeed(float deltatime)
	{
	}
	public virtual void UpdateAnimation(float deltatime)
	{
	}
	public virtual void UpdateIdling(float deltatime)
	{
	}
	public virtual void UpdateWavingToPlayer(float deltatime)
	{
	}
	/// <summary>
	/// followdir is an int, so the caller passes the direction as a number.
	/// </summary>
	public virtual void UpdateFollowWP(float deltatime, int followdir)
	{
	}
	public virtual void UpdateMoveToNextSet(float deltatime)
	{
	}
	public virtual void UpdateShadow()
	{
	}
	public virtual void Main()
	{
	}
}
