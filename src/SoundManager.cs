/*
 * Plays music and sound effects from one persistent instance, applying the saved sound and music
 * settings from GameData at Start. PlaySound picks an idle source from _SoundSource, adding a new
 * one when all are busy. It then plays the clip at the given index, named by constants such as
 * CLICK.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class SoundManager : MonoBehaviour
{
	public const int CLICK = 0;
	public const int LOSE = 1;
	public const int WINNER = 2;
	public const int FLAG = 3;
	public const int FIREWORK = 4;
	public const int FIREWORK02 = 5;
	public static SoundManager Instance;
	public AudioSource musicSource;

	public AudioSource[] _SoundSource;
	public AudioClip[] _ClipSound;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		setSound(GameData.instance.sound == 1);
		setMusic(GameData.instance.music == 1);
	}

	public void setSound(bool isOn)
	{
		if (isOn)
		{
			for (int i = 0; i < _SoundSource.Length; i++)
			{
				_SoundSource[i].mute = false;
			}
		}
		else
		{
			for (int i = 0; i < _SoundSource.Length; i++)
			{
				_SoundSource[i].mute = true;
			}
		}
	}

	public bool isSoundON()
	{
		return GameData.instance.sound == 1;
	}

	private bool isMusicON()
	{
		return GameData.instance.music == 1;
	}

	public void setMusic(bool isOn)
	{
		if (isOn)
		{
			PlayMusic();
		}
		else
		{
			// Muting instead of stopping lets the track keep playing silently, so PlayMusic only
			// unmutes it and does not restart it.
			musicSource.mute = true;
		}
	}

	public void PlaySound(int sound)
	{
		if (isSoundON())
		{
			AudioSource source = GetFreeSource();
			source.clip = _ClipSound[sound];
			source.Play();
		}
	}

	private void PlayMusic()
	{
		if (isMusicON())
		{
			musicSource.mute = false;
			if (!musicSource.isPlaying)
			{
				musicSource.Play();
			}
		}
	}

	private AudioSource GetFreeSource()
	{
		for (int i = 0; i < _SoundSource.Length; i++)
		{
			if (!_SoundSource[i].isPlaying) return _SoundSource[i];
		}

		// The pool only grows. The new source is appended to the array, and later calls reuse it
		// once it is idle.
		AudioSource addedSource = gameObject.AddComponent<AudioSource>();
		Array.Resize(ref _SoundSource, _SoundSource.Length + 1);
		_SoundSource[_SoundSource.Length - 1] = addedSource;
		return addedSource;
	}
}
