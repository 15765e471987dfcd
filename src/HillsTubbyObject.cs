/*
 * Gives a spawned prop a ground shadow and an idle loop. Start creates the shadow as a child of
 * the prop. Update restarts Idle whenever no clip is playing, such as after the Touched clip. It
 * also enables the optional particle emitter only while a non-Idle clip plays, and keeps the
 * shadow at ground height.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class HillsTubbyObject : MonoBehaviour
{
	private GameObject thisShadow;
	public GameObject decalShadow;
	private float object_animating_countdown;
	private ParticleEmitter thisParticleEmit;
	private ParticleRenderer thisParticleRender;
	private ParticleEmitter thisGroundParticleEmit;
	private ParticleRenderer thisGroundParticleRender;
	private int last_anim_played;
	public virtual void Start()
	{
		SetupShadow(gameObject);
		thisParticleEmit = GetComponent<ParticleEmitter>();
		StartIdleAnim();
	}
	public virtual void SetupShadow( GameObject parentobj )
	{
		thisShadow = (GameObject)Instantiate(decalShadow, parentobj.transform.position, parentobj.transform.rotation);
		// As a child object, the shadow is removed along with the prop when the prop is destroyed.
		thisShadow.transform.parent = parentobj.transform;
		UpdateShadow(true);
	}
	public virtual void StartIdleAnim()
	{
		animation.Play("Idle");
	}
	public virtual void Update()
	{
		if (!animation.isPlaying)
			StartIdleAnim();
		if (thisParticleEmit != null)
			thisParticleEmit.emit = !animation.IsPlaying("Idle");
		UpdateShadow(false);
	}
	public virtual void UpdateShadow( bool snap_to_rotation )
	{
		// Only x and z follow the prop; y stays at 0, the ground plane.
		thisShadow.transform.position = new Vector3(transform.position.x, 0, transform.position.z);
		if (snap_to_rotation)
			thisShadow.transform.rotation = transform.rotation;
	}
	public virtual void Main()
	{
	}
}
