/*
 * Runs a tap-to-hide scene as a state machine on curcam_state. Every frame, Update turns the
 * state's name into UpdateCam<State> and Update<State> messages to this object, so each state is
 * handled by whichever such methods exist. One character at a time, in names order, is cued with a
 * notice animation and a delayed voice clip. Tapping it, or waiting ten seconds, hides it, while
 * tapping another makes that one refuse. After the fourth hide, a timed chain of states plays a
 * closing gag, fades, plays a movie and loads the next level.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Scripts are attached by class, so a rename must cover every scene reference.
/// </summary>
[System.Serializable]
public class ByeByeSceneManager : MonoBehaviour
{
	public GameObject[] starting_wps;
	private int touchCount;
	public GameObject curcam;
	public AudioClip themeClip;
	public GameObject loadingscreen_obj;
	public bool skipintro;
	private BBCameraState curcam_state;
	private float curcam_timer;
	private float lasttouch_timer;
	private bool touch_doubletap;
	private int doubletap_pos;
	private float returntomainmenu_timer;
	private float trumpet_timer;
	private float trumpet_accel;
	private int trumpet_sound_stage;
	private float tubby_waving_timer;
	private int tubby_byebye_sound_index;
	private int tubby_byebye_soundvariation_index;
	private bool play_tubby_byebye_sound;
	private float tubby_byebye_sound_delay;
	public AudioClip clipTrumpetRising;
	public AudioClip clipTrumpetByeBye;
	public AudioClip clipByeByeDipsy;
	public AudioClip clipByeByeLaaLaa;
	public AudioClip clipByeByePo;
	public AudioClip clipByeByeTinkyWinky;
	public AudioClip clipByeByeDipsy2;
	public AudioClip clipByeByeLaaLaa2;
	public AudioClip clipByeByePo2;
	public AudioClip clipByeByeTinkyWinky2;
	public AudioClip clipByeByeDipsy3;
	public AudioClip clipByeByeLaaLaa3;
	public AudioClip clipByeByePo3;
	public AudioClip clipByeByeTinkyWinky3;
	public AudioClip clipByeByeNo;
	private float tubby_auto_hide_delay;
	private int num_byebye_sequences;
	/// <summary>
	/// Boxed int counting correctly hidden characters. TriggerCorrectTubby also uses it as the
	/// index of the next character to cue, which is why cues follow names order.
	/// </summary>
	private object tubbies_hidden;
	private AudioSource ptrCameraAudioSource;
	private AudioSource ptrCameraFxSource;
	/// <summary>
	/// This index order is shared by starting_wps, the voice-clip table in UpdateCamMainView and
	/// the cue counter.
	/// </summary>
	static string[] names = { "TinkyWinky", "Dipsy", "LaaLaa", "Po" };
	public virtual void Awake()
	{
		curcam = Camera.main.gameObject;
		// The main camera needs at least two AudioSources: the first carries music and voice, the
		// second carries effects.
		ptrCameraAudioSource = curcam.GetComponents<AudioSource>()[0];
		ptrCameraFxSource = curcam.GetComponents<AudioSource>()[1];
		tubbies_hidden = 0;
	}
	public virtual void Start()
	{
		ptrCameraAudioSource.PlayOneShot(themeClip);
		MoveTubbiesToStartingWPs();
		// With skipintro the scene starts in MainView with the first cue. Without it the state
		// keeps the enum's default value and the camera starts 4.5 units ahead, which matches what
		// UpdateCamTrumpetView backs off.
		if (skipintro)
		{
			curcam_state = BBCameraState.MainView;
			TriggerCorrectTubby();
		}
		else
			curcam.transform.position += curcam.transform.forward * 4.5f;
	}
	public virtual void MoveTubbiesToStartingWPs()
	{
		// Bounded by both arrays, so extra waypoints are ignored and characters without a waypoint
		// stay where they are.
		for (int i = 0; i < names.Length && i < starting_wps.Length; i++)
			GameObject.Find(names[i]).GetComponent<TubbyByeByeActivity>().SetStartingWP(starting_wps[i]);
	}
	public virtual void checkOrientation()
	{
		loadingscreen_obj.GetComponent<LoadingScreenScript>().checkOrientation();
	}
	public virtual void Update()
	{
		checkOrientation();
		UpdateTouches();
		// The name is read once per frame. If the first handler changes curcam_state, the second
		// message still targets the old state, and the new state's handlers first run on the next
		// frame.
		var state = curcam_state.ToString();
		SendMessage("UpdateCam" + state, SendMessageOptions.DontRequireReceiver);
		SendMessage("Update" + state, SendMessageOptions.DontRequireReceiver);
	}
	public virtual void UpdateTouches()
	{
		lasttouch_timer += Time.deltaTime;
		RaycastHit hit;
		foreach (var t in Input.touches)
			if (t.phase == TouchPhase.Began)
			{
				// Zone code for a new touch, with y counted up from the bottom: 0 means below the
				// top 20% strip or in its middle, 1 its left fifth, 2 its right fifth. On a
				// 1000×600 screen, a touch at (100, 550) gives 1 because 550 ≥ 480 and 100 < 200.
				int pos = t.position.y < Screen.height * 0.8f ? 0 : t.position.x < Screen.width * 0.2f ? 1 : t.position.x > Screen.width * 0.8f ? 2 : 0;
				// A double tap needs two touches in the same corner within 0.5 s. lasttouch_timer
				// is reset by every new touch, and any tap in between changes doubletap_pos, so it
				// breaks the pair.
				touch_doubletap = pos > 0 && pos == doubletap_pos && lasttouch_timer < 0.5f;
				doubletap_pos = pos;
				lasttouch_timer = 0;
				// HideTubby looks the hit up by object name, so only taps made in MainView on an
				// object carrying TubbyByeByeActivity count.
				if (curcam_state == BBCameraState.MainView && Physics.Raycast(curcam.camera.ScreenPointToRay(t.position), out hit))
					HideTubby(hit.transform.name);
			}
		if (!touch_doubletap)
			return;
		touch_doubletap = false;
		// After this 1.5 s fade, UpdateCamReturnToMainMenu loads level 0.
		returntomainmenu_timer = 1.5f;
		curcam.GetComponent<FadeInOut>().fadeOut();
		curcam_state = BBCameraState.ReturnToMainMenu;
	}
	public virtual void PlayTrumpetAnimation( string animname, bool loop )
	{
		var trumpet = GameObject.Find("Trumpet").animation;
		trumpet[animname].wrapMode = loop ? WrapMode.Loop : WrapMode.Once;
		trumpet.Play(animname);
	}
	public virtual void UpdateCamTrumpetView()
	{
		trumpet_timer += Time.deltaTime;
		// trumpet_sound_stage makes the rise happen once. Stage 0 starts the Rise clip and its
		// sound on the first frame, stage 1 adds the second sound after 1.5 s, and from 3 s on the
		// camera backs off.
		if (trumpet_sound_stage == 0)
		{
			PlayTrumpetAnimation("Rise", false);
			ptrCameraFxSource.PlayOneShot(clipTrumpetRising);
			trumpet_sound_stage = 1;
		}
		else if (trumpet_sound_stage == 1 && trumpet_timer > 1.5f)
		{
			ptrCameraFxSource.PlayOneShot(clipTrumpetByeBye);
			trumpet_sound_stage = 2;
		}
		else if (trumpet_timer > 3)
			curcam.transform.position -= curcam.transform.forward * (trumpet_accel += Time.deltaTime) * Time.deltaTime;
		if (trumpet_timer < 6)
			return;
		// At 6 s every character waves for 3 s. PostTubbyWaving then idles them all and cues the
		// first character.
		foreach (TubbyByeByeActivity t in FindObjectsOfType(typeof(TubbyByeByeActivity)))
			t.StartAnimation(BBAnimState.Waving);
		tubby_waving_timer = 3;
		curcam_state = BBCameraState.TubbyWaving;
	}
	public virtual void UpdatePostTubbyWaving()
	{
		foreach (TubbyByeByeActivity t in FindObjectsOfType(typeof(TubbyByeByeActivity)))
			t.StartIdleAnim();
		TriggerCorrectTubby();
		curcam_state = BBCameraState.MainView;
	}
	public virtual void UpdateTubbyWaving()
	{
		if ((tubby_waving_timer -= Time.deltaTime) < 0)
			curcam_state = BBCameraState.PostTubbyWaving;
	}
	public virtual void UpdateCamReturnToMainMenu()
	{
		if ((returntomainmenu_timer -= Time.deltaTime) < 0)
			Application.LoadLevel(0);
	}
	public virtual void UpdateCamAllTubbiesHiddenFadeOut()
	{
		// fadeOut only sets the fade direction, so calling it every frame keeps the same fade
		// going.
		curcam.GetComponent<FadeInOut>().fadeOut();
		if ((curcam_timer -= Time.deltaTime) < 0)
			curcam_state = BBCameraState.PlayMovieAndExit;
	}
	/// <summary>
	/// The end chain runs AllTubbiesHidden 3 s, TubbyBooDelay 2 s, TubbyBoo 1.5 s, AfterNoooo 4 s
	/// and AllTubbiesHiddenFadeOut 2 s. Each handler counts curcam_timer down and then sets it for
	/// the next state.
	/// </summary>
	public virtual void UpdateCamAllTubbiesHidden()
	{
		if ((curcam_timer -= Time.deltaTime) > 0)
			return;
		curcam_timer = 2;
		curcam_state = BBCameraState.TubbyBooDelay;
	}
	public virtual void UpdateCamPlayMovieAndExit()
	{
		Handheld.PlayFullScreenMovie("byebye.mp4");
		loadingscreen_obj.GetComponent<GameSequenceScript>().LoadNextGame(false);
		// Moving to LoadingLevel makes this handler run only once.
		curcam_state = BBCameraState.LoadingLevel;
	}
	public virtual void UpdateCamTubbyBooDelay()
	{
		if ((curcam_timer -= Time.deltaTime) > 0)
			return;
		// Mode 2 makes that character jump up and, 3 s later, play its own no clip and hide again.
		GameObject.Find("Po").GetComponent<TubbyByeByeActivity>().OnTouched(2);
		curcam_timer = 1.5f;
		curcam_state = BBCameraState.TubbyBoo;
	}
	public virtual void UpdateCamTubbyBoo()
	{
		if ((curcam_timer -= Time.deltaTime) > 0)
			return;
		ptrCameraAudioSource.PlayOneShot(clipByeByeNo);
		curcam_timer = 4;
		curcam_state = BBCameraState.AfterNoooo;
	}
	public virtual void UpdateCamAfterNoooo()
	{
		if ((curcam_timer -= Time.deltaTime) > 0)
			return;
		curcam_timer = 2;
		curcam_state = BBCameraState.AllTubbiesHiddenFadeOut;
	}
	public virtual void TriggerCorrectTubby()
	{
		tubby_byebye_sound_index = (int)tubbies_hidden;
		// The voice variation cycles 0, 1, 2, 0 over successive cues, so the four cues use sets 0,
		// 1, 2 and 0.
		tubby_byebye_soundvariation_index = num_byebye_sequences++ % 3;
		play_tubby_byebye_sound = true;
		tubby_byebye_sound_delay = 1.5f;
		// If the cued character isn't tapped within 10 s, UpdateCamMainView hides it anyway.
		tubby_auto_hide_delay = 10;
		GameObject.Find(names[tubby_byebye_sound_index]).GetComponent<TubbyByeByeActivity>().StartNoticeAnim();
	}
	public virtual void UpdateCamMainView()
	{
		if (play_tubby_byebye_sound && (tubby_byebye_sound_delay -= Time.deltaTime) < 0)
		{
			play_tubby_byebye_sound = false;
			// The table holds three sets of four clips in names order, so the index is variation ×
			// 4 + character. For example, variation 2 for character 2 picks entry 10.
			ptrCameraAudioSource.PlayOneShot(new[] { clipByeByeTinkyWinky, clipByeByeDipsy, clipByeByeLaaLaa, clipByeByePo, clipByeByeTinkyWinky2, clipByeByeDipsy2, clipByeByeLaaLaa2, clipByeByePo2, clipByeByeTinkyWinky3, clipByeByeDipsy3, clipByeByeLaaLaa3, clipByeByePo3 }[tubby_byebye_soundvariation_index * names.Length + tubby_byebye_sound_index]);
		}
		if ((tubby_auto_hide_delay -= Time.deltaTime) < 0)
			HideTubby(names[tubby_byebye_sound_index]);
	}
	public virtual void HideTubby( string hide_name )
	{
		var tubby = GameObject.Find(hide_name).GetComponent<TubbyByeByeActivity>();
		// Tapping a character other than the cued one makes it refuse. TubbyByeByeActivity ignores
		// that request unless the character is idling.
		if (hide_name != names[tubby_byebye_sound_index])
		{
			tubby.OnTouched(1);
			return;
		}
		tubby.OnTouched(0);
		tubbies_hidden = (int)tubbies_hidden + 1;
		// With four names, the fourth hide starts the end chain with a 3 s wait instead of cueing
		// another character.
		if ((int)tubbies_hidden < names.Length)
			TriggerCorrectTubby();
		else
		{
			curcam_timer = 3;
			curcam_state = BBCameraState.AllTubbiesHidden;
		}
	}
	public virtual void Main()
	{
	}
}
