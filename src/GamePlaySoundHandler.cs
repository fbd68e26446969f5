using UnityEngine;

/// <summary>
/// On the "SoundHandler" object: plays the clip of a given name once on its AudioSource.
/// </summary>
public class GamePlaySoundHandler : MonoBehaviour {

	public AudioClip[] clips;

	/// <summary>
	/// A name with no clip plays nothing.
	/// </summary>
	public void SoundToPlay (string soundName) {
		foreach (AudioClip clip in clips) {
			if (clip.name == soundName) {
				GetComponent<AudioSource>().PlayOneShot(clip);
				return;
			}
		}
	}
}
