// Stand-in for the Unity engine, which no registry serves: only the members that src/ calls and
// what host/ needs to drive them. Vibration, sound, URLs and quitting are recorded, not done.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
	}

	public class GameObject
	{
		public string name;
		public bool activeSelf = true;
		public GameObject parent;
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// Shown only while it and all its parents are active.
		/// </summary>
		public bool activeInHierarchy
		{
			get { return activeSelf && (parent == null || parent.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Showing a hidden object calls OnEnable of its scripts; hiding it stops their coroutines.
		/// </summary>
		public void SetActive(bool value)
		{
			bool shown = activeInHierarchy;
			activeSelf = value;
			if (!shown && activeInHierarchy) SendMessage("OnEnable");
			if (!value) foreach (var script in components.OfType<MonoBehaviour>()) script.routines.Clear();
		}

		public void SendMessage(string message)
		{
			foreach (var component in components.ToArray()) component.Receive(message);
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public AudioSource audio
		{
			get { return gameObject.GetComponent<AudioSource>(); }
		}

		/// <summary>
		/// Calls the named method when this component has one, as the engine's messages are called.
		/// </summary>
		public void Receive(string message)
		{
			GetType().GetMethod(message, Type.EmptyTypes)?.Invoke(this, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 localScale = new Vector3 { x = 1, y = 1, z = 1 };
		public Vector3 position;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioSource : Component
	{
		public static int plays;

		public void Play()
		{
			plays++;
		}
	}

	public class MonoBehaviour : Component
	{
		public bool started;
		public List<IEnumerator> routines = new List<IEnumerator>();

		/// <summary>
		/// Runs the coroutine to its first yield at once.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			routines.Add(routine);
			Resume(routine);
		}

		/// <summary>
		/// Resumes each coroutine whose WaitForSeconds has passed on the game clock.
		/// </summary>
		public void RunCoroutines()
		{
			foreach (var routine in routines.ToArray())
				if (routines.Contains(routine) && ((WaitForSeconds) routine.Current).until <= Time.time) Resume(routine);
		}

		void Resume(IEnumerator routine)
		{
			if (!routine.MoveNext()) routines.Remove(routine);
		}
	}

	public class WaitForSeconds
	{
		public float until;

		public WaitForSeconds(float seconds)
		{
			until = Time.time + seconds;
		}
	}

	public static class Time
	{
		public static float time;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static KeyCode? keyDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return keyDown == key;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// Both ends included.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * random.Next(1000001) / 1000000f;
		}

		/// <summary>
		/// The upper end excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	/// <summary>
	/// Kept in the file that PLAYERPREFS names, else playerprefs.txt in the current folder, one key=value a line.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
		}

		static Dictionary<string, int> Read()
		{
			var prefs = new Dictionary<string, int>();
			if (File.Exists(file))
				foreach (var line in File.ReadAllLines(file))
				{
					var pair = line.Split('=');
					prefs[pair[0]] = int.Parse(pair[1]);
				}
			return prefs;
		}

		public static int GetInt(string key)
		{
			return Read().GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static int levelToLoad = -1;
		public static string openedURL;
		public static bool quitting;

		/// <summary>
		/// Takes effect at the end of the current frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			levelToLoad = index;
		}

		public static void Quit()
		{
			quitting = true;
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
		}
	}

	public static class Handheld
	{
		public static int vibrations;

		public static void Vibrate()
		{
			vibrations++;
		}
	}
}
