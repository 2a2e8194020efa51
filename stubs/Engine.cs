// Stand-in for the engine's player loop, which Unity itself would run: frames of Start,
// FixedUpdate, physics, Update, then animation and particle time; and a text dump of what the
// screen shows, for the host and the tests.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The exceptions scripts have thrown, which were logged.</summary>
		public static List<Exception> errors = new List<Exception>();

		private static HashSet<(Rigidbody, Collider)> touching = new HashSet<(Rigidbody, Collider)>();

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++)
				Frame();
		}

		/// <summary>One frame of 0.02 s: input, Start, FixedUpdate, physics, Update, clocks.</summary>
		public static void Frame()
		{
			Input.beginFrame();
			Time.deltaTime = Time.fixedDeltaTime;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			foreach (MonoBehaviour m in behaviours())
			{
				if (!m.started)
				{
					m.started = true;
					m.send("Start", null);
				}
			}
			foreach (MonoBehaviour m in behaviours())
			{
				if (m.started && live(m))
					m.send("FixedUpdate", null);
			}
			stepPhysics();
			foreach (MonoBehaviour m in behaviours())
			{
				if (m.started && live(m))
					m.send("Update", null);
			}
			foreach (Component c in components<Component>())
			{
				if (c is Animation)
					((Animation)c).advance(Time.deltaTime);
				else if (c is ParticleSystem)
					((ParticleSystem)c).advance(Time.deltaTime);
			}
		}

		private static bool live(Component c)
		{
			return !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled);
		}

		private static List<T> components<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject g in GameObject.scene.ToArray())
			{
				if (!g.activeInHierarchy)
					continue;
				foreach (Component c in g.components)
				{
					if (c is T)
						list.Add((T)c);
				}
			}
			return list;
		}

		private static List<MonoBehaviour> behaviours()
		{
			List<MonoBehaviour> list = components<MonoBehaviour>();
			list.RemoveAll(m => !m.enabled);
			return list;
		}

		private static void stepPhysics()
		{
			float dt = Time.fixedDeltaTime;
			List<BoxCollider> colliders = components<BoxCollider>();
			foreach (Rigidbody rb in components<Rigidbody>())
			{
				if (rb.useGravity)
					rb.velocity += new Vector3(0f, -9.81f, 0f) * dt;
				if (rb.velocity == Vector3.zero)
					continue;
				rb.transform.position += rb.velocity * dt;
				foreach (BoxCollider col in colliders)
				{
					if (!col.enabled || col.destroyed || isInside(col.transform, rb.transform))
						continue;
					bool inside = col.bounds.Contains(rb.transform.position);
					if (!inside)
					{
						touching.Remove((rb, col));
						continue;
					}
					if (!touching.Add((rb, col)))
						continue;
					Collision hit = new Collision { gameObject = col.gameObject, collider = col };
					foreach (Component c in rb.gameObject.components.ToArray())
					{
						if (c is MonoBehaviour && live(c))
							((MonoBehaviour)c).send("OnCollisionEnter", hit);
					}
					if (rb.destroyed)
						break;
				}
			}
		}

		private static bool isInside(Transform t, Transform root)
		{
			for (; t != null; t = t.parent)
			{
				if (t == root)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Every visible sprite and text with its screen rectangle (top-left origin, pixels) and
		/// every model (an object with an Animation) with its position and playing clip.
		/// </summary>
		public static string Dump()
		{
			StringBuilder sb = new StringBuilder();
			Camera cam = Camera.main;
			foreach (Renderer r in components<Renderer>())
			{
				if (!r.enabled)
					continue;
				string what;
				if (r is SpriteRenderer)
				{
					Sprite s = ((SpriteRenderer)r).sprite;
					if (s == null)
						continue;
					what = "sprite " + r.gameObject.name + " [" + s.name + "]";
				}
				else
				{
					TextMesh t = r.gameObject.GetComponent<TextMesh>();
					if (t == null || string.IsNullOrEmpty(t.text) || t.color.a <= 0f)
						continue;
					what = "text \"" + t.text.Replace("\n", "\\n") + "\"";
				}
				Bounds b = r.bounds;
				Vector3 min = cam.WorldToScreenPoint(new Vector3(b.min.x, b.max.y, 0f));
				Vector3 max = cam.WorldToScreenPoint(new Vector3(b.max.x, b.min.y, 0f));
				sb.Append(what).Append(" at ").Append(Math.Round(min.x)).Append(',').Append(Math.Round(Screen.height - min.y))
					.Append(" size ").Append(Math.Round(max.x - min.x)).Append('x').Append(Math.Round(min.y - max.y))
					.Append(" layer ").Append(r.sortingOrder).Append('\n');
			}
			foreach (Animation a in components<Animation>())
			{
				Transform model = a.transform;
				while (model.parent != null)
					model = model.parent;
				sb.Append("model ").Append(model.gameObject.name).Append(" at ").Append(model.position)
					.Append(" clip ").Append(a.clip != null && a.IsPlaying(a.clip) ? a.clip : "-").Append('\n');
			}
			return sb.ToString();
		}

		/// <summary>
		/// Pointer down at screen pixel (x, y), top-left origin, for one frame, then up for one frame.
		/// </summary>
		public static void Click(float x, float y)
		{
			Input.SetPointer(new Vector3(x, Screen.height - y, 0f), true);
			Frame();
			Input.SetPointer(new Vector3(x, Screen.height - y, 0f), false);
			Frame();
		}

		/// <summary>Pointer down at the first point, moved to the second over five frames, then up.</summary>
		public static void Drag(float x1, float y1, float x2, float y2)
		{
			for (int i = 0; i <= 5; i++)
			{
				Input.SetPointer(new Vector3(x1 + (x2 - x1) * i / 5f, Screen.height - (y1 + (y2 - y1) * i / 5f), 0f), true);
				Frame();
			}
			Input.SetPointer(new Vector3(x2, Screen.height - y2, 0f), false);
			Frame();
		}

		/// <summary>Empties the scene and the clocks, as loading a new scene would.</summary>
		public static void Reset()
		{
			foreach (GameObject g in GameObject.scene.ToArray())
				Object.Destroy(g);
			GameObject.scene.Clear();
			touching.Clear();
			errors.Clear();
			Input.reset();
			Time.time = 0f;
			Time.frameCount = 0;
		}
	}
}
