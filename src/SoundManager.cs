/*
 * Keeps the last-awoken instance in a static field, so PlayFX works without a reference once Awake
 * has run. Clips are matched by name and played once.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the named clip once through this object's AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public AudioClip[] clips;
	private static SoundManager instance;

	void Awake()
	{
		instance = this;
	}

	public static void PlayFX(string name)
	{
		PlayFX(name, false, 1f, 1f);
	}

	public static void PlayFX(string name, bool random_pitch, float min_pitch, float max_pitch)
	{
		AudioSource source = instance.GetComponent<AudioSource>();
		// Without random pitch the pitch is reset to 1, so an earlier random pitch never carries
		// over.
		source.pitch = random_pitch ? UnityEngine.Random.Range(min_pitch, max_pitch) : 1f;
		source.PlayOneShot(Array.Find(instance.clips, c => c.name == name));
	}
}
