using UnityEngine;

/// <summary>
/// On the main camera, disabled until GameStartSound enables it. It then loops the camera's
/// AudioSource while music is on; the panels mute that same source.
/// </summary>
public class AmbientBackGroundMusic : MonoBehaviour {

	void Start () {
		if (Constants.isMusicOn()) {
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().Play();
		}
	}
}
