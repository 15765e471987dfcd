using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TubbyHillsActivity : MonoBehaviour
{
	private float d_player_walkspeed;
	private float d_player_runspeed;
	/// <summary>
	/// These rotation speeds are int, while the move speeds above are float, so values assigned to
	/// them are whole numbers.
	/// </summary>
	private int d_player_walkrot_speed;
	private int d_player_runrot_speed;
	private float cur_move_speed;
	private float cur_rot_speed;
	private float dest_move_speed;
	private float dest_rot_speed;
	private HMAIState cur_aistate;
	/// <summary>
	/// These timer and mode fields are object and start null. Arithmetic on them needs a cast from
	/// the boxed value.
	/// </summary>
	private object cur_idletimer;
	private object cur_wavetimer;
	private object cur_wavemode;
	private object cur_hugtimer;
	private HMAnimState cur_animstate;
	private HMAnimState dest_animstate;
	private object switch_anim_state;
	private object cur_wpmode;
	private GameObject cur_wp;
	private GameObject thisShadow;
	public GameObject decalShadow;
	private Transform tubby_object;
	private object time_till_next_anim_change;
	/// <summary>
	/// A float timer, starting at 0.
	/// </summary>
	private float anim_countdown_timer;
	public Transform shadowHelper;
	public AudioClip clipEhOh_01;
	public AudioClip clipEhOh_02;
	public AudioClip clipLaugh_01;
	public AudioClip clipLaugh_02;
	public AudioClip clipRunAway;
	public AudioClip clipOoooh;
	public AudioClip clipWhatsThat;
	public AudioClip clipEhOh_TinkyWinky;
	public AudioClip clipEhOh_Po;
	public AudioClip clipEhOh_LaaLaa;
	public AudioClip clipEhOh_Dipsy;
	public AudioClip clipAgain_Again;
	public AudioClip clipFavourite_object;
	public AudioClip clipFavourite2_object;
	public AudioClip clipFavourite3_object;
	public AudioClip clipNext_Valley;
	private AudioSource ptrCameraAudioSource;
	/// <summary>
	/// The delayed-sound trio works as a set: the flag, the remaining delay and the clip are all
	/// separate fields.
	/// </summary>
	private bool play_delayed_sound;
	private float sound_delay;
	private AudioClip sound_delay_clip;
	public virtual void Awake()
	{
	}
	public virtual void DeactivateSounds()
	{
	}
	public virtual void SetStartingWP( GameObject starting_wp, int tubbymode, bool snaptubby_rotation )
	{
	}
	public virtual void SetAgainAgainWP( GameObject starting_wp, int tubbymode, bool again_intro )
	{
	}
	public virtual void PlayIdleAnim()
	{
	}
	public virtual void MoveToObject( Transform movetotubby_object )
	{
	}
	public virtual void PlaySoundEhOh()
	{
	}
	/// <summary>
	/// The delay parameters on these methods are int, so fractional delays cannot be passed.
	/// </summary>
	public virtual void PlaySoundEhOhDelayed( int sounddelay )
	{
	}
	public virtual void PlaySoundAgainDelayed( int sounddelay )
	{
	}
	public virtual void PlaySoundLaughDelayed( int sounddelay )
	{
	}
	public virtual void PlaySoundNextValley( int sounddelay )
	{
	}
	public virtual void PlaySoundFavourite( int sounddelay )
	{
	}
	public virtual void PlaySoundFavourite2( int sounddelay )
	{
	}
	public virtual void PlaySoundFavourite3( int sounddelay )
	{
	}
	/// <summary>
	/// tubbyindex is an int supplied by the caller.
	/// </summary>
	public virtual void PlayHelloSound( int tubbyindex, int sounddelay )
	{
	}
	public virtual void PlaySoundOoooh()
	{
	}
	public virtual void SetLookAtLeftAnim( bool special_object, int special_object_type )
	{
	}
	public virtual void SetWavingAnim()
	{
	}
	public virtual void SetHuggingAnim()
	{
	}
	public virtual void SetLookAtRightAnim( bool special_object, int special_object_type )
	{
	}
	public virtual void SetLookAtAnim()
	{
	}
	public virtual void SwitchToWPFollow()
	{
	}
	public virtual void SetMeetingPlaceWP( GameObject meeting_wp )
	{
	}
	public virtual void Start()
	{
	}
	public virtual void StartAnimation( HMAnimState animtype )
	{
	}
	public virtual void OnTouched()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void UpdateAtMeetingWP( float deltatime )
	{
	}
	public virtual void UpdateLookAtRight( float deltatime )
	{
	}
	public virtual void UpdateLookAtLeft( float deltatime )
	{
	}
	public virtual void UpdateAgainIntro( float deltatime )
	{
	}
	public virtual void UpdateAgainOutro( float deltatime )
	{
	}
	public virtual void UpdateLookAt( float deltatime )
	{
	}
	public virtual void UpdateMovementSpeed( float deltatime )
	{
	}
	public virtual void UpdateAnimation( float deltatime )
	{
	}
	public virtual void UpdateIdling( float deltatime )
	{
	}
	public virtual void UpdateWavingToPlayer( float deltatime )
	{
	}
	public virtual void UpdateHugging( float deltatime )
	{
	}
	/// <summary>
	/// followmode is an int. TubbySegueActivity passes followdir in the same position.
	/// </summary>
	public virtual void UpdateFollowWP( float deltatime, int followmode )
	{
	}
	public virtual void UpdateMoveToNextSet( float deltatime )
	{
	}
	public virtual void UpdateShadow()
	{
	}
	public virtual void Main()
	{
	}
}
