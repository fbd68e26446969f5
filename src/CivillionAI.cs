using UnityEngine;

/// <summary>
/// A civil's flags: a fake civil is never the lion's prey, and the two update flags are cleared when
/// it runs.
/// </summary>
public class CivillionAI : MonoBehaviour {

	public bool fakeCivil;
	public bool canUpdate;
	public bool startUpdate;
}
