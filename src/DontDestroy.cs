/*
 * Keeps the first instance's GameObject alive across scene loads and destroys any later copy as it
 * wakes.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

    private static bool objCreated1 = false;
	
    void Awake ()
    {
        if (objCreated1 == false)
        {
            DontDestroyOnLoad (this.gameObject);
            objCreated1 = true;
			
        }
        else
        {
            Destroy (this.gameObject);
        }
    }
}
