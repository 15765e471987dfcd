using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// The class is named ByeByeSceneManager while the file is ByeByeScene.cs. Scripts are attached by
/// class, so a rename must cover every scene reference.
/// </summary>
[System.Serializable]
public class ByeByeSceneManager : MonoBehaviour
{
	public GameObject[] starting_wps;
	private int touchCount;
	public GameObject curcam;
	public AudioClip themeClip;
	public GameObject loadingscreen_obj;
	/// <summary>
	/// Public bool, default false, set per scene in the inspector.
	/// </summary>
	public bool skipintro;
	private BBCameraState curcam_state;
	private float curcam_timer;
	private float lasttouch_timer;
	private bool touch_doubletap;
	private int doubletap_pos;
	private float returntomainmenu_timer;
	private float trumpet_timer;
	/// <summary>
	/// A private float that starts at 0.
	/// </summary>
	private float trumpet_accel;
	private int trumpet_sound_stage;
	private float tubby_waving_timer;
	/// <summary>
	/// Both indices start at 0.
	/// </summary>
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
	/// Typed as object, so it is null until assigned.
	/// </summary>
	private object tubbies_hidden;
	private AudioSource ptrCameraAudioSource;
	private AudioSource ptrCameraFxSource;
	public virtual void Awake()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void MoveTubbiesToStartingWPs()
	{
	}
	public virtual void checkOrientation()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void UpdateTouches()
	{
	}
	public virtual void PlayTrumpetAnimation( string animname, bool loop )
	{
	}
	public virtual void UpdateCamTrumpetView()
	{
	}
	public virtual void UpdatePostTubbyWaving()
	{
	}
	public virtual void UpdateTubbyWaving()
	{
	}
	public virtual void UpdateCamReturnToMainMenu()
	{
	}
	public virtual void UpdateCamAllTubbiesHiddenFadeOut()
	{
	}
	public virtual void UpdateCamAllTubbiesHidden()
	{
	}
	public virtual void UpdateCamPlayMovieAndExit()
	{
	}
	public virtual void UpdateCamTubbyBooDelay()
	{
	}
	public virtual void UpdateCamTubbyBoo()
	{
	}
	public virtual void UpdateCamAfterNoooo()
	{
	}
	public virtual void TriggerCorrectTubby()
	{
	}
	public virtual void UpdateCamMainView()
	{
	}
	/// <summary>
	/// The parameter uses the String alias, the same System.String as string.
	/// </summary>
	public virtual void HideTubby( String hide_name )
	{
	}
	public virtual void Main()
	{
	}
}
