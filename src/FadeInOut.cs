/*
 * Covers the screen with fadeOutTexture at an alpha that each OnGUI call moves by fadeDir ×
 * fadeSpeed × deltaTime, clamped to 0..1. The fade methods only set the direction (±1, or ±2 for
 * the fast ones), so they may be called repeatedly.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class FadeInOut : MonoBehaviour
{
	public Texture2D fadeOutTexture;
	public float fadeSpeed;
	public int drawDepth;
	private float alpha;
	private int fadeDir;
	public virtual void OnGUI()
	{
		alpha = Mathf.Clamp01(alpha + fadeDir * fadeSpeed * Time.deltaTime);
		// Nothing is drawn once the screen is fully faded in.
		if (alpha <= 0)
			return;
		GUI.color = new Color(1, 1, 1, alpha);
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}
	public virtual void fadeIn()
	{
		fadeDir = -1;
	}
	public virtual void fadeInFast()
	{
		fadeDir = -2;
	}
	public virtual void fadeOutFast()
	{
		fadeDir = 2;
	}
	public virtual void fadeOut()
	{
		fadeDir = 1;
	}
	public virtual void Start()
	{
		// Every scene that uses this opens fully covered and then fades in.
		alpha = 1;
		fadeIn();
	}
	public virtual void Main()
	{
	}
}
