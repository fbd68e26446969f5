/*
 * Turns on the main camera's background music component when the scene starts.
 */
using UnityEngine;

public class GameStartSound : MonoBehaviour {

    void Start () {
       
        Camera.main.GetComponent<AmbientBackGroundMusic>().enabled = true;
    }
	
	void Update () {
	}
}
