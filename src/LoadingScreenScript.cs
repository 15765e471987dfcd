using System;
using UnityEngine;

[Serializable]
public class LoadingScreenScript : MonoBehaviour
{
	public Texture2D txtLoadingScreenBG;
	public Texture2D txtLoadingScreenBG_960;
	public Texture2D txtLoadingScreenBG_1024;
	public Texture2D txtWindmill;
	/// <summary>
	/// Private and not serialized by Unity, so it starts at zero whenever this component is
	/// created.
	/// </summary>
	float windmill_rotation;
	public virtual void Awake()
	{
	}


	public virtual void checkOrientation()
	{
	}


	public virtual void OnGUI()
	{
	}


	public virtual void Update()
	{
	}


	public virtual void Main()
	{
	}
}
