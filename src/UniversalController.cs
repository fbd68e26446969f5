using UnityEngine;

/// <summary>
/// Hands the scene's GameModeHandler and GamePlayClick to the scripts; each registers itself on Awake.
/// </summary>
public class UniversalController : Singleton<UniversalController> {

	public GameModeHandler gameModeHandler_ref;
	public GamePlayClick gamePlayclick_ref;
}
