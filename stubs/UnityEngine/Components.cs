// Stand-in for the Unity engine: renderers, cameras, physics, particles, sound and animation.
// Nothing is drawn or heard: what would be is kept as state that a run can read.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// The size is ignored and no pixels exist in this stub; Unity allocates a texture of that
		/// width and height.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shown;
		public Material material { get { return shown ?? (shown = new Material()); } set { shown = value; } }
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color;
		public int fontSize;
	}

	public class ParticleEmitter : Component
	{
		public int particleCount { get; private set; }
		public void Emit(int count) { particleCount += count; }
	}

	// Orthographic, looking along +z: orthographicSize is half the view's height in world units.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.all)
					if (go.live && go.tag == "MainCamera" && go.camera != null && go.camera.enabled)
						return go.camera;
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 offset = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
			// In this stub the ray always runs along +z from an orthographic offset, whatever the
			// camera's rotation; Unity's ray follows the camera's projection and orientation.
			return new Ray(transform.position + offset, new Vector3(0, 0, 1));
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 Min { get { return transform.position + center - size / 2; } }
		internal Vector3 Max { get { return transform.position + center + size / 2; } }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<BoxCollider> Colliders()
		{
			var list = new List<BoxCollider>();
			foreach (GameObject go in GameObject.all)
				if (go.live)
					foreach (Component c in go.components)
						if (c is BoxCollider && ((BoxCollider)c).enabled)
							list.Add((BoxCollider)c);
			return list;
		}

		static bool HasRigidbody(Transform t)
		{
			return t != null && (t.rigidbody != null || HasRigidbody(t.parent));
		}

		// OnTriggerEnter goes to both objects when two colliders start to overlap and one has a Rigidbody.
		internal static void Step()
		{
			List<BoxCollider> colliders = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					BoxCollider a = colliders[i], b = colliders[j];
					// Any two overlapping boxes trigger when either has a Rigidbody on itself or a
					// parent. Unity also requires one of them to be a trigger collider, and
					// otherwise sends collision messages instead.
					if (!(HasRigidbody(a.transform) || HasRigidbody(b.transform)) || !Overlap(a, b))
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					Trigger(a, b);
					Trigger(b, a);
				}
			touching = now;
		}

		static void Trigger(Collider self, Collider other)
		{
			if (self.gameObject.live)
				foreach (Component c in self.gameObject.components.ToArray())
					if (c is MonoBehaviour)
						((MonoBehaviour)c).Run("OnTriggerEnter", other);
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		// The nearest collider that the ray crosses within the distance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach (BoxCollider c in Colliders())
			{
				// Starting enter at 0 makes a ray that begins inside a box hit it at distance 0;
				// Unity's Raycast does not report colliders the ray starts inside.
				float enter = 0, exit = distance;
				Vector3 min = c.Min, max = c.Max;
				if (Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref enter, ref exit)
					&& Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref enter, ref exit)
					&& Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref enter, ref exit)
					&& enter <= nearest)
				{
					nearest = enter;
					hitInfo.collider = c;
					hitInfo.distance = enter;
				}
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
		{
			if (direction == 0)
				return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			enter = System.Math.Max(enter, System.Math.Min(t1, t2));
			exit = System.Math.Min(exit, System.Math.Max(t1, t2));
			return enter <= exit;
		}

		internal static void Reset() { touching.Clear(); }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// Plays in unscaled time; a clip that does not loop stops at its end.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public float time;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			time = 0;
		}

		public void Stop() { isPlaying = false; }

		internal void Advance(float dt)
		{
			if (!isPlaying)
				return;
			time += dt;
			if (time < clip.length)
				return;
			if (loop && clip.length > 0)
				time %= clip.length;
			else
				Stop();
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1, time, length;
		public int layer;
		public WrapMode wrapMode;
		public bool enabled;
		public List<Transform> mixingTransforms = new List<Transform>();

		public void AddMixingTransform(Transform mix) { mixingTransforms.Add(mix); }

		internal AnimationState Copy()
		{
			var copy = (AnimationState)MemberwiseClone();
			copy.mixingTransforms = new List<Transform>(mixingTransforms);
			return copy;
		}
	}

	// Legacy animation: what plays is kept as state; time runs by speed and a clip that does not
	// loop or clamp stops at its end.
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();

		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new AnimationState { name = newName, length = clip.length });
		}

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in states)
					if (s.name == name)
						return s;
				return null;
			}
		}

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		public bool isPlaying { get { return states.Exists(s => s.enabled); } }
		public bool IsPlaying(string name) { return this[name] != null && this[name].enabled; }

		// Without a name the first clip plays.
		public bool Play() { return states.Count > 0 && Play(states[0].name); }

		// Stops the other clips of its layer; one already playing goes on from where it is.
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
				return false;
			foreach (AnimationState s in states)
				if (s != state && s.layer == state.layer)
					Stop(s);
			state.enabled = true;
			return true;
		}

		/// <summary>
		/// Switches at once in this stub, ignoring any fade length; Unity blends the clips over the
		/// fade time.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		public void Stop()
		{
			foreach (AnimationState s in states)
				Stop(s);
		}

		static void Stop(AnimationState s)
		{
			s.enabled = false;
			s.time = 0;
		}

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states)
			{
				if (!s.enabled)
					continue;
				s.time += dt * s.speed;
				bool ended = s.time > s.length || s.time < 0;
				if (ended && s.wrapMode == WrapMode.Loop && s.length > 0)
					s.time = ((s.time % s.length) + s.length) % s.length;
				else if (ended && s.wrapMode != WrapMode.ClampForever)
					Stop(s);
			}
		}

		internal override void Cloned()
		{
			states = states.ConvertAll(s => s.Copy());
		}
	}
}
