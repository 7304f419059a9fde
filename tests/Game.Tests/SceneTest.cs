using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part that Unity plays: a clean scene and PlayerPrefs file per test, objects set up
/// while inactive and then activated as a scene load would, touches and frames.
/// </summary>
public abstract class SceneTest : IDisposable
{
	readonly string prefs;

	protected SceneTest()
	{
		prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
		Host.Reset();
	}

	// A test fails on any error that the engine logged, as the console would show it.
	public void Dispose()
	{
		File.Delete(prefs);
		Assert.Empty(UnityEngine.Debug.errors);
	}

	protected static GameObject Inactive(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	protected static Texture2D Tex() { return new Texture2D(1, 1); }

	protected static AudioClip Clip(float length) { return new AudioClip { length = length }; }

	protected static Animation Anim(GameObject go, params string[] clips)
	{
		var anim = go.AddComponent<Animation>();
		foreach (string clip in clips)
			anim.AddClip(new AnimationClip { length = 1 }, clip);
		return anim;
	}

	protected static Renderer[] Renderers(int count)
	{
		var list = new Renderer[count];
		for (int i = 0; i < count; i++)
			list[i] = new GameObject("Quad" + i).AddComponent<Renderer>();
		return list;
	}

	// A touch of touch 0 for the next frame, then that frame.
	protected static void Touch(TouchPhase phase, float x, float y, float dx = 0, float dy = 0)
	{
		Input.SetTouch(phase, new Vector2(x, y), new Vector2(dx, dy));
		Host.Frame();
	}

	protected static void Tap(float x, float y)
	{
		Touch(TouchPhase.Began, x, y);
		Touch(TouchPhase.Ended, x, y);
	}

	protected static void Swipe(float x, float y, float dx, float dy)
	{
		Touch(TouchPhase.Began, x, y);
		Touch(TouchPhase.Moved, x + dx, y + dy, dx, dy);
		Touch(TouchPhase.Ended, x + dx, y + dy);
	}
}
