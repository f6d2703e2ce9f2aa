/*
 * Provides public helpers that play or stop animations, sprite animations, particles and audio,
 * and toggle renderers or active state. Some act on this object and others on objects looked up by
 * name through `GameObject.Find`. In `Update`, the Z, X and C keys play the three assigned clips
 * on this object's `Animation` component.
 */
using UnityEngine;

public class SpriteAnimationTool : MonoBehaviour {
	
	public AnimationClip zKeyAnimation;
	public AnimationClip xKeyAnimation;
	public AnimationClip cKeyAnimation;
	
	public ParticleSystem[] particle;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {	
		if(Input.GetKeyDown(KeyCode.Z))
			this.animation.Play(zKeyAnimation.name);
		
		if(Input.GetKeyDown(KeyCode.X))
			this.animation.Play(xKeyAnimation.name);
		
		if(Input.GetKeyDown(KeyCode.C))
			this.animation.Play(cKeyAnimation.name);
	}
	
	/// <summary>
	/// Empty slots are skipped, but the index must still lie inside the array.
	/// </summary>
	public void PlayParticle(int particleNumber)
	{
		if(particle[particleNumber])
			particle[particleNumber].Play();
	}
	
	/// <summary>
	/// `GameObject.Find` only finds active objects; these name-based helpers expect a match with
	/// the needed component.
	/// </summary>
	public void PlaySpriteAnimation(string objectName)
	{
		GameObject myGo = GameObject.Find(objectName);
		tk2dAnimatedSprite mySprite = myGo.GetComponent<tk2dAnimatedSprite>();
		mySprite.Play();
	}
	
	public void StopSpriteAnimation(string objectName)
	{
		GameObject myGo = GameObject.Find(objectName);
		tk2dAnimatedSprite mySprite = myGo.GetComponent<tk2dAnimatedSprite>();
		mySprite.Stop();
	}
	
	/// <summary>
	/// `GetComponentsInChildren` also returns the object's own renderer, so the named object is
	/// hidden too.
	/// </summary>
	public void DisableAllChidren(string objectName)
	{
		GameObject myGo = GameObject.Find(objectName);
		
		MeshRenderer[] renderers = myGo.GetComponentsInChildren<MeshRenderer>();
		if(renderers.Length > 0)
		{
			foreach(MeshRenderer rend in renderers)
			{
				rend.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Enables the root renderer explicitly, then every renderer found beneath it, which includes
	/// the root again.
	/// </summary>
	public void EnableAllChidren(string objectName)
	{
		GameObject myGo = GameObject.Find(objectName);
		
		MeshRenderer rendObj = myGo.GetComponent<MeshRenderer>();
		
		if(rendObj)
			rendObj.enabled = true;
		
		MeshRenderer[] renderers = myGo.GetComponentsInChildren<MeshRenderer>();
		if(renderers.Length > 0)
		{
			foreach(MeshRenderer rend in renderers)
			{
				rend.enabled = true;
			}
		}
	}
	
	public void PlayAnimation(string objectName)
	{
		GameObject myGo = GameObject.Find(objectName);
		myGo.animation.Play();
	}
	
	public void StopAnimation(string objectName)
	{
		GameObject myGo = GameObject.Find(objectName);
		myGo.animation.Stop();
	}
	
	public void DisableMe()
	{
		this.gameObject.SetActive(false);
	}
	
	public void EnableMe()
	{
		this.gameObject.SetActive(true);
	}
	
	public void DisableRenderer()
	{
		this.gameObject.renderer.enabled = false;
	}
	
	public void EnableRenderer()
	{
		this.gameObject.renderer.enabled = true;
	}
	
	public void playAnimationClip(AnimationClip animClip)
	{
		if(animClip)
			this.animation.Play(animClip.name);
	}
	
	public void ChangeAnimationClip(AnimationClip animClip)
	{
		this.animation.clip = animClip;
	}
	
	public void DisActive(string objectName)
	{
		GameObject obj = GameObject.Find(objectName);
		obj.SetActive(false);
	}
	
	/// <summary>
	/// Stopping and rewinding first makes `Mellow_Fail` start from its first frame even if
	/// animations were already playing.
	/// </summary>
	public void MellowFail()
	{
		GameObject myGo = GameObject.Find("Character_Re");
		myGo.animation.Stop();
		myGo.animation.Rewind();
		myGo.animation.Play("Mellow_Fail");
	}
	
	/// <summary>
	/// With no clip given, this plays the `AudioSource`'s own clip instead.
	/// </summary>
	public void PlayAudioClip(AudioClip clip)
	{
		if(clip)
			audio.PlayOneShot(clip);
		else
			audio.Play();
	}
	
	public void LoadLevel(int stage)
	{		
		Application.LoadLevel(stage);
	}
	
	public void PlayMyAudio()
	{
		audio.Play();
	}
	
}
