/*
 * Drives one character in the opening scene. The manager calls StartPeeking, SetJumpOut, OnTouched
 * and PlayLaughSound. Update runs a timer only in the Touched and JumpingOut states, each of which
 * returns to idle once its clip's length has passed. It then applies the queued animation, moves
 * the shadow and plays a delayed sound once its time is up.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TubbyHelloActivity : MonoBehaviour
{
	private HELLOAIState cur_aistate;
	private HELLOAnimState cur_animstate;
	private HELLOAnimState dest_animstate;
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
	private bool play_delayed_sound;
	private AudioClip delayed_sound_clip;
	private float delayed_sound_time;
	public virtual void Awake()
	{
		switch_anim_state = false;
		// Uses the first AudioSource on the main camera.
		ptrCameraAudioSource = Camera.main.GetComponent<AudioSource>();
	}
	public virtual void SetStartingWP(GameObject starting_wp)
	{
		cur_wp = starting_wp;
		transform.position = starting_wp.transform.position;
		transform.rotation = starting_wp.transform.rotation;
	}
	public virtual void Start()
	{
		thisShadow = (GameObject)Instantiate(decalShadow, transform.position, Quaternion.identity);
	}
	public virtual void StartAnimation(HELLOAnimState animtype)
	{
		dest_animstate = animtype;
		switch_anim_state = true;
	}
	public virtual void PlayNameSound(float sounddelay)
	{
		play_delayed_sound = true;
		delayed_sound_clip = clipSayName;
		delayed_sound_time = sounddelay;
	}
	public virtual void PlayLaughSound()
	{
		ptrCameraAudioSource.PlayOneShot(Random.value < 0.5f ? clipLaugh_01 : clipLaugh_02);
	}
	public virtual void StartPeeking()
	{
		cur_aistate = HELLOAIState.Peeking;
		StartAnimation(HELLOAnimState.Peeking);
	}
	public virtual void SetToIdleMode()
	{
		cur_aistate = HELLOAIState.Idling;
		StartAnimation(HELLOAnimState.Idle1);
	}
	public virtual void SetJumpOut()
	{
		cur_aistate = HELLOAIState.JumpingOut;
		StartAnimation(HELLOAnimState.JumpOut);
		// The timer equals the JumpOut clip's length, so idle resumes when that clip ends.
		jumpout_timer = animation["JumpOut"].length;
	}
	public virtual void OnTouched()
	{
		// Only idle characters react; peeking, jumping or already-touched ones ignore taps.
		if (cur_aistate != HELLOAIState.Idling)
			return;
		cur_aistate = HELLOAIState.Touched;
		StartAnimation(HELLOAnimState.Touched);
		touched_timer = animation["Touched"].length;
		// The name clip follows 0.2 s later through the delayed-sound slot in Update.
		PlayNameSound(0.2f);
	}
	public virtual void Update()
	{
		switch (cur_aistate)
		{
			case HELLOAIState.Touched: UpdateTouched(Time.deltaTime); break;
			case HELLOAIState.JumpingOut: UpdateJumpingOut(Time.deltaTime); break;
		}
		UpdateAnimation(Time.deltaTime);
		UpdateShadow();
		// There is one slot, so a new PlayNameSound replaces any pending clip.
		if (play_delayed_sound && (delayed_sound_time -= Time.deltaTime) < 0)
		{
			play_delayed_sound = false;
			ptrCameraAudioSource.PlayOneShot(delayed_sound_clip);
		}
	}
	public virtual void UpdateTouched(float deltatime)
	{
		if ((touched_timer -= deltatime) < 0)
			SetToIdleMode();
	}
	public virtual void UpdateAnimation(float deltatime)
	{
		if (!(bool)switch_anim_state)
			return;
		switch_anim_state = false;
		cur_animstate = dest_animstate;
		if (cur_animstate != HELLOAnimState.Empty)
			animation.CrossFade(cur_animstate.ToString());
	}
	public virtual void UpdateIdling(float deltatime)
	{
	}
	public virtual void UpdatePeeking(float deltatime)
	{
	}
	public virtual void UpdateJumpingOut(float deltatime)
	{
		if ((jumpout_timer -= deltatime) < 0)
			SetToIdleMode();
	}
	public virtual void UpdateShadow()
	{
		// shadowHelper is optional. The shadow sits at ground level under it, or under the
		// character if it is not set.
		var p = shadowHelper != null ? shadowHelper.position : transform.position;
		thisShadow.transform.position = new Vector3(p.x, 0, p.z);
	}
	public virtual void Main()
	{
	}
}
