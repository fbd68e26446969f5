using UnityEngine;

/// <summary>
/// Health starts at 100. Every hit that leaves it at or below 0 calls canDie and passes last_Lion
/// along.
/// </summary>
public class LionHealth : MonoBehaviour {
	/// <summary>
	/// Use for lion life bar to indicate its health
	/// </summary>
	int animal_health;

	// Use this for initialization
	void Start () {
		animal_health = 100;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Damage(int damaghValue,bool last_Lion){

		animal_health -= damaghValue;
		if(animal_health==50)
		{

		}else if (animal_health<=0) {
				
			if(last_Lion)
				gameObject.GetComponent<LionController>().canDie(true);
			else
				gameObject.GetComponent<LionController>().canDie(false);
				}

	}
}
