using UnityEngine;

/// <summary>
/// A civil's response to being shot: it dies where it is.
/// </summary>
public class CivilBehavior : MonoBehaviour {

	/// <summary>
	/// For a walking civil.
	/// </summary>
	public void CivilResponse (GameObject civil, GameObject attacker) {
		die(civil);
	}

	/// <summary>
	/// For a standing civil.
	/// </summary>
	public void IdlecivilResponse (GameObject civil, GameObject attacker) {
		die(civil);
	}

	void die (GameObject civil) {
		NavMeshAgent agent = civil.GetComponent<NavMeshAgent>();
		if (agent != null)
			agent.Stop(true);
		civil.GetComponent<Animator>().SetBool("canDie", true);
	}
}
