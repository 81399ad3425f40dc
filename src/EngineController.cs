using UnityEngine;

/// <summary>
/// The game's state that the other scripts read and set; the rest of the game sets it.
/// </summary>
public class EngineController : MonoBehaviour {

	public int level;
	public bool showGameOver;
	public bool startGame;
	public bool isPauseGame;
}
