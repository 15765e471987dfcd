/*
 * Drives an exploration scene across several valleys as a state machine on curcam_state. Update
 * moves or aims the camera, then sends UpdateCam<State> and Update<State> messages. After an
 * optional intro, each valley shows one followed character and four spawned props. Tapping a prop
 * plays its sound, sends the character toward it and lets movable props be dragged. After
 * valleytime seconds the next character in names order walks in, the two hug at a meeting point,
 * and the next valley starts with that character followed. After the last valley, taps trigger
 * group hugs before the scene exits.
 */
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Pairs a camera placement with one waypoint per character, in names order. views and
/// meetingpoint_views are matched by valley index.
/// </summary>
[System.Serializable]
public class HMViewStruct
{
	public GameObject camera;
	public GameObject[] starting_wps;
}

[System.Serializable]
public class HillsManager : MonoBehaviour
{
	private int touchCount;
	public GameObject loadingscreen_obj;
	/// <summary>
	/// Number of taps needed in AgainView to start a group hug. touchCount is reset whenever an
	/// AgainView round begins.
	/// </summary>
	public int againview_touchcount;
	public int curview_index;
	public HMViewStruct[] views;
	public HMViewStruct[] meetingpoint_views;
	public GameObject curcam;
	/// <summary>
	/// Index into names of the character the current valley follows. curpartner_tubby is always the
	/// next index modulo four, as set in Start and kept by UpdateTubbyMeetFadeOut.
	/// </summary>
	public int curfollowing_tubby;
	public int curpartner_tubby;
	public GameObject curfollowing_tubby_object;
	public GameObject curpartner_tubby_object;
	public float tubbyentrance_timer;
	private bool trigger_again_again;
	public AudioClip themeClip;
	public AudioClip introthemeClip;
	public GameObject tbobj_bag;
	public GameObject tbobj_ball;
	public GameObject tbobj_bush;
	public GameObject tbobj_crown;
	public GameObject tbobj_drum;
	public GameObject tbobj_flag;
	public GameObject tbobj_guitar;
	public GameObject tbobj_hat;
	public GameObject tbobj_littlelamb;
	public GameObject tbobj_scooter;
	public GameObject tbobj_talkingflowers;
	public GameObject tbobj_tree;
	public GameObject tbobj_wateringcan;
	public GameObject tbobj_bear;
	public GameObject tbobj_lion;
	public GameObject tbobj_bouncyball;
	public GameObject tbobj_springyflag;
	public GameObject tbobj_windmill;
	/// <summary>
	/// These four counters switch between a prop's two clips on successive taps.
	/// </summary>
	public int flower_sequence;
	public int lion_sequence;
	public int bear_sequence;
	public int hat_sequence;
	public AudioClip clipObj_sheep;
	public AudioClip clipObj_flag1;
	public AudioClip clipObj_flag2;
	public AudioClip clipObj_genfx1;
	public AudioClip clipObj_genfx2;
	public AudioClip clipObj_genfx3;
	public AudioClip clipObj_guitar;
	public AudioClip clipObj_can1;
	public AudioClip clipObj_can2;
	public AudioClip clipObj_drum1;
	public AudioClip clipObj_drum2;
	public AudioClip clipObj_ballbounce;
	public AudioClip clipObj_scooter;
	public AudioClip clipObj_talkingflowers;
	public AudioClip clipObj_talkingflowers2;
	public AudioClip clipObj_windmill;
	public GameObject sceneObj_Valley1;
	public GameObject sceneObj_Valley2;
	public GameObject sceneObj_Valley3;
	public GameObject sceneObj_Valley4;
	public AudioClip clipVO_timetoexplore;
	public AudioClip clipVO_tapobject1;
	public AudioClip clipVO_tapobject2;
	public AudioClip clipVO_tapobject3;
	public AudioClip clipVO_tapmultipleobjects1;
	public AudioClip clipVO_tapmultipleobjects2;
	public AudioClip clipVO_tapmultipleobjects3;
	public AudioClip clipVO_tapmultipleobjects4;
	public AudioClip clipVO_hug1;
	public AudioClip clipVO_hug2;
	public AudioClip clipVO_hug3;
	public AudioClip clipObj_hat;
	public AudioClip clipObj_hat2;
	public AudioClip clipObj_lion1;
	public AudioClip clipObj_lion2;
	public AudioClip clipObj_bear1;
	public AudioClip clipObj_bear2;
	public AudioClip clipVO_hello_dipsy;
	public AudioClip clipVO_hello_laalaa;
	public AudioClip clipVO_hello_po;
	public AudioClip clipVO_hello_tinkywinky;
	public AudioClip clipVO_whereisfavourite_dipsy;
	public AudioClip clipVO_whereisfavourite_laalaa;
	public AudioClip clipVO_whereisfavourite_po;
	public AudioClip clipVO_whereisfavourite_tinkywinky;
	public AudioClip clipVO_bighug;
	private HMCameraState curcam_state;
	private GameObject curcam_lookatobject;
	private float curcam_timer;
	private float lasttouch_timer;
	private bool touch_doubletap;
	private int doubletap_pos;
	private int lastobject_size;
	private int ball_sound;
	private int numtouches;
	private GameObject heldobject_obj;
	private Transform heldobject_position;
	/// <summary>
	/// Drag state for a movable prop: the last touch position and the x/z range taken from the
	/// children of its placement point.
	/// </summary>
	private float heldobject_mousexpos;
	private float heldobject_destx;
	private float heldobject_minx;
	private float heldobject_maxx;
	private float heldobject_mouseypos;
	private float heldobject_desty;
	private float heldobject_miny;
	private float heldobject_maxy;
	private int heldobject_type;
	private bool played_hello_tubby_sound;
	private bool played_whereisfavourite_tubby_sound;
	private float meetingpoint_timer;
	private float returntomainmenu_timer;
	private float lastobjectlookat_timer;
	private float endhills_timer;
	private float endintro_timer;
	private float runningtime;
	private float valleytime;
	private int lookat_object_index;
	private float partnertubby_timer;
	private int numtubby_meets;
	private int numagain_again_seqs;
	private bool played_tubby_lookat_anim;
	private int num_drum_beats;
	private bool played_hug_vo;
	private bool played_hug_bighug_vo;
	private GameObject newobj0;
	private GameObject newobj1;
	private GameObject newobj2;
	private GameObject newobj3;
	private GameObject newobj4;
	private AudioClip obj0_audioclip;
	private AudioClip obj1_audioclip;
	private AudioClip obj2_audioclip;
	private AudioClip obj3_audioclip;
	private AudioClip obj4_audioclip;
	private GameObject obj0_placement_pos;
	private GameObject obj1_placement_pos;
	private GameObject obj2_placement_pos;
	private GameObject obj3_placement_pos;
	private int obj0_canmove;
	private int obj1_canmove;
	private int obj2_canmove;
	private int obj3_canmove;
	private int obj4_canmove;
	private AudioClip lastobject_audioclip;
	private int lastobject_canmove;
	private GameObject lastobject_placement_pos;
	private AudioSource ptrCameraAudioSource;
	private AudioSource ptrCameraFxSource;
	private AudioSource ptrCameraFx2Source;
	private AudioSource ptrCameraFx3Source;
	private AudioSource ptrCameraFx4Source;
	private AudioSource ptrCameraFx5Source;
	private AudioSource ptrCameraFx6Source;
	private AudioSource ptrCameraFx7Source;
	private HMTubbyState partnertubby_state;
	private float camlerp_pos_speed;
	private float camlerp_rot_speed;
	private bool campos_snap;
	private bool played_ooooh_sound;
	private bool played_ehoh_sound;
	private bool played_ehoh_sound_intro;
	private bool play_tap_vo_sound;
	private bool tap_vo_multiple;
	private float tap_vo_sound_prohibit_timer;
	private float tap_vo_sound_delay;
	private bool playing_ball_soundfx;
	private bool playing_ball2_soundfx;
	private bool playing_drum_soundfx;
	private int ball_soundfx_count;
	private int ball2_soundfx_count;
	private float ball_soundfx_timer;
	private float ball2_soundfx_timer;
	private int drum_soundfx_count;
	private float drum_soundfx_timer;
	/// <summary>
	/// Valley counter. It picks the view and the valley scene object, and ends the valley run once
	/// it reaches views.Length.
	/// </summary>
	private int glob_valley_index;
	/// <summary>
	/// Pool of prop indices still free for random placement. Each drawn index is removed, so a prop
	/// type appears at most once per run.
	/// </summary>
	private UnityScript.Lang.Array tobj_indices;
	private int tobj_index;
	/// <summary>
	/// Prop prefabs. Their order is shared with the clip table in UpdateTubbyObjects and with the
	/// favourite table {0, 7, 1, 9}, which is indexed by character.
	/// </summary>
	private object[] tubbyobjects;
	public bool skip_intro;
	/// <summary>
	/// Target that Update eases the camera toward outside the look-at states. campos_snap makes the
	/// next Update jump there instead.
	/// </summary>
	private Transform curcam_dest;
	static string[] names = { "TinkyWinky", "Dipsy", "LaaLaa", "Po" };
	public virtual void Awake()
	{
		curcam = Camera.main.gameObject;
		ptrCameraAudioSource = curcam.GetComponents<AudioSource>()[0];
		ptrCameraFxSource = curcam.GetComponents<AudioSource>()[1];
	}
	public virtual void Start()
	{
		tubbyobjects = new object[] { tbobj_bag, tbobj_ball, tbobj_bush, tbobj_crown, tbobj_drum, tbobj_flag, tbobj_guitar, tbobj_hat, tbobj_littlelamb, tbobj_scooter, tbobj_talkingflowers, tbobj_tree, tbobj_wateringcan, tbobj_bear, tbobj_lion, tbobj_bouncyball, tbobj_springyflag, tbobj_windmill };
		tobj_indices = new UnityScript.Lang.Array();
		// The pool takes indices 2 to 17 except 7 and 9, which leaves 14 entries. The four
		// favourite props (0, 1, 7, 9) are therefore never drawn at random.
		for (int i = 2; i < tubbyobjects.Length; i++)
			if (i != 7 && i != 9)
				tobj_indices.Add(i);
		curpartner_tubby = (curfollowing_tubby + 1) % names.Length;
		valleytime = 20;
		// With skip_intro, FadeToMainView proceeds on its first call because the timer is already
		// 0. Otherwise IntroView lasts 5 s at the first meeting view.
		curcam_timer = skip_intro ? 0 : 5;
		curcam_state = skip_intro ? HMCameraState.FadeToMainView : HMCameraState.IntroView;
		if (skip_intro)
			return;
		ptrCameraAudioSource.PlayOneShot(introthemeClip);
		MoveTubbiesToIntroWaypoints(true);
		curcam_dest = meetingpoint_views[0].camera.transform;
		campos_snap = true;
	}
	public virtual void MoveTubbiesToIntroWaypoints( bool snaptubby_rotation )
	{
		for (int i = 0; i < names.Length; i++)
		{
			var tubby = GameObject.Find(names[i]).GetComponent<TubbyHillsActivity>();
			// Mode 0 leaves each character idling in place. Character i greets after i + 1
			// seconds, so the four greetings come 1 s apart.
			tubby.SetStartingWP(meetingpoint_views[0].starting_wps[i], 0, snaptubby_rotation);
			tubby.PlayHelloSound(i, i + 1);
		}
	}
	public virtual void MoveTubbiesToAgainAgainWaypoints( bool again_intro )
	{
		// Either way the entry at views.Length - 1 is used, so meetingpoint_views needs at least
		// as many entries as views. With again_intro the characters snap to their waypoints;
		// otherwise they run there.
		for (int i = 0; i < names.Length; i++)
			GameObject.Find(names[i]).GetComponent<TubbyHillsActivity>().SetAgainAgainWP((again_intro ? meetingpoint_views : views)[views.Length - 1].starting_wps[i], 0, again_intro);
	}
	public virtual void checkOrientation()
	{
		loadingscreen_obj.GetComponent<LoadingScreenScript>().checkOrientation();
	}
	public virtual void Update()
	{
		checkOrientation();
		UpdateTouches();
		UpdateSpecialFX();
		// In these three states the camera keeps its position and only turns toward
		// curcam_lookatobject. Elsewhere it eases toward curcam_dest, covering deltaTime of the
		// position gap and 2 × deltaTime of the rotation gap each frame.
		if (curcam_state == HMCameraState.LookingAtTubby || curcam_state == HMCameraState.MovingToObjectFocus || curcam_state == HMCameraState.FocusOnObject)
			PointCameraAtTubby(0);
		else if (curcam_dest != null)
		{
			curcam.transform.position = campos_snap ? curcam_dest.position : Vector3.Lerp(curcam.transform.position, curcam_dest.position, Time.deltaTime);
			curcam.transform.rotation = campos_snap ? curcam_dest.rotation : Quaternion.Slerp(curcam.transform.rotation, curcam_dest.rotation, 2 * Time.deltaTime);
			campos_snap = false;
		}
		var state = curcam_state.ToString();
		SendMessage("UpdateCam" + state, SendMessageOptions.DontRequireReceiver);
		SendMessage("Update" + state, SendMessageOptions.DontRequireReceiver);
	}
	public virtual void UpdateSpecialFX()
	{
		// A ball tap queues four bounces. Each expiry plays one bounce and rearms the timer for
		// 0.5 s, and the pre-decrement stops after the fourth (4→3→2→1→0).
		if (playing_ball_soundfx && (ball_soundfx_timer -= Time.deltaTime) < 0)
		{
			ptrCameraFxSource.PlayOneShot(clipObj_ballbounce);
			ball_soundfx_timer = 0.5f;
			playing_ball_soundfx = --ball_soundfx_count > 0;
		}
		// The drum works the same way with 0.4 s gaps. num_drum_beats keeps its parity across
		// taps, so the two clips keep alternating.
		if (playing_drum_soundfx && (drum_soundfx_timer -= Time.deltaTime) < 0)
		{
			ptrCameraFxSource.PlayOneShot(num_drum_beats++ % 2 == 0 ? clipObj_drum1 : clipObj_drum2);
			drum_soundfx_timer = 0.4f;
			playing_drum_soundfx = --drum_soundfx_count > 0;
		}
	}
	public virtual void UpdateTouches()
	{
		lasttouch_timer += Time.deltaTime;
		RaycastHit hit;
		foreach (var t in Input.touches)
			if (t.phase == TouchPhase.Began)
			{
				int pos = t.position.y < Screen.height * 0.8f ? 0 : t.position.x < Screen.width * 0.2f ? 1 : t.position.x > Screen.width * 0.8f ? 2 : 0;
				touch_doubletap = pos > 0 && pos == doubletap_pos && lasttouch_timer < 0.5f;
				doubletap_pos = pos;
				lasttouch_timer = 0;
				// Every new touch in any state counts toward the AgainView threshold.
				touchCount++;
				// Only a tap on the followed character, and only in MainView, makes it wave while
				// the camera tracks it for 4 s.
				if (curcam_state == HMCameraState.MainView && Physics.Raycast(curcam.camera.ScreenPointToRay(t.position), out hit) && hit.transform.gameObject == curfollowing_tubby_object)
				{
					curfollowing_tubby_object.GetComponent<TubbyHillsActivity>().OnTouched();
					curcam_lookatobject = curfollowing_tubby_object;
					curcam_timer = 4;
					curcam_state = HMCameraState.LookingAtTubby;
				}
			}
			else if (t.phase == TouchPhase.Ended)
				heldobject_obj = null;
			else if (heldobject_obj != null)
			{
				// Any touch that is neither beginning nor ending drags the held prop. Screen
				// movement × 0.025 maps screen x to world x and screen y to world z, so moving 40
				// pixels right moves the prop 1 unit along x.
				var to = heldobject_obj.transform.position + new Vector3(t.position.x - heldobject_mousexpos, 0, t.position.y - heldobject_mouseypos) * 0.025f;
				// Min and Max put the bounds in order, whichever placement child lies further
				// along.
				heldobject_destx = Mathf.Clamp(to.x, Mathf.Min(heldobject_minx, heldobject_maxx), Mathf.Max(heldobject_minx, heldobject_maxx));
				heldobject_desty = Mathf.Clamp(to.z, Mathf.Min(heldobject_miny, heldobject_maxy), Mathf.Max(heldobject_miny, heldobject_maxy));
				heldobject_obj.transform.position = new Vector3(heldobject_destx, to.y, heldobject_desty);
				// Storing the touch position means the next frame moves the prop by the new delta
				// only.
				heldobject_mousexpos = t.position.x;
				heldobject_mouseypos = t.position.y;
			}
		if (!touch_doubletap)
			return;
		touch_doubletap = false;
		returntomainmenu_timer = 1.5f;
		curcam.GetComponent<FadeInOut>().fadeOut();
		curcam_state = HMCameraState.ReturnToMainMenu;
	}
	/// <summary>
	/// Two seconds after the fade begins, the loading screen object is activated.
	/// </summary>
	public virtual void UpdateExitHills()
	{
		if ((endhills_timer -= Time.deltaTime) > 0)
			return;
		loadingscreen_obj.active = true;
		curcam_state = HMCameraState.LoadingLevel;
	}
	public virtual void UpdateCamReturnToMainMenu()
	{
		if ((returntomainmenu_timer -= Time.deltaTime) < 0)
			Application.LoadLevel(0);
	}
	/// <summary>
	/// Two seconds after leaving the meeting point, the screen fades for 1.5 s before the roles
	/// rotate.
	/// </summary>
	public virtual void UpdateCamLeavingMeetingPoint()
	{
		if ((curcam_timer -= Time.deltaTime) > 0)
			return;
		curcam.GetComponent<FadeInOut>().fadeOut();
		curcam_timer = 1.5f;
		curcam_state = HMCameraState.TubbyMeetFadeOut;
	}
	/// <summary>
	/// After 4 s at the meeting point, the partner plays its run-away clip and runs back to its
	/// start in this valley while the camera returns to the valley view.
	/// </summary>
	public virtual void UpdateCamInMeetingPoint()
	{
		if ((meetingpoint_timer -= Time.deltaTime) > 0)
			return;
		curpartner_tubby_object.GetComponent<TubbyHillsActivity>().SetAgainAgainWP(views[curview_index].starting_wps[curpartner_tubby], 0, false);
		partnertubby_state = HMTubbyState.MovingOut;
		curcam_dest = views[curview_index].camera.transform;
		curcam_timer = 2;
		curcam_state = HMCameraState.LeavingMeetingPoint;
	}
	/// <summary>
	/// The camera eases toward the meeting view for 4 s before the meeting begins.
	/// </summary>
	public virtual void UpdateCamMovingToMeetingPoint()
	{
		if ((curcam_timer -= Time.deltaTime) > 0)
			return;
		meetingpoint_timer = 4;
		curcam_state = HMCameraState.InMeetingPoint;
	}
	public virtual void UpdateCamLookingAtTubby()
	{
		curcam_timer -= Time.deltaTime;
		// The greeting plays on the first frame. Both clip tables are in names order.
		if (!played_hello_tubby_sound)
			ptrCameraAudioSource.PlayOneShot(new[] { clipVO_hello_tinkywinky, clipVO_hello_dipsy, clipVO_hello_laalaa, clipVO_hello_po }[curfollowing_tubby]);
		played_hello_tubby_sound = true;
		// The second clip comes 2 s into the 4 s look, after which MainView resumes.
		if (!played_whereisfavourite_tubby_sound && curcam_timer < 2)
		{
			ptrCameraAudioSource.PlayOneShot(new[] { clipVO_whereisfavourite_tinkywinky, clipVO_whereisfavourite_dipsy, clipVO_whereisfavourite_laalaa, clipVO_whereisfavourite_po }[curfollowing_tubby]);
			played_whereisfavourite_tubby_sound = true;
		}
		if (curcam_timer < 0)
			curcam_state = HMCameraState.MainView;
	}
	public virtual void UpdateMovingToObjectFocus()
	{
		// Waits until the character is within 1.6 units of the prop. MoveToObject stops it at 1.5,
		// so this distance can be reached.
		if (Vector3.Distance(curfollowing_tubby_object.transform.position, curcam_lookatobject.transform.position) > 1.6f)
			return;
		var tubby = curfollowing_tubby_object.GetComponent<TubbyHillsActivity>();
		// Spawned props keep their prefab's name plus a suffix, so a prefix match identifies the
		// character's favourite prop.
		var favourite = curcam_lookatobject.name.StartsWith(((GameObject)tubbyobjects[new[] { 0, 7, 1, 9 }[curfollowing_tubby]]).name);
		// side is the character-to-prop offset projected on the camera's right axis. Beyond ±0.5
		// the character looks that way, and a favourite always turns left or right (right when
		// side ≥ 0). Other props near the centre get a plain look; for example, side −0.3 gives a
		// plain look, or a left look for a favourite.
		var side = Vector3.Dot(curcam_lookatobject.transform.position - curfollowing_tubby_object.transform.position, curcam.transform.rotation * Vector3.right);
		if (side < -0.5f || favourite && side < 0)
			tubby.SetLookAtLeftAnim(favourite, Random.Range(0, 3));
		else if (side > 0.5f || favourite)
			tubby.SetLookAtRightAnim(favourite, Random.Range(0, 3));
		else
			tubby.SetLookAtAnim();
		// The focus lasts 3 s, then MovingFromObjectFocus lasts 1 s, and the camera stays turned
		// toward the prop throughout.
		curcam_timer = 3;
		curcam_state = HMCameraState.FocusOnObject;
	}
	public virtual void UpdateFocusOnObject()
	{
		if ((curcam_timer -= Time.deltaTime) > 0)
			return;
		curcam_timer = 1;
		curcam_state = HMCameraState.MovingFromObjectFocus;
	}
	public virtual void UpdateMovingFromObjectFocus()
	{
		if ((curcam_timer -= Time.deltaTime) < 0)
			curcam_state = HMCameraState.MainView;
	}
	public virtual void UpdateWaitingForTubbiesToMeet()
	{
		// While the partner walks in, only distance matters. CheckForCloseTubbies switches the
		// partner to GreetingTubby and sets a 3 s hug.
		if (partnertubby_state == HMTubbyState.MovingIn)
		{
			CheckForCloseTubbies();
			return;
		}
		if ((curcam_timer -= Time.deltaTime) > 0)
			return;
		// After the hug, both characters run to this valley's meeting waypoints and the camera
		// follows for 4 s.
		curfollowing_tubby_object.GetComponent<TubbyHillsActivity>().SetMeetingPlaceWP(meetingpoint_views[curview_index].starting_wps[curfollowing_tubby]);
		curpartner_tubby_object.GetComponent<TubbyHillsActivity>().SetMeetingPlaceWP(meetingpoint_views[curview_index].starting_wps[curpartner_tubby]);
		curcam_dest = meetingpoint_views[curview_index].camera.transform;
		curcam_timer = 4;
		curcam_state = HMCameraState.MovingToMeetingPoint;
	}
	public virtual void UpdateTubbyMeetFadeOut()
	{
		if ((curcam_timer -= Time.deltaTime) > 0)
			return;
		// The props are removed only after the fade has finished.
		DestroyOldObjects();
		// The partner becomes the followed character and the next index becomes the partner.
		// curpartner_tubby_object still refers to the old partner.
		curfollowing_tubby = curpartner_tubby;
		curpartner_tubby = (curpartner_tubby + 1) % names.Length;
		numtubby_meets++;
		// Pre-increment: with four views, the fourth meeting makes glob_valley_index 4 and moves
		// to AgainView. Otherwise FadeToMainView proceeds on the next frame, since curcam_timer is
		// already at or below 0.
		curcam_state = ++glob_valley_index < views.Length ? HMCameraState.FadeToMainView : HMCameraState.AgainView;
		if (curcam_state == HMCameraState.FadeToMainView)
			return;
		// All characters snap to the last meeting view, the last partner says its again clip after
		// 1 s, the camera snaps there and fades in, and the tap count restarts.
		MoveTubbiesToAgainAgainWaypoints(true);
		curpartner_tubby_object.GetComponent<TubbyHillsActivity>().PlaySoundAgainDelayed(1);
		curcam_dest = meetingpoint_views[views.Length - 1].camera.transform;
		campos_snap = true;
		curcam.GetComponent<FadeInOut>().fadeIn();
		touchCount = 0;
	}
	public virtual void PlayTouchedObjectSound( int obj_index )
	{
		var clip = new[] { obj0_audioclip, obj1_audioclip, obj2_audioclip, obj3_audioclip }[obj_index];
		// Ball and drum clips start the repeated effects in UpdateSpecialFX instead of playing
		// once here.
		if (clip == clipObj_ballbounce)
			(playing_ball_soundfx, ball_soundfx_count) = (true, 4);
		else if (clip == clipObj_drum1)
			(playing_drum_soundfx, drum_soundfx_count) = (true, 4);
		else
		{
			// Post-increment: the first tap (counter 0) plays the base clip and the second plays
			// the alternate, so taps 1, 2 and 3 give base, alternate, base.
			if (clip == clipObj_talkingflowers && flower_sequence++ % 2 == 1)
				clip = clipObj_talkingflowers2;
			if (clip == clipObj_lion1 && lion_sequence++ % 2 == 1)
				clip = clipObj_lion2;
			if (clip == clipObj_bear1 && bear_sequence++ % 2 == 1)
				clip = clipObj_bear2;
			if (clip == clipObj_hat && hat_sequence++ % 2 == 1)
				clip = clipObj_hat2;
			ptrCameraFxSource.PlayOneShot(clip);
		}
	}
	public virtual void UpdateCamReturningFromObject()
	{
	}
	public virtual void UpdateCamLookingAtObject()
	{
	}
	public virtual void DestroyOldObjects()
	{
		// Clears the previous valley's props and drops any prop still held by a drag.
		foreach (var obj in new[] { newobj0, newobj1, newobj2, newobj3 })
			Destroy(obj);
		heldobject_obj = null;
	}
	public virtual void UpdateFadeToMainView()
	{
		if ((curcam_timer -= Time.deltaTime) > 0)
			return;
		// Runs once curcam_timer expires. The followed character is placed in mode 1, so it starts
		// walking its waypoint chain.
		curview_index = glob_valley_index;
		curcam_dest = views[curview_index].camera.transform;
		campos_snap = true;
		curfollowing_tubby_object = GameObject.Find(names[curfollowing_tubby]);
		curfollowing_tubby_object.GetComponent<TubbyHillsActivity>().SetStartingWP(views[curview_index].starting_wps[curfollowing_tubby], 1, true);
		UpdateTubbyObjects();
		ptrCameraAudioSource.PlayOneShot(themeClip);
		ptrCameraAudioSource.PlayOneShot(clipVO_timetoexplore);
		// Per-valley flags and timers restart here. numtouches does not, so the hint choice
		// reflects taps made in any valley.
		played_hello_tubby_sound = played_whereisfavourite_tubby_sound = false;
		runningtime = tap_vo_sound_delay = 0;
		curcam.GetComponent<FadeInOut>().fadeIn();
		curcam_state = HMCameraState.MainView;
	}
	public virtual void UpdateAudioClips()
	{
		// A hint plays after 10 s without a prop tap, because ProcessObjectTouched resets the
		// delay on every tap. Once any prop has been tapped, the multiple-object hints are used.
		// The integer Range picks 0–3 or 0–2.
		if ((tap_vo_sound_delay += Time.deltaTime) < 10)
			return;
		tap_vo_sound_delay = 0;
		ptrCameraAudioSource.PlayOneShot(numtouches > 0 ? new[] { clipVO_tapmultipleobjects1, clipVO_tapmultipleobjects2, clipVO_tapmultipleobjects3, clipVO_tapmultipleobjects4 }[Random.Range(0, 4)] : new[] { clipVO_tapobject1, clipVO_tapobject2, clipVO_tapobject3 }[Random.Range(0, 3)]);
	}
	public virtual void UpdateCamIntroRunAway()
	{
		// Three seconds after the others run off, a 1 s fade leads to the first valley.
		if ((curcam_timer -= Time.deltaTime) > 0)
			return;
		curcam.GetComponent<FadeInOut>().fadeOut();
		curcam_timer = 1;
		curcam_state = HMCameraState.FadeToMainView;
	}
	public virtual void UpdateCamAgainRunAway()
	{
		// After the final run-away, a 2 s fade leads to ExitHills.
		if ((curcam_timer -= Time.deltaTime) > 0)
			return;
		curcam.GetComponent<FadeInOut>().fadeOut();
		endhills_timer = 2;
		curcam_state = HMCameraState.ExitHills;
	}
	public virtual void UpdateCamIntroView()
	{
		if ((curcam_timer -= Time.deltaTime) > 0)
			return;
		// After 5 s the other three characters run to their waypoints in the first valley, while
		// the followed one stays.
		for (int i = 0; i < names.Length; i++)
			if (i != curfollowing_tubby)
				GameObject.Find(names[i]).GetComponent<TubbyHillsActivity>().SetAgainAgainWP(views[0].starting_wps[i], 0, false);
		curcam_timer = 3;
		curcam_state = HMCameraState.IntroRunAway;
	}
	public virtual void UpdateCamAgainViewHugging()
	{
		if ((curcam_timer -= Time.deltaTime) > 0)
			return;
		touchCount = 0;
		// Pre-increment: after the first hug the characters snap back for another AgainView round.
		// After the second hug they run to the last valley's view waypoints and the scene ends.
		MoveTubbiesToAgainAgainWaypoints(++numagain_again_seqs < 2);
		curcam_timer = 3;
		curcam_state = numagain_again_seqs < 2 ? HMCameraState.AgainView : HMCameraState.AgainRunAway;
	}
	public virtual void UpdateCamAgainView()
	{
		// Checks each frame until touchCount reaches againview_touchcount, then makes every
		// TubbyHillsActivity in the scene hug.
		if (!(trigger_again_again = touchCount >= againview_touchcount))
			return;
		foreach (TubbyHillsActivity t in FindObjectsOfType(typeof(TubbyHillsActivity)))
			t.SetHuggingAnim();
		ptrCameraAudioSource.PlayOneShot(clipVO_bighug);
		curcam_timer = 3;
		curcam_state = HMCameraState.AgainViewHugging;
	}
	public virtual void UpdateTubbyObjects()
	{
		var valleys = new[] { sceneObj_Valley1, sceneObj_Valley2, sceneObj_Valley3, sceneObj_Valley4 };
		// Runs parallel to tubbyobjects by index and gives each prop its tap clip.
		var clips = new[] { clipObj_genfx1, clipObj_ballbounce, clipObj_genfx2, clipObj_genfx3, clipObj_drum1, clipObj_flag1, clipObj_guitar, clipObj_hat, clipObj_sheep, clipObj_scooter, clipObj_talkingflowers, clipObj_genfx2, clipObj_can1, clipObj_bear1, clipObj_lion1, clipObj_ballbounce, clipObj_flag2, clipObj_windmill };
		var objs = new GameObject[4];
		var places = new GameObject[4];
		var audio = new AudioClip[4];
		var canmove = new int[4];
		// Only the current valley stays active, so glob_valley_index must be below 4.
		for (int i = 0; i < valleys.Length; i++)
			valleys[i].active = i == glob_valley_index;
		int n = 0;
		// Each child of the valley is one placement point. The arrays below hold at most four.
		foreach (Transform place in valleys[glob_valley_index].transform)
		{
			// The first placement always gets the followed character's favourite prop. The rest
			// are drawn from the pool, whose 14 indices cap how many random props a run can place.
			tobj_index = n == 0 ? new[] { 0, 7, 1, 9 }[curfollowing_tubby] : (int)tobj_indices[Random.Range(0, tobj_indices.length)];
			tobj_indices.Remove(tobj_index);
			objs[n] = (GameObject)Instantiate((GameObject)tubbyobjects[tobj_index], place.position, place.rotation);
			places[n] = place.gameObject;
			audio[n] = clips[tobj_index];
			// Props at indices 1, 8, 9 and 15 can be dragged.
			canmove[n++] = tobj_index == 1 || tobj_index == 8 || tobj_index == 9 || tobj_index == 15 ? 1 : 0;
		}
		(newobj0, newobj1, newobj2, newobj3) = (objs[0], objs[1], objs[2], objs[3]);
		(obj0_placement_pos, obj1_placement_pos, obj2_placement_pos, obj3_placement_pos) = (places[0], places[1], places[2], places[3]);
		(obj0_audioclip, obj1_audioclip, obj2_audioclip, obj3_audioclip) = (audio[0], audio[1], audio[2], audio[3]);
		(obj0_canmove, obj1_canmove, obj2_canmove, obj3_canmove) = (canmove[0], canmove[1], canmove[2], canmove[3]);
	}
	public virtual void PointCameraAtTubby( int camera_mode )
	{
		var look = Quaternion.LookRotation(curcam_lookatobject.transform.position - curcam.transform.position);
		// Mode 1 snaps the rotation. Update passes 0, which covers 2 × deltaTime of the gap each
		// frame.
		curcam.transform.rotation = camera_mode == 1 ? look : Quaternion.Slerp(curcam.transform.rotation, look, 2 * Time.deltaTime);
	}
	public virtual void CheckForCloseTubbies()
	{
		// At 1.5 units or less, both characters hug and a hug clip plays, cycling through three
		// clips by numtubby_meets.
		if (Vector3.Distance(curfollowing_tubby_object.transform.position, curpartner_tubby_object.transform.position) > 1.5f)
			return;
		curfollowing_tubby_object.GetComponent<TubbyHillsActivity>().SetHuggingAnim();
		curpartner_tubby_object.GetComponent<TubbyHillsActivity>().SetHuggingAnim();
		ptrCameraAudioSource.PlayOneShot(new[] { clipVO_hug1, clipVO_hug2, clipVO_hug3 }[numtubby_meets % 3]);
		// GreetingTubby makes UpdateWaitingForTubbiesToMeet count down the 3 s hug instead of
		// checking distance again.
		partnertubby_state = HMTubbyState.GreetingTubby;
		curcam_timer = 3;
	}
	public virtual void MoveTowardsNearObject()
	{
		curfollowing_tubby_object.GetComponent<TubbyHillsActivity>().MoveToObject(curcam_lookatobject.transform);
	}
	public virtual void StartOtherTubbyEntrance()
	{
		curpartner_tubby_object = GameObject.Find(names[curpartner_tubby]);
		var partner = curpartner_tubby_object.GetComponent<TubbyHillsActivity>();
		// The partner appears idling at its waypoint in this view, then runs toward the followed
		// character's object, which may still be moving.
		partner.SetStartingWP(views[curview_index].starting_wps[curpartner_tubby], 0, true);
		partner.SetMeetingPlaceWP(curfollowing_tubby_object);
		partnertubby_state = HMTubbyState.MovingIn;
		curcam_state = HMCameraState.WaitingForTubbiesToMeet;
	}
	public virtual void UpdateCamMainView()
	{
		CheckForObjectTouches(true);
		UpdateAudioClips();
		// CheckForObjectTouches may already have switched to MovingToObjectFocus during this call,
		// and the state check keeps the entrance from overriding that. runningtime only grows
		// while in MainView.
		if ((runningtime += Time.deltaTime) > valleytime && curcam_state == HMCameraState.MainView)
			StartOtherTubbyEntrance();
	}
	public virtual void CheckForObjectTouches( bool move_tubby_towards_object )
	{
		var objs = new[] { newobj0, newobj1, newobj2, newobj3 };
		RaycastHit hit;
		// A tap that hits one of the four props processes it, holds it for dragging if it is
		// movable, sends the character toward it and focuses the camera on it.
		foreach (var t in Input.touches)
			if (t.phase == TouchPhase.Began && Physics.Raycast(curcam.camera.ScreenPointToRay(t.position), out hit))
				for (int i = 0; i < objs.Length; i++)
					if (hit.transform.gameObject == objs[i])
					{
						ProcessObjectTouched(i);
						heldobject_obj = lastobject_canmove == 1 ? objs[i] : null;
						heldobject_position = lastobject_placement_pos.transform;
						heldobject_mousexpos = t.position.x;
						heldobject_mouseypos = t.position.y;
						// Each child shifts the previous max into min. With two children, min
						// becomes the first child's coordinate and max the second's; for example,
						// children at x 2 and 5 give the range 2–5.
						foreach (Transform end in heldobject_position)
							(heldobject_minx, heldobject_maxx, heldobject_miny, heldobject_maxy) = (heldobject_maxx, end.position.x, heldobject_maxy, end.position.z);
						if (move_tubby_towards_object)
							MoveTowardsNearObject();
						curcam_state = HMCameraState.MovingToObjectFocus;
					}
	}
	public virtual void ProcessObjectTouched( int object_index )
	{
		curcam_lookatobject = new[] { newobj0, newobj1, newobj2, newobj3 }[object_index];
		lastobject_canmove = new[] { obj0_canmove, obj1_canmove, obj2_canmove, obj3_canmove }[object_index];
		lastobject_placement_pos = new[] { obj0_placement_pos, obj1_placement_pos, obj2_placement_pos, obj3_placement_pos }[object_index];
		// The prop needs an animation clip named Touched.
		curcam_lookatobject.animation.Play("Touched");
		PlayTouchedObjectSound(object_index);
		numtouches++;
		tap_vo_sound_delay = 0;
	}
	public virtual void Main()
	{
	}
}
