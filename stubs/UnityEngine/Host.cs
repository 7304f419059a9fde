// Stand-in for the Unity engine: the frame loop, coroutines, time, levels and the host's part
// (a clean scene, prefabs, clicks and frames), which a test or the example plays in Unity's place.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<Object> toDestroy = new List<Object>();
		const float frameLength = 1f / 30;

		// A clean scene: no objects, time at zero, no input, and PlayerPrefs read again.
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.ToArray())
				DestroyNow(go);
			toDestroy.Clear();
			Coroutine.running.Clear();
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Physics.Reset();
			Application.Reset();
			Debug.errors.Clear();
			Screen.width = 800;
			Screen.height = 1280;
			RenderSettings.fog = false;
			PlayerPrefs.Reload();
		}

		// A prefab is kept out of the frame loop; its copies are active.
		public static void Prefab(GameObject go)
		{
			go.prefab = true;
		}

		// A click for the next frame's OnGUI, in GUI screen coordinates (top-left origin).
		public static void Click(float x, float y)
		{
			GUI.click = new Vector2(x, y);
		}

		public static void Run(float seconds)
		{
			for (int i = Mathf.RoundToInt(seconds / frameLength); i > 0; i--)
				Frame();
		}

		public static void Frame()
		{
			Time.Advance(frameLength);
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.enabled && !mb.started && mb.gameObject.live)
				{
					mb.started = true;
					mb.Run("Start", null);
				}
			Physics.Step();
			Call("Update");
			Coroutine.RunFrame();
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.live)
					foreach (Component c in go.components.ToArray())
					{
						if (c is Animation && ((Animation)c).enabled)
							((Animation)c).Advance(Time.deltaTime);
						if (c is AudioSource)
							((AudioSource)c).Advance(frameLength);
					}
			Call("LateUpdate");
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.live && go.camera != null && go.camera.enabled)
					foreach (string message in new[] { "OnPreRender", "OnPostRender" })
						foreach (Component c in go.components.ToArray())
							if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
								((MonoBehaviour)c).Run(message, null);
			GUI.shown.Clear();
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.enabled && mb.gameObject.live)
				{
					GUI.matrix = Matrix4x4.identity;
					GUI.skin = null;
					mb.Run("OnGUI", null);
				}
			GUI.click = null;
			foreach (Object obj in toDestroy.ToArray())
				DestroyNow(obj);
			toDestroy.Clear();
			if (Application.pending != null)
				LoadLevel();
			Input.EndFrame();
		}

		static void Call(string methodName)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.enabled && mb.started && mb.gameObject.live)
					mb.Run(methodName, null);
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.live)
					foreach (Component c in go.components)
						if (c is MonoBehaviour)
							list.Add((MonoBehaviour)c);
			return list;
		}

		// Every object not kept through loads goes; building the next scene is the host's part.
		static void LoadLevel()
		{
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.transform.parent == null && !go.kept && !go.prefab)
					DestroyNow(go);
			Application.loadedLevelName = Application.pending as string;
			Application.loadedLevel = Application.pending is int ? (int)Application.pending : -1;
			Application.pending = null;
		}

		// An object goes once: a child goes with its root, and Destroy may be asked twice.
		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				((Component)obj).go.components.Remove((Component)obj);
				obj.destroyed = true;
				return;
			}
			foreach (Transform child in go.transform.children.ToArray())
				DestroyNow(child.gameObject);
			go.transform.SetParentLocal(null);
			foreach (Component c in go.components)
				c.destroyed = true;
			go.destroyed = true;
			GameObject.all.Remove(go);
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Runs to its first yield at once; WaitForSeconds waits scaled time, any other value one frame.
	public sealed class Coroutine : YieldInstruction
	{
		internal static readonly List<Coroutine> running = new List<Coroutine>();
		MonoBehaviour owner;
		IEnumerator routine;
		float resumeAt;
		int steppedFrame;
		bool done;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			c.Step();
			if (!c.done)
				running.Add(c);
			return c;
		}

		void Step()
		{
			steppedFrame = Time.frameCount;
			if (!routine.MoveNext())
			{
				done = true;
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = wait == null ? 0 : Time.time + wait.seconds;
		}

		// Coroutines go on while their behaviour is disabled and end with its object. A wait ends
		// on the first frame that reaches its time, give or take the float's rounding.
		internal static void RunFrame()
		{
			foreach (Coroutine c in running.ToArray())
			{
				if (c.done || c.steppedFrame == Time.frameCount || Time.time + 1e-4f < c.resumeAt)
					continue;
				if (!c.owner.gameObject.live)
				{
					c.done = true;
					continue;
				}
				try
				{
					c.Step();
				}
				catch (Exception e)
				{
					c.done = true;
					Debug.LogError(e.ToString());
				}
			}
			running.RemoveAll(c => c.done);
		}
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1;
		public static int frameCount { get; private set; }

		// A frame of length dt advances scaled time by dt x timeScale.
		internal static void Advance(float dt)
		{
			frameCount++;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			time = deltaTime = 0;
			timeScale = 1;
			frameCount = 0;
		}
	}

	public static class Application
	{
		internal static object pending;
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		// Whether quitting was asked; there is no program to close.
		public static bool quitRequested { get; private set; }

		public static void LoadLevel(string name) { pending = name; }
		public static void LoadLevel(int index) { pending = index; }
		public static void Quit() { quitRequested = true; }

		internal static void Reset()
		{
			pending = null;
			loadedLevelName = null;
			loadedLevel = -1;
			quitRequested = false;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 1280;
	}

	public static class Debug
	{
		// What the console has shown as errors since the scene was reset.
		public static readonly List<string> errors = new List<string>();

		public static void LogError(object message)
		{
			errors.Add(message.ToString());
			Console.Error.WriteLine(message);
		}
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	// Ints kept in a file, so that a second run sees what the first saved; UNITY_PLAYERPREFS names it.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string path;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					Reload();
				return values;
			}
		}

		internal static void Reload()
		{
			path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")
				?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityEngine-standin", "PlayerPrefs.txt");
			values = new Dictionary<string, int>();
			if (System.IO.File.Exists(path))
				foreach (string line in System.IO.File.ReadAllLines(path))
				{
					int split = line.LastIndexOf('=');
					if (split > 0)
						values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
				}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static int GetInt(string key)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
			var lines = new List<string>();
			foreach (var pair in values)
				lines.Add(pair.Key + "=" + pair.Value);
			System.IO.File.WriteAllLines(path, lines);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
}
