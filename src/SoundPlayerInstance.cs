using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundPlayerInstance : UnityPoolObject
{
	public AudioSource audioSource;

	protected override void Awake()
	{
		base.Awake();
	}

	public override void Create()
	{
	}

	public override void OnPush()
	{
	}

	public override void Push()
	{
		this.audioSource.Stop();
		base.Push();
	}

	/// <summary>
	/// Plays the clip once and goes back to its pool when the clip has ended.
	/// </summary>
	public void PlaySoundOnce(AudioClip clip, SoundPlaySettings settings)
	{
		this.audioSource.clip = clip;
		this.audioSource.volume = settings.volume;
		this.audioSource.pitch = settings.pitch;
		this.audioSource.loop = false;
		this.audioSource.Play();
		base.Invoke("Recycle", clip.length);
	}

	/// <summary>
	/// Plays the clip over and over until the instance is pushed back into its pool.
	/// </summary>
	public void PlaySoundLoop(AudioClip clip, SoundPlaySettings settings)
	{
		this.audioSource.clip = clip;
		this.audioSource.volume = settings.volume;
		this.audioSource.pitch = settings.pitch;
		this.audioSource.loop = true;
		this.audioSource.Play();
	}

	public SoundPlayerInstance()
	{
	}
}
