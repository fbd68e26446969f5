using UnityEngine;

/// <summary>
/// Firing interface to control finger fire from device and from editor
/// </summary>
public class FireInterface : MonoBehaviour {

    

	void Start () {
	
	}
	void Update () 
	{

	}
}
