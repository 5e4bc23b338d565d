// A plain stand-in of the Unity engine: textures, resources, saved preferences, audio, renderers and the network address.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public static class Resources
	{
		// The texture of that name from the Resources folder beside the build, null when there is none.
		public static Object Load(string path)
		{
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
		}
	}

	// Kept as key=value lines in a plain text file, written as each value is set.
	public static class PlayerPrefs
	{
		public static string FilePath = "playerprefs.txt";

		static Dictionary<string, string> Read()
		{
			var prefs = new Dictionary<string, string>();
			if (File.Exists(FilePath))
				foreach (string line in File.ReadAllLines(FilePath).Where(l => l.Contains('=')))
					prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
			return prefs;
		}

		public static bool HasKey(string key) { return Read().ContainsKey(key); }
		public static string GetString(string key) { return Read().TryGetValue(key, out string value) ? value : string.Empty; }
		public static int GetInt(string key, int defaultValue = 0) { return int.TryParse(GetString(key), out int value) ? value : defaultValue; }

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void Save() { }
	}

	public struct NetworkPlayer
	{
		public string ipAddress;
	}

	public static class Network
	{
		// This machine's first non-loopback IPv4 address, 0.0.0.0 when it has none.
		public static NetworkPlayer player
		{
			get
			{
				var address = NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up)
					.SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(u => u.Address)
					.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !System.Net.IPAddress.IsLoopback(a));
				return new NetworkPlayer { ipAddress = address == null ? "0.0.0.0" : address.ToString() };
			}
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public AudioClip clip;
		// Silent while the listener is paused.
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { if (!AudioListener.pause) Engine.Host("sound played: " + clip.name); }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Animation : Behaviour
	{
		public void Play(string animation) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}
}
