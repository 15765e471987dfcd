/*
 * Runs the opening scene as a state machine on curcam_state, dispatched through UpdateCam<State>
 * and Update<State> messages. It shows a loading object and plays the intro movie, then fades in,
 * starts the music and sets the characters peeking. The camera then moves along camera_wps while a
 * logo fades, and each character jumps out with a count clip and a reply. After that it idles with
 * random laughs and waits for taps. It fades and loads the next level after 20 s without a tap or
 * after 8 taps.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class HelloSceneManager : MonoBehaviour
{
	public GameObject loadingscreen_obj;
	public GameObject[] starting_wps;
	public GameObject[] camera_wps;
	public GameObject[] tubbylist;
	public AudioClip themeClip;
	public AudioClip tubbyOverTheHills;
	public AudioClip tubbyEndIntro;
	public AudioClip tubbycountClip1;
	public AudioClip tubbycountClip2;
	public AudioClip tubbycountClip3;
	public AudioClip tubbycountClip4;
	public AudioClip tubbycountReplyClip1;
	public AudioClip tubbycountReplyClip2;
	public AudioClip tubbycountReplyClip3;
	public AudioClip tubbycountReplyClip4;
	public AudioClip incidental_clip1;
	public AudioClip incidental_clip2;
	public AudioClip incidental_clip3;
	public AudioClip incidental_clip4;
	public AudioClip incidental_clipballoon;
	public GameObject loading_object;
	private GameObject curcam;
	private GameObject intrologo;
	private int touchCount;
	private float intrologo_fade;
	private HELLOCameraState curcam_state;
	private float curcam_timer;
	private float lasttouch_timer;
	private bool touch_doubletap;
	private int doubletap_pos;
	private bool played_tubby_sound;
	private float returntomainmenu_timer;
	private float movie_timer;
	private bool faded_out;
	private float random_laugh_timer;
	private bool campos_snap;
	private float curcam_waypoint_timer;
	private int curcam_waypoint;
	private float jumpingout_timer;
	private int jumpingout_tubby_index;
	private AudioSource ptrCameraAudioSource;
	private AudioSource ptrCameraFxSource;
	public virtual void Awake()
	{
		curcam = Camera.main.gameObject;
		ptrCameraAudioSource = curcam.GetComponents<AudioSource>()[0];
		ptrCameraFxSource = curcam.GetComponents<AudioSource>()[1];
		intrologo = GameObject.Find("intrologo");
		// The logo stays hidden until UpdateCamStartUp.
		intrologo.active = false;
	}
	public virtual void Start()
	{
		// The first random laugh comes 5 s into Idling.
		random_laugh_timer = 5;
		curcam_state = HELLOCameraState.PreMovie;
	}
	public virtual void UpdateCamPreMovie()
	{
		loading_object.active = true;
		curcam_state = HELLOCameraState.PlayMovie;
	}
	public virtual void UpdateCamPlayMovie()
	{
		// One-shot states like this one move on in the same call, so the movie is requested only
		// once. MovieDelay then waits 1 s.
		Handheld.PlayFullScreenMovie("intro.mp4");
		movie_timer = 1;
		curcam_state = HELLOCameraState.MovieDelay;
	}
	public virtual void UpdateCamMovieDelay()
	{
		if ((movie_timer -= Time.deltaTime) < 0)
			curcam_state = HELLOCameraState.PostMovie;
	}
	public virtual void UpdateCamPostMovie()
	{
		loading_object.active = false;
		curcam.GetComponent<FadeInOut>().fadeIn();
		curcam_state = HELLOCameraState.StartUp;
	}
	public virtual void checkOrientation()
	{
		loadingscreen_obj.GetComponent<LoadingScreenScript>().checkOrientation();
	}
	public virtual void Update()
	{
		checkOrientation();
		UpdateTouches();
		var state = curcam_state.ToString();
		SendMessage("UpdateCam" + state, SendMessageOptions.DontRequireReceiver);
		SendMessage("Update" + state, SendMessageOptions.DontRequireReceiver);
	}
	public virtual void UpdateLoadingLevelAfterMovie()
	{
		// Reached by a double tap made up to PostMovie. It loads the next level instead of
		// returning to level 0.
		loadingscreen_obj.GetComponent<GameSequenceScript>().LoadNextGame(false);
	}
	public virtual void UpdateLoadingLevel()
	{
		// loadingscreen_obj carries a GameSequenceScript, which, if enabled, loads the next level
		// on its first Update once the object is active.
		loadingscreen_obj.active = true;
	}
	public virtual void UpdateReturnToMainMenu()
	{
		if ((returntomainmenu_timer -= Time.deltaTime) < 0)
			Application.LoadLevel(0);
	}
	public virtual void UpdateCamStartUp()
	{
		ptrCameraAudioSource.PlayOneShot(themeClip);
		ptrCameraFxSource.PlayOneShot(tubbyOverTheHills);
		campos_snap = true;
		for (int i = 0; i < tubbylist.Length; i++)
		{
			// Characters past the end of starting_wps keep their placed positions but still peek.
			if (i < starting_wps.Length)
				tubbylist[i].GetComponent<TubbyHelloActivity>().SetStartingWP(starting_wps[i]);
			tubbylist[i].GetComponent<TubbyHelloActivity>().StartPeeking();
		}
		intrologo.active = true;
		intrologo_fade = 1;
		curcam_waypoint = 0;
		// Each camera waypoint is held for 2 s, and UpdateCamIntro snaps to the first one on its
		// first frame.
		curcam_waypoint_timer = 2;
		curcam_state = HELLOCameraState.Intro;
	}
	public virtual void UpdateCamJumpingOut()
	{
		var counts = new[] { tubbycountClip1, tubbycountClip2, tubbycountClip3, tubbycountClip4 };
		var replies = new[] { tubbycountReplyClip1, tubbycountReplyClip2, tubbycountReplyClip3, tubbycountReplyClip4 };
		jumpingout_timer -= Time.deltaTime;
		// The previous character's reply plays once, when the 2 s timer drops below 1 s; index 0
		// means nobody has jumped yet. The timer starts at 0, so the first jump is immediate, its
		// reply comes 1 s later and the next jump at 2 s. After the last reply, the end clip plays
		// and Idling begins.
		if (!played_tubby_sound && jumpingout_timer < 1 && jumpingout_tubby_index > 0)
			ptrCameraFxSource.PlayOneShot(replies[jumpingout_tubby_index - 1]);
		played_tubby_sound |= jumpingout_timer < 1;
		if (jumpingout_timer > 0)
			return;
		jumpingout_timer = 2;
		played_tubby_sound = false;
		// Bounded by both tubbylist and the four count clips.
		if (jumpingout_tubby_index < tubbylist.Length && jumpingout_tubby_index < counts.Length)
		{
			tubbylist[jumpingout_tubby_index].GetComponent<TubbyHelloActivity>().SetJumpOut();
			ptrCameraAudioSource.PlayOneShot(counts[jumpingout_tubby_index++]);
			return;
		}
		ptrCameraAudioSource.PlayOneShot(tubbyEndIntro);
		curcam_timer = 2;
		curcam_state = HELLOCameraState.Idling;
	}
	public virtual void UpdateCamIdling()
	{
		if ((random_laugh_timer -= Time.deltaTime) < 0 && tubbylist.Length > 0)
		{
			// Sets a new random gap of 4–8 s. The integer overload of Random.Range never returns
			// tubbylist.Length.
			random_laugh_timer = Random.Range(4f, 8f);
			tubbylist[Random.Range(0, tubbylist.Length)].GetComponent<TubbyHelloActivity>().PlayLaughSound();
		}
		// UpdateWaitingForTouches also calls this method to keep the laughs going. The state check
		// stops it from resetting curcam_timer there.
		if (curcam_state != HELLOCameraState.Idling || (curcam_timer -= Time.deltaTime) > 0)
			return;
		curcam_timer = 20;
		curcam_state = HELLOCameraState.WaitingForTouches;
	}
	public virtual void UpdateWaitingForTouches()
	{
		UpdateCamIdling();
		CheckForTouches();
		// TouchTubby resets the timer to 20 s on each tap, so the scene leaves after 20 s without
		// a tap or at the 8th tap.
		if ((curcam_timer -= Time.deltaTime) > 0 && touchCount < 8)
			return;
		curcam_timer = 2;
		curcam_state = HELLOCameraState.FadingToExit;
	}
	public virtual void CheckForTouches()
	{
		RaycastHit hit;
		foreach (var t in Input.touches)
			if (t.phase == TouchPhase.Began && Physics.Raycast(curcam.camera.ScreenPointToRay(t.position), out hit))
				TouchTubby(hit.transform.name);
	}
	public virtual void TouchTubby(string touch_name)
	{
		// The hit object must carry TubbyHelloActivity. A tap is counted even when the character
		// is busy and ignores it.
		GameObject.Find(touch_name).GetComponent<TubbyHelloActivity>().OnTouched();
		touchCount++;
		curcam_timer = 20;
	}
	public virtual void UpdateFadingToExit()
	{
		// faded_out makes the fade start only once. curcam_timer then gives it 2 s before
		// LoadingLevel.
		if (!faded_out)
			curcam.GetComponent<FadeInOut>().fadeOut();
		faded_out = true;
		if ((curcam_timer -= Time.deltaTime) < 0)
			curcam_state = HELLOCameraState.LoadingLevel;
	}
	public virtual void UpdateCamIntro()
	{
		if ((curcam_waypoint_timer -= Time.deltaTime) < 0)
		{
			curcam_waypoint++;
			curcam_waypoint_timer = 2;
		}
		// The logo alpha is half of intrologo_fade, which loses 1/4 per second. It starts at 0.5,
		// is 0.25 after 2 s and reaches 0 after 4 s.
		intrologo_fade -= Time.deltaTime / 4;
		intrologo.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, intrologo_fade / 2);
		// With three waypoints, the intro ends about 6 s in, when curcam_waypoint passes the last
		// index.
		if (curcam_waypoint < camera_wps.Length)
		{
			var wp = camera_wps[curcam_waypoint].transform;
			// After the first snap, each frame covers 2 × deltaTime of the remaining gap, so the
			// camera eases toward the current waypoint.
			curcam.transform.position = campos_snap ? wp.position : Vector3.Lerp(curcam.transform.position, wp.position, 2 * Time.deltaTime);
			curcam.transform.rotation = campos_snap ? wp.rotation : Quaternion.Slerp(curcam.transform.rotation, wp.rotation, 2 * Time.deltaTime);
			campos_snap = false;
			return;
		}
		intrologo.active = false;
		curcam_state = HELLOCameraState.JumpingOut;
	}
	public virtual void UpdateTouches()
	{
		lasttouch_timer += Time.deltaTime;
		foreach (var t in Input.touches)
			if (t.phase == TouchPhase.Began)
			{
				int pos = t.position.y < Screen.height * 0.8f ? 0 : t.position.x < Screen.width * 0.2f ? 1 : t.position.x > Screen.width * 0.8f ? 2 : 0;
				touch_doubletap = pos > 0 && pos == doubletap_pos && lasttouch_timer < 0.5f;
				doubletap_pos = pos;
				lasttouch_timer = 0;
			}
		if (!touch_doubletap)
			return;
		touch_doubletap = false;
		returntomainmenu_timer = 1.5f;
		curcam.GetComponent<FadeInOut>().fadeOut();
		// Relies on the enum declaring the movie states, up to PostMovie, before the rest. A
		// double tap during those states skips ahead to the next level.
		curcam_state = curcam_state <= HELLOCameraState.PostMovie ? HELLOCameraState.LoadingLevelAfterMovie : HELLOCameraState.ReturnToMainMenu;
	}
	public virtual void Main()
	{
	}
}
