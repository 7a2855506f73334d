using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Plays the clips under Resources/Sounds, one source a clip, and one looping music clip at a
/// time. Lives with the GUI across scene loads.
/// </summary>
public class SoundFactory : MonoBehaviour
{
	public static SoundFactory instance;

	string soundsPath = "Sounds/";

	Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>();
	AudioSource music;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(this);
	}

	/// <summary>
	/// The callback, which may be null, is called once the clip has played.
	/// </summary>
	public void PlaySound(string name, System.Action callback)
	{
		AudioSource source = GetSource(name);
		source.loop = false;
		source.Play();

		if (callback != null)
		{
			StartCoroutine(WaitForSound(source, callback));
		}
	}

	IEnumerator WaitForSound(AudioSource source, System.Action callback)
	{
		while (source.isPlaying)
		{
			yield return null;
		}
		callback();
	}

	public void StopSound(string name)
	{
		if (sources.ContainsKey(name))
		{
			sources[name].Stop();
		}
	}

	public void PlayMusic(string name)
	{
		StopMusic();
		music = GetSource(name);
		music.loop = true;
		music.Play();
	}

	public void StopMusic()
	{
		if (music != null)
		{
			music.Stop();
			music = null;
		}
	}

	AudioSource GetSource(string name)
	{
		if (!sources.ContainsKey(name))
		{
			AudioSource source = gameObject.AddComponent<AudioSource>();
			source.clip = Resources.Load(soundsPath + name) as AudioClip;

			if (source.clip == null)
			{
				Debug.LogError("cant find sound " + soundsPath + name);
			}
			sources.Add(name, source);
		}
		return sources[name];
	}
}
