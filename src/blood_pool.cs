/*
 * Grows a blood pool from scale 0.01 to 0.03 and then advances a lerp counter each frame. The
 * material colour is cached at start.
 */
using UnityEngine;

public class blood_pool : MonoBehaviour {

    Vector3 start_scale;
    Vector3 end_scale;

    float lerper;

    private float r;
    private float g;
    private float b;

	void Start () {
        start_scale = new Vector3(0.01f, 0.01f, 0.01f);
        end_scale = new Vector3(0.03f, 0.03f, 0.03f);
        transform.localScale = start_scale;
        lerper = 0f;

        r = renderer.material.color.r;
        g = renderer.material.color.g;
        b = renderer.material.color.b;
	}
	
	void Update () {
        if (transform.localScale != end_scale)
        {
            // MoveTowards limits the whole vector step, and the full distance is about 0.035, so
            // growth takes roughly 1.2 seconds and ends exactly on end_scale.
            transform.localScale = Vector3.MoveTowards(transform.localScale, end_scale, Time.deltaTime * 0.03f);
        }
        else
        {
            if (lerper < 1)
            {
                // This steps once per frame rather than per second, so it reaches 1 after about
                // 200 frames.
                lerper += 0.005f;
            }
            
        }
	}
}
