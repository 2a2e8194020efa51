// Stand-in for Unity's audio: nothing is heard; a source records the clips it plays.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public float volume = 1f;

		public bool loop;

		public bool isPlaying;

		/// <summary>The names of the clips played, in order.</summary>
		public List<string> played = new List<string>();

		public void Play()
		{
			isPlaying = clip != null;
			if (clip != null)
				played.Add(clip.name);
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
			if (oneShot != null)
				played.Add(oneShot.name);
		}
	}
}
