// Stand-in for the Unity engine: what src/ calls and what the start needs to play the engine's part.
// What the engine would show, play or open is logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Sprite : Object
	{
	}

	public class GameObject : Object
	{
		List<Object> components = new List<Object>();

		public GameObject(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// Only logs; unlike Unity, no active state is kept or changed.
		/// </summary>
		public void SetActive(bool value) => Debug.Log(name + (value ? " shown" : " hidden"));

		public T GetComponent<T>() => (T)(object)components.Find(c => c is T);

		public T AddComponent<T>() where T : Object, new()
		{
			T component = new T { name = name };
			components.Add(component);
			return component;
		}
	}

	public class MonoBehaviour : Object
	{
		static List<IEnumerator> routines = new List<IEnumerator>();
		bool enabledSent;

		public static bool coroutinesRunning => routines.Count > 0;

		public void StartCoroutine(IEnumerator routine) => Run(routine);

		internal static void Run(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				routines.Add(routine);
			}
		}

		public void RunFrame()
		{
			if (!enabledSent)
			{
				enabledSent = true;
				Send("OnEnable");
			}
			Send("Update");
			Input.pressed = KeyCode.None;
			foreach (IEnumerator routine in routines.ToArray())
			{
				// Only WaitForSeconds delays a routine, and any other yield, WaitForEndOfFrame
				// included, resumes next frame, unlike Unity's end-of-frame resume.
				if (!(routine.Current is WaitForSeconds wait && Time.time < wait.end) && !routine.MoveNext())
				{
					routines.Remove(routine);
				}
			}
			// Time advances a fixed 0.02 per frame, not by real elapsed time as in Unity.
			Time.time += Time.fixedDeltaTime;
		}

		/// <summary>
		/// Only non-public methods are found, while Unity also calls public OnEnable and Update.
		/// </summary>
		void Send(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public class AudioSource : Object
	{
		public void Play() => Debug.Log(name + " plays");
	}

	public class WaitForSeconds
	{
		internal float end;

		public WaitForSeconds(float seconds)
		{
			end = Time.time + seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static KeyCode pressed;

		public static bool GetKeyDown(KeyCode key) => key == pressed;
	}

	public static class Time
	{
		public static float time, fixedDeltaTime = 0.02f;
	}

	public static class Mathf
	{
		public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory for this run only, where Unity saves them between sessions.
		/// </summary>
		static Dictionary<string, float> floats = new Dictionary<string, float>();

		public static float GetFloat(string key) => floats.GetValueOrDefault(key);

		public static void SetFloat(string key, float value) => floats[key] = value;
	}

	public static class Application
	{
		public static bool quitRequested;

		public static string identifier => "com.example.bikemenu";

		public static void Quit()
		{
			Debug.Log("Application quits");
			quitRequested = true;
		}

		public static void OpenURL(string url) => Debug.Log("Opening URL " + url);
	}

	// No Android device: each call is logged.
	public class AndroidJavaObject
	{
		string name;

		public AndroidJavaObject(string className)
		{
			name = className;
		}

		public T GetStatic<T>(string fieldName) => Get<T>(fieldName);

		public T Call<T>(string methodName, params object[] args) => Get<T>(methodName + "(" + string.Join(", ", args) + ")");

		public void Call(string methodName, params object[] args) => Call<object>(methodName, args);

		public T CallStatic<T>(string methodName, params object[] args) => Call<T>(methodName, args);

		T Get<T>(string member)
		{
			string text = name + "." + member;
			Debug.Log("Android " + text);
			return (T)(typeof(T) == typeof(string) ? text : (object)new AndroidJavaObject(text));
		}

		public override string ToString() => name;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Object
	{
		public Sprite sprite;
	}

	public class Slider : Object
	{
		public float value
		{
			set => Debug.Log(name + " value " + value);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation operation = new AsyncOperation();
			MonoBehaviour.Run(Load(operation, sceneName));
			return operation;
		}

		static IEnumerator Load(AsyncOperation operation, string sceneName)
		{
			Debug.Log("Loading scene " + sceneName);
			operation.progress = 0.45f;
			yield return null;
			operation.progress = 0.9f;
			yield return null;
			operation.isDone = true;
			Debug.Log("Scene " + sceneName + " loaded");
		}
	}
}
