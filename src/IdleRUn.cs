using UnityEngine;

/// <summary>
/// Turns to a fixed heading, then after one second starts the run animation and the forward drift.
/// The drift is 0.01 units per frame, so its speed follows the frame rate.
/// </summary>
public class IdleRun : MonoBehaviour {

	bool can;

	// Use this for initialization
	void Start () {
		can = false;
		transform.localEulerAngles = new Vector3 (0, -21, 0);
		Invoke ("canRun",1);
	}
	
	// Update is called once per frame
	void Update () {
		if(can)
			transform.Translate(Vector3.forward*0.01f);
	
	}

	void canRun()
	{
		gameObject.GetComponent<Animator> ().SetBool ("canRun",true);
		can=true;
	}
}
