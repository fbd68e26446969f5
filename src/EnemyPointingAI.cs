/*
 * Reads the one flag from the EnemyPoiinting component on the object named EnemyPointing.
 */
using UnityEngine;

public class EnemyPointingAI : MonoBehaviour {

    private bool enemyPointingOne;

	void Start () {
	    enemyPointingOne = GameObject.Find("EnemyPointing").GetComponent<EnemyPoiinting>().one;
	}
	void Update () {
	}
}
