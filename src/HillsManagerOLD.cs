using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// HMViewStruct has the same fields as ViewStruct but is a separate type, so the two cannot be used
/// in place of each other.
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
	/// Set in the inspector, so the scene's saved value overrides any default.
	/// </summary>
	public int againview_touchcount;
	public int curview_index;
	public HMViewStruct[] views;
	public HMViewStruct[] meetingpoint_views;
	public GameObject curcam;
	/// <summary>
	/// These two are indices, while the _object fields below hold references. The two pairs are
	/// separate fields, so changing one does not update the other.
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
	/// These are public, so the inspector writes their starting values from the scene.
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
	/// <summary>
	/// The enum field starts at its zero value until it is assigned.
	/// </summary>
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
	private float heldobject_mousexpos;
	private float heldobject_destx;
	/// <summary>
	/// Min and max are separate fields with no shown relation, so code that clamps against them
	/// must not assume min is below max.
	/// </summary>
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
	/// <summary>
	/// These are int flags, not bools, so they start at 0.
	/// </summary>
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
	private int glob_valley_index;
	/// <summary>
	/// The field is null until assigned. UnityScript's Array stores elements as object, so values
	/// read back need casts.
	/// </summary>
	private UnityScript.Lang.Array tobj_indices;
	private int tobj_index;
	/// <summary>
	/// The array reference is null until something allocates it.
	/// </summary>
	private object[] tubbyobjects;
	/// <summary>
	/// Public, so the scene's saved value decides it. The default is false.
	/// </summary>
	public bool skip_intro;
	private Transform dummyTransform;
	public virtual void Awake()
	{
	}
	public virtual void Start()
	{
	}
	/// <summary>
	/// The bool parameter is passed in from the caller.
	/// </summary>
	public virtual void MoveTubbiesToIntroWaypoints( bool snaptubby_rotation )
	{
	}
	public virtual void MoveTubbiesToAgainAgainWaypoints( bool again_intro )
	{
	}
	public virtual void checkOrientation()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void UpdateSpecialFX()
	{
	}
	public virtual void UpdateTouches()
	{
	}
	public virtual void UpdateExitHills()
	{
	}
	public virtual void UpdateCamReturnToMainMenu()
	{
	}
	public virtual void UpdateCamLeavingMeetingPoint()
	{
	}
	public virtual void UpdateCamInMeetingPoint()
	{
	}
	public virtual void UpdateCamMovingToMeetingPoint()
	{
	}
	public virtual void UpdateCamLookingAtTubby()
	{
	}
	public virtual void UpdateMovingToObjectFocus()
	{
	}
	public virtual void UpdateFocusOnObject()
	{
	}
	public virtual void UpdateMovingFromObjectFocus()
	{
	}
	public virtual void UpdateWaitingForTubbiesToMeet()
	{
	}
	public virtual void UpdateTubbyMeetFadeOut()
	{
	}
	public virtual void PlayTouchedObjectSound( int obj_index )
	{
	}
	public virtual void UpdateCamReturningFromObject()
	{
	}
	public virtual void UpdateCamLookingAtObject()
	{
	}
	public virtual void DestroyOldObjects()
	{
	}
	public virtual void UpdateFadeToMainView()
	{
	}
	public virtual void UpdateAudioClips()
	{
	}
	public virtual void UpdateCamIntroRunAway()
	{
	}
	public virtual void UpdateCamAgainRunAway()
	{
	}
	public virtual void UpdateCamIntroView()
	{
	}
	public virtual void UpdateCamAgainViewHugging()
	{
	}
	public virtual void UpdateCamAgainView()
	{
	}
	public virtual void UpdateTubbyObjects()
	{
	}
	public virtual void PointCameraAtTubby( int camera_mode )
	{
	}
	public virtual void CheckForCloseTubbies()
	{
	}
	public virtual void MoveTowardsNearObject()
	{
	}
	public virtual void StartOtherTubbyEntrance()
	{
	}
	public virtual void UpdateCamMainView()
	{
	}
	/// <summary>
	/// The flag decides behaviour per call, so callers choose it at each call site.
	/// </summary>
	public virtual void CheckForObjectTouches( bool move_tubby_towards_object )
	{
	}
	public virtual void ProcessObjectTouched( int object_index )
	{
	}
	public virtual void Main()
	{
	}
}
