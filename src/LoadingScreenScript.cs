/*
 * Shows a width-matched loading background with a windmill spinning at screen centre, and follows
 * the device into either landscape orientation.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadingScreenScript : MonoBehaviour
{
	public Texture2D txtLoadingScreenBG;
	public Texture2D txtLoadingScreenBG_960;
	public Texture2D txtLoadingScreenBG_1024;
	public Texture2D txtWindmill;
	float windmill_rotation;
	public virtual void Awake()
	{
		checkOrientation();
	}


	public virtual void checkOrientation()
	{
		var o = Input.deviceOrientation;
		if (o == DeviceOrientation.LandscapeLeft || o == DeviceOrientation.LandscapeRight)
			Screen.orientation = (ScreenOrientation)o;
	}


	public virtual void OnGUI()
	{
		// Widths of 1024 and up use the 1024 image, 960 to 1023 the 960 one, and narrower screens
		// the base image.
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Screen.width >= 1024 ? txtLoadingScreenBG_1024 : Screen.width >= 960 ? txtLoadingScreenBG_960 : txtLoadingScreenBG);
		var c = new Vector2(Screen.width / 2, Screen.height / 2);
		// The rotation applies only to GUI drawn after this call, so the background stays upright.
		GUIUtility.RotateAroundPivot(windmill_rotation, c);
		GUI.DrawTexture(new Rect(c.x - txtWindmill.width / 2, c.y - txtWindmill.height / 2, txtWindmill.width, txtWindmill.height), txtWindmill);
	}


	public virtual void Update()
	{
		// Ninety degrees per second gives one full turn every four seconds.
		windmill_rotation += 90 * Time.deltaTime;
		checkOrientation();
	}


	public virtual void Main()
	{
	}
}
