using UnityEngine;

public class LooKMagecian : MonoBehaviour {
	public GameObject magecian;
	// Use this for initialization
	void Start () {
		// Faces the magician once at start. Later moves of the magician are not followed.
		transform.LookAt (magecian.transform.position);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
