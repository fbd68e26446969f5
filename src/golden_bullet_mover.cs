using UnityEngine;

/// <summary>
/// While a golden bullet flies, the enemies slow down and their timed steps hold.
/// </summary>
public class golden_bullet_mover : MonoBehaviour {

	public static bool is_golden_bullet;
}
