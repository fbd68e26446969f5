using UnityEngine;

public class EnemyShooterPosHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    // Swaps positions between the enemy and one randomly chosen person, so each takes the
	    // other's spot.
	    int x = Random.Range(0,totalPeople.Length);
        Vector3 pos = enemy.transform.position;
        Vector3 pos1 = totalPeople[x].transform.position;
        enemy.transform.position = pos1;
        totalPeople[x].transform.position = pos;
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public GameObject[] totalPeople;
    public GameObject enemy;
}
