/*
 * Moves and animates one character in the valley scene. StartAnimation queues a clip and sets
 * target speeds, which UpdateMovementSpeed eases toward. While the target speed is above zero,
 * Update turns the character toward its waypoint (or toward a prop in MovingToObject) and moves it
 * forward. Update then sends Update<AIState> with the frame time, steps waypoint following and
 * arrival checks, applies the queued animation, moves the shadow and plays a delayed sound.
 * Waypoints form AutoWayPoint chains that may branch through leave_to_set.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TubbyHillsActivity : MonoBehaviour
{
	/// <summary>
	/// Target speeds: walking 1.5 and running 3 units/s, with turning rates of 4 when walking and 8
	/// when running.
	/// </summary>
	private float d_player_walkspeed;
	private float d_player_runspeed;
	private int d_player_walkrot_speed;
	private int d_player_runrot_speed;
	private float cur_move_speed;
	private float cur_rot_speed;
	private float dest_move_speed;
	private float dest_rot_speed;
	private HMAIState cur_aistate;
	/// <summary>
	/// These timers and modes are boxed and cast on each read.
	/// </summary>
	private object cur_idletimer;
	private object cur_wavetimer;
	private object cur_wavemode;
	private object cur_hugtimer;
	private HMAnimState cur_animstate;
	private HMAnimState dest_animstate;
	private object switch_anim_state;
	/// <summary>
	/// Mode 1 resumes waypoint following after idling or waving; mode 0 stays put.
	/// </summary>
	private object cur_wpmode;
	private GameObject cur_wp;
	private GameObject thisShadow;
	public GameObject decalShadow;
	private Transform tubby_object;
	private object time_till_next_anim_change;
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
	private bool play_delayed_sound;
	private float sound_delay;
	private AudioClip sound_delay_clip;
	public virtual void Awake()
	{
		d_player_walkspeed = 1.5f;
		d_player_runspeed = 3;
		d_player_walkrot_speed = 4;
		d_player_runrot_speed = 8;
		cur_idletimer = cur_wavetimer = cur_hugtimer = time_till_next_anim_change = 0f;
		cur_wavemode = cur_wpmode = 0;
		switch_anim_state = false;
		ptrCameraAudioSource = Camera.main.GetComponent<AudioSource>();
	}
	public virtual void DeactivateSounds()
	{
	}
	public virtual void SetStartingWP( GameObject starting_wp, int tubbymode, bool snaptubby_rotation )
	{
		// Position always snaps; rotation only snaps when asked.
		cur_wp = starting_wp;
		transform.position = starting_wp.transform.position;
		if (snaptubby_rotation)
			transform.rotation = starting_wp.transform.rotation;
		cur_wpmode = tubbymode;
		if (tubbymode == 1)
			SwitchToWPFollow();
		else
			PlayIdleAnim();
	}
	public virtual void SetAgainAgainWP( GameObject starting_wp, int tubbymode, bool again_intro )
	{
		// With again_intro, the character snaps to the waypoint and plays AgainIntro for 1 s
		// before idling. Otherwise it stays where it is, plays its run-away clip and AgainOutro,
		// then runs to the waypoint.
		if (again_intro)
			SetStartingWP(starting_wp, tubbymode, true);
		else
		{
			cur_wp = starting_wp;
			ptrCameraAudioSource.PlayOneShot(clipRunAway);
		}
		anim_countdown_timer = 1;
		cur_aistate = again_intro ? HMAIState.AgainIntro : HMAIState.AgainOutro;
		StartAnimation(again_intro ? HMAnimState.AgainIntro : HMAnimState.AgainOutro);
	}
	public virtual void PlayIdleAnim()
	{
		cur_aistate = HMAIState.Idling;
		// How long an idle lasts before a mode-1 character walks on.
		cur_idletimer = Random.Range(2f, 4f);
		time_till_next_anim_change = 0f;
	}
	public virtual void MoveToObject( Transform movetotubby_object )
	{
		tubby_object = movetotubby_object;
		cur_aistate = HMAIState.MovingToObject;
		StartAnimation(HMAnimState.Walking);
	}
	public virtual void PlaySoundEhOh()
	{
	}
	public virtual void PlaySoundEhOhDelayed( int sounddelay )
	{
	}
	public virtual void PlaySoundAgainDelayed( int sounddelay )
	{
		// Index −1 arms the delay without choosing a clip; the next line chooses it.
		PlayHelloSound(-1, sounddelay);
		sound_delay_clip = clipAgain_Again;
	}
	public virtual void PlaySoundLaughDelayed( int sounddelay )
	{
	}
	public virtual void PlaySoundNextValley( int sounddelay )
	{
	}
	public virtual void PlaySoundFavourite( int sounddelay )
	{
		PlayHelloSound(-1, sounddelay);
		sound_delay_clip = clipFavourite_object;
	}
	public virtual void PlaySoundFavourite2( int sounddelay )
	{
		PlayHelloSound(-1, sounddelay);
		sound_delay_clip = clipFavourite2_object;
	}
	public virtual void PlaySoundFavourite3( int sounddelay )
	{
		PlayHelloSound(-1, sounddelay);
		sound_delay_clip = clipFavourite3_object;
	}
	public virtual void PlayHelloSound( int tubbyindex, int sounddelay )
	{
		play_delayed_sound = true;
		sound_delay = sounddelay;
		// A negative index keeps the previous clip, so callers set the clip afterwards.
		if (tubbyindex >= 0)
			sound_delay_clip = new[] { clipEhOh_TinkyWinky, clipEhOh_Dipsy, clipEhOh_LaaLaa, clipEhOh_Po }[tubbyindex];
	}
	public virtual void PlaySoundOoooh()
	{
	}
	public virtual void SetLookAtLeftAnim( bool special_object, int special_object_type )
	{
		// Starts the 3 s look timer first, then overrides the state and clip. For a favourite prop
		// it queues one of three favourite clips after 1 s, chosen by special_object_type 0–2.
		SetLookAtAnim();
		cur_aistate = HMAIState.LookAtLeft;
		StartAnimation(special_object ? HMAnimState.SpecialAnim1 : HMAnimState.LookAtLeft);
		if (special_object)
			new System.Action<int>[] { PlaySoundFavourite, PlaySoundFavourite2, PlaySoundFavourite3 }[special_object_type](1);
	}
	public virtual void SetWavingAnim()
	{
		cur_wavetimer = 2f;
		cur_aistate = HMAIState.WavingToPlayer;
		StartAnimation(HMAnimState.Waving);
	}
	public virtual void SetHuggingAnim()
	{
		cur_hugtimer = 3f;
		cur_aistate = HMAIState.Hugging;
		StartAnimation(HMAnimState.Hugging);
	}
	public virtual void SetLookAtRightAnim( bool special_object, int special_object_type )
	{
		// Reuses the left version for the timer and the favourite sound, then overrides the state
		// and clip.
		SetLookAtLeftAnim(special_object, special_object_type);
		cur_aistate = HMAIState.LookAtRight;
		StartAnimation(special_object ? HMAnimState.SpecialAnim2 : HMAnimState.LookAtRight);
	}
	public virtual void SetLookAtAnim()
	{
		anim_countdown_timer = 3;
		cur_aistate = HMAIState.LookAt;
		// Needs three consecutive enum members starting at LookAt1, since Random.Range(0, 3) adds
		// 0, 1 or 2.
		StartAnimation(HMAnimState.LookAt1 + Random.Range(0, 3));
	}
	public virtual void SwitchToWPFollow()
	{
		cur_aistate = HMAIState.MovingWPForward;
		StartAnimation(HMAnimState.Walking);
	}
	public virtual void SetMeetingPlaceWP( GameObject meeting_wp )
	{
		// Runs to meeting_wp, which may be another character's object. Within 0.5 units, the
		// character faces the camera and alternates between Waving and Idle1.
		cur_wp = meeting_wp;
		cur_wavemode = 0;
		cur_aistate = HMAIState.AtMeetingWP;
		StartAnimation(HMAnimState.Running);
	}
	public virtual void Start()
	{
		thisShadow = (GameObject)Instantiate(decalShadow, transform.position, Quaternion.identity);
	}
	public virtual void StartAnimation( HMAnimState animtype )
	{
		dest_animstate = animtype;
		// Requesting the current clip again doesn't restart it. Every clip except Running and
		// Walking sets the target speed to 0.
		switch_anim_state = animtype != cur_animstate;
		dest_move_speed = animtype == HMAnimState.Running ? d_player_runspeed : animtype == HMAnimState.Walking ? d_player_walkspeed : 0;
		dest_rot_speed = animtype == HMAnimState.Running ? d_player_runrot_speed : d_player_walkrot_speed;
	}
	public virtual void OnTouched()
	{
		var c = Camera.main.transform.position;
		// Only the horizontal direction to the camera counts, so the character stays upright.
		transform.LookAt(new Vector3(c.x, transform.position.y, c.z));
		SetWavingAnim();
	}
	public virtual void Update()
	{
		// Nothing runs until a waypoint is assigned, including the shadow and the delayed sound.
		if (cur_wp == null)
			return;
		UpdateMovementSpeed(Time.deltaTime);
		if (dest_move_speed > 0)
		{
			var to = (cur_aistate == HMAIState.MovingToObject ? tubby_object.position : cur_wp.transform.position) - transform.position;
			// The vertical part is dropped so the character turns only around y. It moves along
			// its facing, so its path curves toward the target.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(new Vector3(to.x, 0, to.z)), cur_rot_speed * Time.deltaTime);
			transform.position += transform.forward * cur_move_speed * Time.deltaTime;
		}
		SendMessage("Update" + cur_aistate, Time.deltaTime, SendMessageOptions.DontRequireReceiver);
		if (cur_aistate == HMAIState.MovingWPForward || cur_aistate == HMAIState.MovingWPBackward)
			UpdateFollowWP(Time.deltaTime, cur_aistate == HMAIState.MovingWPForward ? 1 : -1);
		if (cur_aistate == HMAIState.MovingToNextSet || cur_aistate == HMAIState.MovingToObject)
			UpdateMoveToNextSet(Time.deltaTime);
		UpdateAnimation(Time.deltaTime);
		UpdateShadow();
		if (play_delayed_sound && (sound_delay -= Time.deltaTime) < 0)
		{
			play_delayed_sound = false;
			ptrCameraAudioSource.PlayOneShot(sound_delay_clip);
		}
	}
	public virtual void UpdateAtMeetingWP( float deltatime )
	{
		// Waving starts once the character first comes within 0.5 units.
		if ((int)cur_wavemode == 0 && Vector3.Distance(transform.position, cur_wp.transform.position) < 0.5f)
			cur_wavemode = 1;
		if ((int)cur_wavemode == 0)
			return;
		var c = Camera.main.transform.position;
		transform.LookAt(new Vector3(c.x, transform.position.y, c.z));
		if ((float)(cur_wavetimer = (float)cur_wavetimer - deltatime) > 0)
			return;
		cur_wavetimer = Random.Range(1f, 3f);
		// Toggles between Waving and Idle1 every 1–3 s.
		StartAnimation(dest_animstate == HMAnimState.Waving ? HMAnimState.Idle1 : HMAnimState.Waving);
	}
	public virtual void UpdateLookAtRight( float deltatime )
	{
		UpdateLookAt(deltatime);
	}
	public virtual void UpdateLookAtLeft( float deltatime )
	{
		UpdateLookAt(deltatime);
	}
	public virtual void UpdateAgainIntro( float deltatime )
	{
		if ((anim_countdown_timer -= deltatime) < 0)
			PlayIdleAnim();
	}
	public virtual void UpdateAgainOutro( float deltatime )
	{
		// After 1 s the character starts running. The zero-speed check keeps Running from being
		// requested again, and the character idles once within 0.5 units.
		if ((anim_countdown_timer -= deltatime) < 0 && dest_move_speed == 0)
			StartAnimation(HMAnimState.Running);
		if (Vector3.Distance(transform.position, cur_wp.transform.position) < 0.5f)
			PlayIdleAnim();
	}
	public virtual void UpdateLookAt( float deltatime )
	{
		if ((anim_countdown_timer -= deltatime) < 0)
			SwitchToWPFollow();
	}
	public virtual void UpdateMovementSpeed( float deltatime )
	{
		// Each frame closes 5 × deltaTime of the gap, about 8% at 60 frames a second.
		cur_move_speed = Mathf.Lerp(cur_move_speed, dest_move_speed, 5 * deltatime);
		cur_rot_speed = Mathf.Lerp(cur_rot_speed, dest_rot_speed, 5 * deltatime);
	}
	public virtual void UpdateAnimation( float deltatime )
	{
		if (!(bool)switch_anim_state)
			return;
		switch_anim_state = false;
		cur_animstate = dest_animstate;
		if (cur_animstate != HMAnimState.Empty)
			animation.CrossFade(cur_animstate.ToString());
	}
	public virtual void UpdateIdling( float deltatime )
	{
		if ((float)(time_till_next_anim_change = (float)time_till_next_anim_change - deltatime) < 0)
		{
			time_till_next_anim_change = Random.Range(1f, 3f);
			// Needs five consecutive idle members starting at Idle1, since Random.Range(0, 5) adds
			// 0–4.
			StartAnimation(HMAnimState.Idle1 + Random.Range(0, 5));
		}
		// In mode 0 the idle never ends by itself.
		if ((float)(cur_idletimer = (float)cur_idletimer - deltatime) < 0 && (int)cur_wpmode == 1)
			SwitchToWPFollow();
	}
	public virtual void UpdateWavingToPlayer( float deltatime )
	{
		if ((float)(cur_wavetimer = (float)cur_wavetimer - deltatime) > 0)
			return;
		if ((int)cur_wpmode == 1)
			SwitchToWPFollow();
		else
			PlayIdleAnim();
	}
	public virtual void UpdateHugging( float deltatime )
	{
		if ((float)(cur_hugtimer = (float)cur_hugtimer - deltatime) < 0)
			PlayIdleAnim();
	}
	public virtual void UpdateFollowWP( float deltatime, int followmode )
	{
		// Acts only when within 0.5 units of the current waypoint.
		if (Vector3.Distance(transform.position, cur_wp.transform.position) > 0.5f)
			return;
		var wp = cur_wp.GetComponent<AutoWayPoint>();
		var next = followmode > 0 ? wp.next_waypoint : wp.prev_waypoint;
		// Half the time, a branch waypoint is taken at a run. Otherwise, at the end of the chain
		// the direction flips with a Turn clip, taking effect next frame when the same waypoint is
		// checked in the new direction. Failing both, 20% of the time the character pauses idle
		// and later resumes forward; otherwise it walks to the next waypoint.
		if (wp.leave_to_set != null && Random.value < 0.5f)
		{
			cur_wp = wp.leave_to_set.gameObject;
			cur_aistate = HMAIState.MovingToNextSet;
			StartAnimation(HMAnimState.Running);
		}
		else if (next == null)
		{
			cur_aistate = followmode > 0 ? HMAIState.MovingWPBackward : HMAIState.MovingWPForward;
			StartAnimation(HMAnimState.Turn);
		}
		else if (Random.value < 0.2f)
			PlayIdleAnim();
		else
		{
			cur_wp = next.gameObject;
			StartAnimation(HMAnimState.Walking);
		}
	}
	public virtual void UpdateMoveToNextSet( float deltatime )
	{
		var target = cur_aistate == HMAIState.MovingToObject ? tubby_object.position : cur_wp.transform.position;
		// Props count as reached at 1.5 units and waypoints at 0.5. A reached prop switches the
		// character to IdlingAtObject with Idle1; a reached branch waypoint resumes forward
		// following.
		if (Vector3.Distance(transform.position, target) > (cur_aistate == HMAIState.MovingToObject ? 1.5f : 0.5f))
			return;
		if (cur_aistate == HMAIState.MovingToObject)
		{
			cur_aistate = HMAIState.IdlingAtObject;
			StartAnimation(HMAnimState.Idle1);
		}
		else
			SwitchToWPFollow();
	}
	public virtual void UpdateShadow()
	{
		var p = shadowHelper != null ? shadowHelper.position : transform.position;
		thisShadow.transform.position = new Vector3(p.x, 0, p.z);
	}
	public virtual void Main()
	{
	}
}
