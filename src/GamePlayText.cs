using UnityEngine;

public class GamePlayText : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    /// <summary>
    /// Filled in the inspector; this class never reads them itself.
    /// </summary>
    public string[] messages;
}
