using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class HillsTubbyObject : MonoBehaviour
{
	private GameObject thisShadow;
	public GameObject decalShadow;
	private float object_animating_countdown;
	/// <summary>
	/// These particle components are looked up at runtime. Until then they are null.
	/// </summary>
	private ParticleEmitter thisParticleEmit;
	private ParticleRenderer thisParticleRender;
	private ParticleEmitter thisGroundParticleEmit;
	private ParticleRenderer thisGroundParticleRender;
	private int last_anim_played;
	public virtual void Start()
	{
	}
	public virtual void SetupShadow( GameObject parentobj )
	{
	}
	public virtual void StartIdleAnim()
	{
	}
	public virtual void Update()
	{
	}
	/// <summary>
	/// The flag lets a caller choose per call, for example right after placement.
	/// </summary>
	public virtual void UpdateShadow( bool snap_to_rotation )
	{
	}
	public virtual void Main()
	{
	}
}
