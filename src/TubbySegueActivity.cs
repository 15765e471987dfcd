/*
 * Moves and animates one character in the interlude scene. SetStartingWP places it and starts it
 * walking forward along an AutoWayPoint chain. StartAnimation sets target speeds that
 * UpdateMovementSpeed eases toward, and while the target is above zero, Update turns the character
 * toward cur_wp and moves it forward. Update also sends Update<AIState> with the frame time,
 * handles waypoint arrival, applies the queued animation and moves the shadow. SetMeetingPlaceWP
 * sends it running to a meeting point, and OnTouched makes it face the camera, speak and wave for
 * 2 s.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TubbySegueActivity : MonoBehaviour
{
	/// <summary>
	/// Walking 1.5 and running 3 units/s, with turning rates of 4 when walking and 8 when running.
	/// </summary>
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
	/// These timers are boxed and cast on each read.
	/// </summary>
	private object cur_idletimer;
	private object cur_wavetimer;
	private object cur_wavemode;
	private AnimState cur_animstate;
	private AnimState dest_animstate;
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
		d_player_walkspeed = 1.5f;
		d_player_runspeed = 3;
		d_player_walkrot_speed = 4;
		d_player_runrot_speed = 8;
		cur_idletimer = cur_wavetimer = time_till_next_anim_change = 0f;
		switch_anim_state = false;
		ptrCameraAudioSource = Camera.main.GetComponent<AudioSource>();
	}
	public virtual void SetStartingWP(GameObject starting_wp)
	{
		cur_wp = starting_wp;
		// Only position snaps, and the character starts walking forward at once.
		transform.position = starting_wp.transform.position;
		cur_aistate = AIState.MovingWPForward;
		StartAnimation(AnimState.Walking);
	}
	public virtual void SetMeetingPlaceWP(GameObject meeting_wp)
	{
		cur_wp = meeting_wp;
		cur_wavemode = 0;
		cur_aistate = AIState.AtMeetingWP;
		StartAnimation(AnimState.Running);
	}
	public virtual void Start()
	{
		thisShadow = (GameObject)Instantiate(decalShadow, transform.position, Quaternion.identity);
	}
	public virtual void StartAnimation(AnimState animtype)
	{
		dest_animstate = animtype;
		// Requesting the current clip again doesn't restart it. Only Running and Walking make the
		// character move.
		switch_anim_state = animtype != cur_animstate;
		dest_move_speed = animtype == AnimState.Running ? d_player_runspeed : animtype == AnimState.Walking ? d_player_walkspeed : 0;
		dest_rot_speed = animtype == AnimState.Running ? d_player_runrot_speed : d_player_walkrot_speed;
	}
	public virtual void OnTouched()
	{
		var c = Camera.main.transform.position;
		transform.LookAt(new Vector3(c.x, transform.position.y, c.z));
		// Any name other than the three checked falls through to the last clip in the chain.
		var own = name == "Po" ? clipEhOh_Po : name == "Dipsy" ? clipEhOh_Dipsy : name == "LaaLaa" ? clipEhOh_LaaLaa : clipEhOh_TinkyWinky;
		// The character's own clip plays half the time, and each generic clip a quarter of the
		// time.
		ptrCameraAudioSource.PlayOneShot(Random.value < 0.5f ? own : Random.value < 0.5f ? clipEhOh_01 : clipEhOh_02);
		cur_wavetimer = 2f;
		cur_aistate = AIState.WavingToPlayer;
		// After 2 s of waving, UpdateWavingToPlayer sets the character walking forward again.
		StartAnimation(AnimState.Waving);
	}
	public virtual void Update()
	{
		// Nothing runs until a waypoint is assigned.
		if (cur_wp == null)
			return;
		UpdateMovementSpeed(Time.deltaTime);
		if (dest_move_speed > 0)
		{
			var to = cur_wp.transform.position - transform.position;
			// Turns only around y and moves along its facing, so its path curves toward the
			// waypoint.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(new Vector3(to.x, 0, to.z)), cur_rot_speed * Time.deltaTime);
			transform.position += transform.forward * cur_move_speed * Time.deltaTime;
		}
		SendMessage("Update" + cur_aistate, Time.deltaTime, SendMessageOptions.DontRequireReceiver);
		if (cur_aistate == AIState.MovingWPForward || cur_aistate == AIState.MovingWPBackward)
			UpdateFollowWP(Time.deltaTime, cur_aistate == AIState.MovingWPForward ? 1 : -1);
		if (cur_aistate == AIState.MovingToNextSet)
			UpdateMoveToNextSet(Time.deltaTime);
		UpdateAnimation(Time.deltaTime);
		UpdateShadow();
	}
	public virtual void UpdateAtMeetingWP(float deltatime)
	{
		// Waving starts once the character first comes within 0.5 units of the meeting point.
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
		StartAnimation(dest_animstate == AnimState.Waving ? AnimState.Idle1 : AnimState.Waving);
	}
	public virtual void UpdateMovementSpeed(float deltatime)
	{
		// Closes 5 × deltaTime of the gap each frame, about 8% at 60 frames a second.
		cur_move_speed = Mathf.Lerp(cur_move_speed, dest_move_speed, 5 * deltatime);
		cur_rot_speed = Mathf.Lerp(cur_rot_speed, dest_rot_speed, 5 * deltatime);
	}
	public virtual void UpdateAnimation(float deltatime)
	{
		if (!(bool)switch_anim_state)
			return;
		switch_anim_state = false;
		cur_animstate = dest_animstate;
		if (cur_animstate != AnimState.Empty)
			animation.CrossFade(cur_animstate.ToString());
	}
	public virtual void UpdateIdling(float deltatime)
	{
		if ((float)(time_till_next_anim_change = (float)time_till_next_anim_change - deltatime) < 0)
		{
			time_till_next_anim_change = Random.Range(1f, 3f);
			StartAnimation(Random.value < 0.5f ? AnimState.Idle1 : AnimState.Idle2);
		}
		// When the pause set in UpdateFollowWP runs out, the character walks forward again.
		if ((float)(cur_idletimer = (float)cur_idletimer - deltatime) > 0)
			return;
		cur_aistate = AIState.MovingWPForward;
		StartAnimation(AnimState.Walking);
	}
	public virtual void UpdateWavingToPlayer(float deltatime)
	{
		if ((float)(cur_wavetimer = (float)cur_wavetimer - deltatime) > 0)
			return;
		cur_aistate = AIState.MovingWPForward;
		StartAnimation(AnimState.Walking);
	}
	public virtual void UpdateFollowWP(float deltatime, int followdir)
	{
		// Acts only when within 0.5 units of the current waypoint.
		if (Vector3.Distance(transform.position, cur_wp.transform.position) > 0.5f)
			return;
		var wp = cur_wp.GetComponent<AutoWayPoint>();
		var next = followdir > 0 ? wp.next_waypoint : wp.prev_waypoint;
		// Half the time, a branch waypoint is taken at a run. Otherwise, at the end of the chain
		// the direction flips with a Turn clip, taking effect next frame at the same waypoint.
		// Failing both, 20% of the time the character pauses for 2–4 s and then resumes forward;
		// otherwise it walks to the next waypoint.
		if (wp.leave_to_set != null && Random.value < 0.5f)
		{
			cur_wp = wp.leave_to_set.gameObject;
			cur_aistate = AIState.MovingToNextSet;
			StartAnimation(AnimState.Running);
		}
		else if (next == null)
		{
			cur_aistate = followdir > 0 ? AIState.MovingWPBackward : AIState.MovingWPForward;
			StartAnimation(AnimState.Turn);
		}
		else if (Random.value < 0.2f)
		{
			cur_idletimer = Random.Range(2f, 4f);
			cur_aistate = AIState.Idling;
			StartAnimation(AnimState.Idle1);
		}
		else
		{
			cur_wp = next.gameObject;
			StartAnimation(AnimState.Walking);
		}
	}
	public virtual void UpdateMoveToNextSet(float deltatime)
	{
		// Reaching the branch waypoint resumes forward following from there.
		if (Vector3.Distance(transform.position, cur_wp.transform.position) > 0.5f)
			return;
		cur_aistate = AIState.MovingWPForward;
		StartAnimation(AnimState.Walking);
	}
	public virtual void UpdateShadow()
	{
		thisShadow.transform.position = new Vector3(transform.position.x, 0, transform.position.z);
	}
	public virtual void Main()
	{
	}
}
