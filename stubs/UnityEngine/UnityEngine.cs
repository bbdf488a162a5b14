// A stand-in for Unity's engine, not a rebuild: only the members that the game's scripts call,
// written from their callers. The player stand-in (stubs/Player) makes the objects and runs the frames.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// takes the object out of the live objects for good
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject) { GameObject.live.Remove(gameObject); }
		}

		// keeps the object when the next scene loads
		public static void DontDestroyOnLoad(Object target)
		{
			if (target is GameObject gameObject) { gameObject.kept = true; }
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
	}

	public class GameObject : Object
	{
		public static List<GameObject> live = new List<GameObject>(); // in the order they were made
		public string tag;
		public bool kept; // set by DontDestroyOnLoad
		public List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			live.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>()
		{
			foreach (var component in components) { if (component is T found) { return found; } }
			return default;
		}

		public static GameObject FindGameObjectWithTag(string tag) { return live.Find(g => g.tag == tag); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1f, 1f, 1f);
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// max is exclusive; an empty range gives min
		public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }

		// both ends inclusive
		public static float Range(float min, float max)
		{
			return (float)(min + (max - min) * (random.Next(int.MaxValue) / (double)(int.MaxValue - 1)));
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static KeyCode? pressed; // set by the host for one frame

		public static bool GetKeyDown(KeyCode key) { return pressed == key; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum RuntimePlatform { LinuxPlayer, OSXPlayer, IPhonePlayer }

	public static class Application
	{
		static string dataPath;

		// a folder under the user's home, made when missing; tests point it at a temporary folder
		public static string persistentDataPath
		{
			get
			{
				dataPath ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "film-company");
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			set { dataPath = value; }
		}

		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
	}

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		// writes which clip plays, and nothing while all audio is paused
		public void Play()
		{
			if (clip != null && !AudioListener.pause) { Console.WriteLine("sound: " + clip.name); }
		}
	}

	public class Sprite : Object { }

	public enum TouchScreenKeyboardType { Default }

	public class TouchScreenKeyboard
	{
		public static TouchScreenKeyboard current; // the keyboard last opened, which the host finishes with typed text
		public string text;
		public bool done;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
		{
			current = new TouchScreenKeyboard { text = text };
			return current;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static Scene active; // set by the host when it loads a scene
		public static string asked; // the scene asked for, which the host loads at the end of the frame

		public static void LoadScene(string sceneName) { asked = sceneName; }

		public static Scene GetActiveScene() { return active; }
	}
}
