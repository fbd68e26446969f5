/*
 * Exposes one public GameObject field, civil, for assignment in the Inspector.
 */
using UnityEngine;

public class EnemyShootingCivilan : MonoBehaviour {

    public GameObject civil;

	void Start () {
	
	}
	void Update () {
	}
}
