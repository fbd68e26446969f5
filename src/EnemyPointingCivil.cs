/*
 * Turns this object to face the assigned civil object at start and on every frame.
 */
using UnityEngine;

public class EnemyPointingCivil : MonoBehaviour {

    public GameObject civil;

    void Start () {
        transform.LookAt(civil.transform);
    }
	void Update () {
        transform.LookAt(civil.transform);
	}
}
