// Stand-in for Unity's Animation and ParticleSystem. A clip plays for 2 seconds of scaled time
// (speed 0 holds it); a particle system plays for 1 second and stops unless it loops.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public float speed = 1f;

		public float length = 2f;

		public float time;
	}

	public class Animation : Behaviour
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>The clip last played, or null.</summary>
		public string clip;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// Any name gets a fresh state here, where Unity's indexer gives null for a clip
				// the component lacks.
				if (!states.TryGetValue(name, out s))
				{
					s = new AnimationState();
					states[name] = s;
				}
				return s;
			}
		}

		public bool Play(string name)
		{
			clip = name;
			this[name].time = 0f;
			return true;
		}

		public void CrossFade(string name)
		{
			// Switches to the clip at once with no blend, unlike Unity, which fades between clips
			// over time.
			Play(name);
		}

		public bool IsPlaying(string name)
		{
			return clip == name && this[name].time < this[name].length;
		}

		internal void advance(float dt)
		{
			if (clip != null)
				this[clip].time += dt * this[clip].speed;
		}

		internal override Component cloneFor(GameObject owner)
		{
			Animation a = (Animation)base.cloneFor(owner);
			a.states = new Dictionary<string, AnimationState>();
			a.clip = null;
			return a;
		}
	}

	public class ParticleSystem : Component
	{
		public struct MainModule
		{
			internal ParticleSystem system;

			public bool loop
			{
				get { return system.loop; }
				set { system.loop = value; }
			}
		}

		public bool loop;

		public float duration = 1f;

		internal float time;

		public MainModule main
		{
			get { MainModule m = new MainModule(); m.system = this; return m; }
		}

		public bool isStopped
		{
			get { return !loop && time >= duration; }
		}

		internal void advance(float dt)
		{
			time += dt;
			if (loop && time >= duration)
				time -= duration;
		}
	}
}
