using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TubbyByeByeActivity : MonoBehaviour
{
	private BBAIState cur_aistate;
	private BBAnimState cur_animstate;
	private BBAnimState dest_animstate;
	private object switch_anim_state;
	private GameObject cur_wp;
	private GameObject thisShadow;
	public GameObject decalShadow;
	private object time_till_next_anim_change;
	/// <summary>
	/// Typed as object, so it is null until assigned and holds any number boxed.
	/// </summary>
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
	/// <summary>
	/// Starts false when the component is created.
	/// </summary>
	private bool has_said_no;
	private AudioSource ptrCameraAudioSource;
	public virtual void Awake()
	{
	}
	public virtual void SetStartingWP( GameObject starting_wp )
	{
	}
	public virtual void Start()
	{
	}
	public virtual void StartAnimation( BBAnimState animtype )
	{
	}
	public virtual void PlayNoSound()
	{
	}
	/// <summary>
	/// touch_mode is an int chosen by the caller.
	/// </summary>
	public virtual void OnTouched( int touch_mode )
	{
	}
	public virtual void Update()
	{
	}
	public virtual void UpdateAnimation( float deltatime )
	{
	}
	public virtual void UpdateIdling( float deltatime )
	{
	}
	public virtual void StartIdleAnim()
	{
	}
	public virtual void StartNoticeAnim()
	{
	}
	public virtual void UpdateBoo( float deltatime )
	{
	}
	public virtual void UpdateHiding0( float deltatime )
	{
	}
	public virtual void UpdateHiding1( float deltatime )
	{
	}
	public virtual void UpdateHiding2( float deltatime )
	{
	}
	public virtual void UpdateHiding3( float deltatime )
	{
	}
	public virtual void UpdateSayNoToHiding( float deltatime )
	{
	}
	public virtual void UpdateShadow()
	{
	}
	public virtual void Main()
	{
	}
}
