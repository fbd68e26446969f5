/*
 * Tracks hit points for a damageable enemy, shows them on a slider and switches on fire effect
 * objects as health falls. DamageRobot subtracts the damage and updates the visuals while health
 * is at or above zero. Once health drops below zero it swaps the object for a fake model that
 * lasts 3 seconds and notifies its LionController.
 */
using UnityEngine;

public class Enemyhealth : MonoBehaviour {

    private int animal_health;
    public UISlider slider;

    public GameObject fire;

    public GameObject F_chest;
    public GameObject F_left;
    public GameObject F_right;
    public GameObject fakeModel;
    public GameObject centrePos;

    // Use this for initialization
	void Start () {
        F_chest.SetActive(false);
        F_left.SetActive(false);
        F_right.SetActive(false);
        // Health starts at 100, so the slider fraction below is health divided by 100.
        animal_health = 100;
   	}
	
	// Update is called once per frame
	void Update () {
	}

    public enum botsType
    {
        type1,
        type2
 
    }

    public void DamageRobot(int damaghValue , bool last_Robot)
    {
        animal_health -= damaghValue;

        // Zero still counts as alive and only a negative value reaches the death branch, so 100
        // damage from full leaves 0 and the enemy survives.
        if (animal_health >= 0)
        {
            if (animal_health <= 60)
            {
                F_chest.SetActive(true);
            }

            if (animal_health <= 20)
            {
                F_left.SetActive(true);
                F_right.SetActive(true);
            }

            // Example: 100 minus 45 gives 55, which shows the chest effect and sets the slider to
            // 0.55.
            slider.value = (float)((float)animal_health) / 100;
        }

        if (animal_health < 0)
        {
            // Both branches spawn the fake model at centrePos with this object's rotation and
            // scale and remove it after 3 seconds. They differ only in the flag passed to canDie.
            if (last_Robot) 
            {
               
                GameObject dummy;
                dummy = (GameObject)Instantiate(fakeModel, centrePos.transform.position, transform.rotation);

                dummy.transform.localScale = this.transform.localScale;
                Destroy(gameObject, 0f);
                Destroy(dummy, 3f);

                // Destroy takes effect only after the current frame, so LionController can still
                // be fetched here.
                GetComponent<LionController>().canDie(true);
            }
            else 
            {
                GameObject dummy1;
                dummy1 = (GameObject)Instantiate(fakeModel, centrePos.transform.position, transform.rotation);

                dummy1.transform.localScale = this.transform.localScale;
                Destroy(gameObject);
                Destroy(dummy1, 3f);

                GetComponent<LionController>().canDie(false);
                
            }
        }
    }

    /// <summary>
    /// Only lowers health, with no slider, effect or death handling.
    /// </summary>
    public void Damage(int damaghValue, bool last_Lion)
    {
        animal_health -= damaghValue;
    }
}
