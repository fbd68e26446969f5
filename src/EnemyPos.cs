using UnityEngine;

/// <summary>
/// manage positions of enemy to set at desired location
/// </summary>
public class EnemyPos : MonoBehaviour {

	public Transform[] initialPos;

	// Use this for initialization
	void Start () {
		// Puts this object at a random entry of initialPos, which must not be empty.
		gameObject.transform.position = initialPos[Random.Range(0,initialPos.Length)].transform.position;
	}

	// Update is called once per frame
	void Update () {
	}
}
