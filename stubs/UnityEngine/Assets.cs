// Plain stand-in for the Unity engine (not Unity's code): assets under Resources/, sound without a
// sound device, saved settings kept in memory, the screen, cameras and the console log.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// A file under Resources/ beside the running assemblies, matched case-insensitively with any
		/// extension: a .prefab is a blank GameObject asset, a .wav an AudioClip; none gives null.
		/// </summary>
		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object asset)) return asset;
			string root = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(root)) return null;
			foreach (string file in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories))
			{
				string relative = Path.GetRelativePath(root, file).Replace('\\', '/');
				if (!string.Equals(Path.ChangeExtension(relative, null), path, StringComparison.OrdinalIgnoreCase)) continue;
				string name = Path.GetFileNameWithoutExtension(file);
				if (file.EndsWith(".wav", StringComparison.OrdinalIgnoreCase))
					asset = new AudioClip { objectName = name, length = AudioClip.WavLength(File.ReadAllBytes(file)) };
				else
				{
					Engine.creatingAsset = true;
					asset = new GameObject(name);
					Engine.creatingAsset = false;
				}
				return loaded[path] = asset;
			}
			return null;
		}
	}

	public sealed class AudioClip : Object
	{
		public float length { get; internal set; }

		/// <summary>Seconds of sound in a RIFF/WAVE file: the data chunk's size over the byte rate.</summary>
		internal static float WavLength(byte[] wav)
		{
			int byteRate = 0;
			for (int pos = 12; pos + 8 <= wav.Length;)
			{
				string id = System.Text.Encoding.ASCII.GetString(wav, pos, 4);
				int size = BitConverter.ToInt32(wav, pos + 4);
				if (id == "fmt ") byteRate = BitConverter.ToInt32(wav, pos + 16);
				if (id == "data") return byteRate == 0 ? 0f : (float)size / byteRate;
				pos += 8 + size + (size & 1);
			}
			return 0f;
		}
	}

	/// <summary>Plays nothing aloud: it keeps the clip's time in game time.</summary>
	public sealed class AudioSource : Behaviour
	{
		float startedAt;
		bool playing;

		public AudioClip clip;
		public bool loop;

		public void Play()
		{
			playing = true;
			startedAt = Time.time;
		}

		public void Stop()
		{
			playing = false;
		}

		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.time - startedAt < clip.length); }
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static bool HasKey(string key) { return ints.ContainsKey(key); }

		public static void Save()
		{
		}

		internal static void Reset()
		{
			ints.Clear();
		}
	}

	/// <summary>The host sets the screen; a dpi of 0 means unknown.</summary>
	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static float dpi { get; set; }
	}

	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 1f;

		/// <summary>Orthographic: the screen's height spans twice orthographicSize around the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float half = Screen.height / 2f;
			var local = new Vector3((position.x - Screen.width / 2f) / half * orthographicSize, (position.y - half) / half * orthographicSize, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("ERROR: " + message);
		}
	}
}
