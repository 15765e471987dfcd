/*
 * Drives one character in the tap-to-hide scene. Update sends Update<AIState> with the frame time
 * to this object, using the idle handler for Noticing, then applies any queued animation and keeps
 * the shadow under the character. The manager cues the character with StartNoticeAnim and releases
 * it with StartIdleAnim. OnTouched takes a mode: 0 hides the character, 1 makes it refuse, and 2
 * makes it jump out and hide again.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TubbyByeByeActivity : MonoBehaviour
{
	private BBAIState cur_aistate;
	private BBAnimState cur_animstate;
	private BBAnimState dest_animstate;
	/// <summary>
	/// Boxed flag set by StartAnimation and cleared by UpdateAnimation, so only the latest request
	/// in a frame plays.
	/// </summary>
	private object switch_anim_state;
	private GameObject cur_wp;
	private GameObject thisShadow;
	public GameObject decalShadow;
	private object time_till_next_anim_change;
	private object time_till_notice_anim;
	private bool trigger_notice_anim;
	private float hiding_timer;
	private bool play_boo_sound;
	private float boo_sound_delay;
	private bool play_ehoh_sound;
	private float ehoh_sound_delay;
	private bool play_no_sound;
	private float no_sound_delay;
	private float back_to_idle_timer;
	public AudioClip clipNoooo;
	public AudioClip clipEhOh_01;
	public AudioClip clipEhOh_02;
	public AudioClip clipLaugh_01;
	public AudioClip clipLaugh_02;
	public AudioClip clipNo;
	public AudioClip clipNaughtyNo;
	public AudioClip clipByeBye;
	private bool has_said_no;
	private AudioSource ptrCameraAudioSource;
	public virtual void Awake()
	{
		switch_anim_state = false;
		time_till_next_anim_change = 0f;
		// Uses the first AudioSource on the main camera.
		ptrCameraAudioSource = Camera.main.GetComponent<AudioSource>();
	}
	public virtual void SetStartingWP( GameObject starting_wp )
	{
		cur_wp = starting_wp;
		transform.position = starting_wp.transform.position;
		transform.rotation = starting_wp.transform.rotation;
	}
	public virtual void Start()
	{
		// The shadow is a separate object that UpdateShadow moves each frame.
		thisShadow = (GameObject)Instantiate(decalShadow, transform.position, Quaternion.identity);
	}
	public virtual void StartAnimation( BBAnimState animtype )
	{
		dest_animstate = animtype;
		switch_anim_state = true;
	}
	public virtual void PlayNoSound()
	{
		// The first refusal plays clipNo; later ones play clipNaughtyNo.
		ptrCameraAudioSource.PlayOneShot(has_said_no ? clipNaughtyNo : clipNo);
		has_said_no = true;
	}
	public virtual void OnTouched( int touch_mode )
	{
		// Refusal only starts from Idling, so characters that are cued, hiding or hidden ignore
		// mode 1.
		if (touch_mode == 1 && cur_aistate != BBAIState.Idling)
			return;
		// Both timers start at 1 s: each hiding step lasts 1 s, and a refusal returns to idle
		// after 1 s.
		hiding_timer = back_to_idle_timer = 1;
		if (touch_mode == 0)
		{
			cur_aistate = BBAIState.Hiding0;
			StartAnimation(BBAnimState.Waving);
			ptrCameraAudioSource.PlayOneShot(clipByeBye);
		}
		else if (touch_mode == 1)
		{
			cur_aistate = BBAIState.SayNoToHiding;
			StartAnimation(BBAnimState.No);
			PlayNoSound();
		}
		else
		{
			cur_aistate = BBAIState.Boo;
			StartAnimation(BBAnimState.JumpUp);
			// Brings back the shadow that Hiding3 turned off, for the jump.
			thisShadow.active = true;
			boo_sound_delay = 3;
		}
	}
	public virtual void Update()
	{
		SendMessage("Update" + (cur_aistate == BBAIState.Noticing ? BBAIState.Idling : cur_aistate), Time.deltaTime, SendMessageOptions.DontRequireReceiver);
		UpdateAnimation(Time.deltaTime);
		UpdateShadow();
	}
	public virtual void UpdateAnimation( float deltatime )
	{
		if (!(bool)switch_anim_state)
			return;
		switch_anim_state = false;
		cur_animstate = dest_animstate;
		// Clip names must match the enum member names. Empty crossfades to nothing.
		if (cur_animstate != BBAnimState.Empty)
			animation.CrossFade(cur_animstate.ToString());
	}
	public virtual void UpdateIdling( float deltatime )
	{
		// Animations change every 2–4 s. StartIdleAnim and StartNoticeAnim zero the timer, so the
		// first change happens at once.
		if ((float)(time_till_next_anim_change = (float)time_till_next_anim_change - deltatime) > 0)
			return;
		time_till_next_anim_change = Random.Range(2f, 4f);
		// Noticing keeps choosing NoticeMe, while idling picks Idle1 or Idle2 with equal chance.
		StartAnimation(cur_aistate == BBAIState.Noticing ? BBAnimState.NoticeMe : Random.value < 0.5f ? BBAnimState.Idle1 : BBAnimState.Idle2);
	}
	public virtual void StartIdleAnim()
	{
		cur_aistate = BBAIState.Idling;
		time_till_next_anim_change = 0f;
	}
	public virtual void StartNoticeAnim()
	{
		cur_aistate = BBAIState.Noticing;
		time_till_next_anim_change = 0f;
	}
	public virtual void UpdateBoo( float deltatime )
	{
		// Three seconds after the jump, the no clip plays and the normal hiding steps run from
		// Hiding1.
		if ((boo_sound_delay -= deltatime) > 0)
			return;
		ptrCameraAudioSource.PlayOneShot(clipNoooo);
		hiding_timer = 1;
		cur_aistate = BBAIState.Hiding1;
		StartAnimation(BBAnimState.Turn);
	}
	/// <summary>
	/// Timeline after a hide tap: wave from 0 s, Turn at 1 s, Hide at 2 s, and no animation from 3
	/// s.
	/// </summary>
	public virtual void UpdateHiding0( float deltatime )
	{
		if ((hiding_timer -= deltatime) > 0)
			return;
		hiding_timer = 1;
		cur_aistate = BBAIState.Hiding1;
		StartAnimation(BBAnimState.Turn);
	}
	public virtual void UpdateHiding1( float deltatime )
	{
		if ((hiding_timer -= deltatime) > 0)
			return;
		hiding_timer = 1;
		cur_aistate = BBAIState.Hiding2;
		StartAnimation(BBAnimState.Hide);
	}
	public virtual void UpdateHiding2( float deltatime )
	{
		if ((hiding_timer -= deltatime) > 0)
			return;
		cur_aistate = BBAIState.Hiding3;
		StartAnimation(BBAnimState.Empty);
	}
	public virtual void UpdateHiding3( float deltatime )
	{
		// Hiding3 is the final state and keeps the shadow hidden.
		thisShadow.active = false;
	}
	public virtual void UpdateSayNoToHiding( float deltatime )
	{
		if ((back_to_idle_timer -= deltatime) < 0)
			StartIdleAnim();
	}
	public virtual void UpdateShadow()
	{
		thisShadow.transform.position = new Vector3(transform.position.x, 0, transform.position.z);
	}
	public virtual void Main()
	{
	}
}
