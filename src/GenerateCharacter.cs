/*
 * Spawns one enemy and one VIP at random marker positions when the scene starts.
 */
using UnityEngine;

public class GenerateCharacter : MonoBehaviour {
    public GameObject enemy;
    public GameObject vip;
    public GameObject[] vipPos;
    public GameObject[] enemyPos;
	// Use this for initialization
	void Start () {
        // Position and rotation come from separate random picks, so a character can take one
        // marker's position and another marker's rotation.
        GameObject go = Instantiate(enemy , enemyPos[Random.Range(0,enemyPos.Length)].transform.position , enemyPos[Random.Range(0,enemyPos.Length)].transform.rotation) as GameObject;
        GameObject govip = Instantiate(vip , vipPos[Random.Range(0,vipPos.Length)].transform.position , vipPos[Random.Range(0,vipPos.Length)].transform.rotation) as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
