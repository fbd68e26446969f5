/*
 * Declares an empty MonoBehaviour component with no fields and no message methods of its own.
 */
using UnityEngine;

public class Center_pt : MonoBehaviour {
}
