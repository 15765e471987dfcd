using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// OnGUI is called by Unity for GUI events, possibly several times per frame, so per-frame logic
/// there runs more than once.
/// </summary>
[System.Serializable]
public class FadeInOut : MonoBehaviour
{
	public Texture2D fadeOutTexture;
	public float fadeSpeed;
	/// <summary>
	/// drawDepth is an int set in the inspector.
	/// </summary>
	public int drawDepth;
	private float alpha;
	/// <summary>
	/// fadeDir starts at 0 and alpha at 0.0 until they are assigned.
	/// </summary>
	private int fadeDir;
	public virtual void OnGUI()
	{
	}
	public virtual void fadeIn()
	{
	}
	public virtual void fadeInFast()
	{
	}
	public virtual void fadeOutFast()
	{
	}
	public virtual void fadeOut()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void Main()
	{
	}
}
