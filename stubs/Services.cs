// Stand-in for Unity's time, application, PlayerPrefs, Resources and audio (UnityEngine), written
// from this project's callers; not Unity's code. Sounds are lines of output, not audio.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime => 0.02f;
	}

	public static class Application
	{
		/// <summary>True from LoadLevel until the new scene is in.</summary>
		public static bool isLoadingLevel => Host.pendingScene != null;

		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadLevel(int index) => Host.pendingScene = index;

		public static void Quit()
		{
			Host.Quit = true;
			Host.Write("quit");
		}
	}

	/// <summary>Kept in the file the host names, so a later run reads them back; an unset key reads the default.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		internal static void Open(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (var pair in File.ReadAllLines(path).Select(line => line.Split('=')))
					values[pair[0]] = int.Parse(pair[1]);
		}

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var value) ? value : defaultValue;

		public static void SetInt(string key, int value)
		{
			if (values.TryGetValue(key, out var old) && old == value) return;
			values[key] = value;
			File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	/// <summary>Finds the files under Resources/ beside the program; every one there is a sound.</summary>
	public static class Resources
	{
		public static Object Load(string path) => Load(path, typeof(AudioClip));

		public static Object Load(string path, Type systemTypeInstance)
		{
			var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			var name = Path.GetFileName(path);
			return Directory.Exists(folder) && Directory.EnumerateFiles(folder, name + ".*").Any() ? new AudioClip { name = name } : null;
		}
	}

	public sealed class AudioClip : Object
	{
		/// <summary>Seconds of sound: none, as the placeholders under Resources/ are blank.</summary>
		public float length => 0;
	}

	public sealed class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;

		/// <summary>The speaker's stand-in: a line naming the clip and the listener's volume.</summary>
		public void Play()
		{
			if (clip != null) Host.Write($"sound {clip.name} (volume {AudioListener.volume})");
		}

		/// <summary>Plays the clip from an object of its own at the position, which goes once the clip has played.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			var player = new GameObject("Sound");
			player.transform.position = position;
			var source = player.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Object.Destroy(player, clip.length);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
