/*
 * Plays sound effects and music from Resources by index, on two AudioSources added on first use.
 */
using UnityEngine;

/// <summary>
/// Sound effects ("sound/index") and music ("music/index") played on two AudioSources.
/// </summary>
public class MySound
{
	public static AudioSource sound;

	public static AudioSource music;

	private static void init()
	{
		// Both sources are created together, so the sound check also covers music.
		if (sound == null)
		{
			GameObject obj = new GameObject("MySound");
			sound = obj.AddComponent<AudioSource>();
			music = obj.AddComponent<AudioSource>();
		}
	}

	public static void playSound(int index, float volume)
	{
		init();
		sound.PlayOneShot(Resources.Load<AudioClip>("sound/" + index), volume);
	}

	public static void playMus(int index, float volume, bool loop)
	{
		init();
		music.clip = Resources.Load<AudioClip>("music/" + index);
		music.volume = volume;
		music.loop = loop;
		music.Play();
	}
}
