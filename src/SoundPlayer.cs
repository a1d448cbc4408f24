/*
 * Start publishes the instance statically; Play one-shots through AUDIO each clip with the given
 * name, none if unmatched.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour {

	public static SoundPlayer Instance;
	
	public AudioSource AUDIO;
	public AudioClip[] clips;
	
	// Use this for initialization
	void Start () {
		Instance = this;
	}
	
	public void Play(string name)
	{
		foreach(AudioClip clip in clips)
		{
			if(clip.name == name)
			{
				AUDIO.PlayOneShot(clip);
			}
		}
	}
}
