using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Unity calls Update every frame while this component is enabled.
/// </summary>
[System.Serializable]
public class GameSequenceScript : MonoBehaviour
{
	public virtual void Update()
	{
	}
	/// <summary>
	/// The useasync flag is chosen by the caller on each call.
	/// </summary>
	public virtual void LoadNextGame( bool useasync )
	{
	}
	public virtual void Main()
	{
	}
}
