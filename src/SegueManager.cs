/*
 * Runs a short interlude as a state machine on curcam_state, dispatched through UpdateCam<State>
 * and Update<State> messages. For 20 s the characters walk waypoint chains in the current view,
 * and taps make them wave while the camera turns toward them. The characters then run to the
 * matching meeting waypoints and the camera moves to the meeting view. After 5 s there, the screen
 * fades and this object's GameSequenceScript loads the next level.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// A camera placement plus one start waypoint per character, in names order.
/// </summary>
[System.Serializable]
public class ViewStruct
{
	public GameObject camera;
	public GameObject[] starting_wps;
}

[System.Serializable]
public class SegueManager : MonoBehaviour
{
	private int touchCount;
	public int curview_index;
	public ViewStruct[] views;
	public ViewStruct[] meetingpoint_views;
	public GameObject curcam;
	public AudioClip themeClip;
	public CameraState curcam_state;
	public GameObject curcam_lookatobject;
	public float curcam_timer;
	public float lasttouch_timer;
	public bool touch_doubletap;
	public float meetingpoint_timer;
	public float returntomainmenu_timer;
	public float endsegue_timer;
	private AudioSource ptrCameraAudioSource;
	static string[] names = { "TinkyWinky", "Dipsy", "LaaLaa", "Po" };
	public virtual void Awake()
	{
		curcam = Camera.main.gameObject;
		// Only one AudioSource is needed on the camera here.
		ptrCameraAudioSource = curcam.GetComponent<AudioSource>();
	}
	public virtual void Start()
	{
		ptrCameraAudioSource.PlayOneShot(themeClip);
		// MainView lasts 20 s, and LookingAtTubby keeps counting the same timer down.
		curcam_timer = 20;
		if (curview_index < views.Length)
		{
			curcam.transform.position = views[curview_index].camera.transform.position;
			curcam.transform.rotation = views[curview_index].camera.transform.rotation;
		}
		MoveTubbiesToStartingWPs();
	}
	public virtual void MoveTubbiesToStartingWPs()
	{
		for (int i = 0; i < names.Length; i++)
			if (curview_index < views.Length && i < views[curview_index].starting_wps.Length)
				GameObject.Find(names[i]).GetComponent<TubbySegueActivity>().SetStartingWP(views[curview_index].starting_wps[i]);
	}
	public virtual void Update()
	{
		var o = Input.deviceOrientation;
		// The cast relies on the two enums sharing numeric values for their landscape members.
		// Other orientations leave the screen as it is.
		if (o == DeviceOrientation.LandscapeLeft || o == DeviceOrientation.LandscapeRight)
			Screen.orientation = (ScreenOrientation)o;
		UpdateTouches();
		// Relies on the enum declaring MovingToMeetingPoint after the valley-view states, so from
		// that state on the camera targets the meeting views.
		var v = curcam_state < CameraState.MovingToMeetingPoint ? views : meetingpoint_views;
		// LookingAtTubby turns the camera itself, so the easing pauses in that state.
		if (curcam_state != CameraState.LookingAtTubby && curview_index < v.Length)
		{
			curcam.transform.position = Vector3.Lerp(curcam.transform.position, v[curview_index].camera.transform.position, Time.deltaTime);
			curcam.transform.rotation = Quaternion.Slerp(curcam.transform.rotation, v[curview_index].camera.transform.rotation, 2 * Time.deltaTime);
		}
		var state = curcam_state.ToString();
		SendMessage("UpdateCam" + state, SendMessageOptions.DontRequireReceiver);
		SendMessage("Update" + state, SendMessageOptions.DontRequireReceiver);
	}
	public virtual void UpdateTouches()
	{
		lasttouch_timer += Time.deltaTime;
		foreach (var t in Input.touches)
			if (t.phase == TouchPhase.Began)
			{
				// Here a double tap is any two corner touches within 0.5 s, left or right in any
				// combination. touch_doubletap records whether the previous touch was in a corner.
				var corner = t.position.y > Screen.height * 0.8f && (t.position.x < Screen.width * 0.2f || t.position.x > Screen.width * 0.8f);
				if (corner && touch_doubletap && lasttouch_timer < 0.5f)
				{
					curcam_state = CameraState.ReturnToMainMenu;
					returntomainmenu_timer = 1.5f;
					curcam.GetComponent<FadeInOut>().fadeOut();
				}
				touch_doubletap = corner;
				lasttouch_timer = 0;
				RaycastHit hit;
				if (curcam_state == CameraState.MainView && Physics.Raycast(curcam.camera.ScreenPointToRay(t.position), out hit))
				{
					// The hit object must carry TubbySegueActivity.
					curcam_lookatobject = hit.transform.gameObject;
					curcam_lookatobject.GetComponent<TubbySegueActivity>().OnTouched();
					curcam_state = CameraState.LookingAtTubby;
				}
			}
	}
	public virtual void UpdateExitSegue()
	{
		if ((endsegue_timer -= Time.deltaTime) < 0)
			GetComponent<GameSequenceScript>().enabled = true;
	}
	public virtual void UpdateCamReturnToMainMenu()
	{
		if ((returntomainmenu_timer -= Time.deltaTime) < 0)
			Application.LoadLevel(0);
	}
	public virtual void UpdateCamLeavingMeetingPoint()
	{
		// One-shot: starts the fade and gives ExitSegue 1.5 s.
		curcam.GetComponent<FadeInOut>().fadeOut();
		endsegue_timer = 1.5f;
		curcam_state = CameraState.ExitSegue;
	}
	public virtual void UpdateCamInMeetingPoint()
	{
		if ((meetingpoint_timer -= Time.deltaTime) < 0)
			curcam_state = CameraState.LeavingMeetingPoint;
	}
	public virtual void UpdateCamMovingToMeetingPoint()
	{
		if ((curcam_timer -= Time.deltaTime) > 0)
			return;
		meetingpoint_timer = 5;
		curcam_state = CameraState.InMeetingPoint;
	}
	public virtual void UpdateCamLookingAtTubby()
	{
		curcam.transform.rotation = Quaternion.Slerp(curcam.transform.rotation, Quaternion.LookRotation(curcam_lookatobject.transform.position - curcam.transform.position), 2 * Time.deltaTime);
		curcam_timer -= Time.deltaTime;
		// Looking ends 3 s after the latest touch, so each new tap extends it.
		if (lasttouch_timer > 3)
			curcam_state = CameraState.MainView;
	}
	public virtual void UpdateCamMainView()
	{
		if ((curcam_timer -= Time.deltaTime) > 0)
			return;
		// Every character that has a meeting waypoint runs there, and the meeting begins 4 s
		// later.
		for (int i = 0; i < names.Length; i++)
			if (curview_index < meetingpoint_views.Length && i < meetingpoint_views[curview_index].starting_wps.Length)
				GameObject.Find(names[i]).GetComponent<TubbySegueActivity>().SetMeetingPlaceWP(meetingpoint_views[curview_index].starting_wps[i]);
		curcam_timer = 4;
		curcam_state = CameraState.MovingToMeetingPoint;
	}
	public virtual void Main()
	{
	}
}
