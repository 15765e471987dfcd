using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Unity calls the public lifecycle methods by name on every instance of this component.
/// </summary>
[System.Serializable]
public class TubbyHelloActivity : MonoBehaviour
{
	private HELLOAIState cur_aistate;
	private HELLOAnimState cur_animstate;
	private HELLOAnimState dest_animstate;
	/// <summary>
	/// Typed as object, so it starts null and any value stored here is boxed.
	/// </summary>
	private object switch_anim_state;
	private GameObject cur_wp;
	private GameObject thisShadow;
	public GameObject decalShadow;
	public Transform shadowHelper;
	public AudioClip clipSayName;
	public AudioClip clipEhOh_01;
	public AudioClip clipEhOh_02;
	public AudioClip clipLaugh_01;
	public AudioClip clipLaugh_02;
	private float touched_timer;
	private float jumpout_timer;
	private AudioSource ptrCameraAudioSource;
	/// <summary>
	/// Starts false, so no delayed sound is pending when the component is created.
	/// </summary>
	private bool play_delayed_sound;
	private AudioClip delayed_sound_clip;
	/// <summary>
	/// Starts at 0, the default for a private float.
	/// </summary>
	private float delayed_sound_time;
	public virtual void Awake()
	{
	}
	public virtual void SetStartingWP(GameObject starting_wp)
	{
	}
	public virtual void Start()
	{
	}
	public virtual void StartAnimation(HELLOAnimState animtype)
	{
	}
	public virtual void PlayNameSound(float sounddelay)
	{
	}
	public virtual void PlayLaughSound()
	{
	}
	public virtual void StartPeeking()
	{
	}
	public virtual void SetToIdleMode()
	{
	}
	public virtual void SetJumpOut()
	{
	}
	public virtual void OnTouched()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void UpdateTouched(float deltatime)
	{
	}
	public virtual void UpdateAnimation(float deltatime)
	{
	}
	public virtual void UpdateIdling(float deltatime)
	{
	}
	public virtual void UpdatePeeking(float deltatime)
	{
	}
	public virtual void UpdateJumpingOut(float deltatime)
	{
	}
	public virtual void UpdateShadow()
	{
	}
	public virtual void Main()
	{
	}
}
