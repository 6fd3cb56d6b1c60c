/*
 * Holds the single static game state that scripts read to decide whether to move, pause, or show a
 * panel.
 */
using UnityEngine;

public class Game {

	public enum State
	{
		Initial = 0,
		Running = 1,
		GameOver = 2,
		Paused = 3,
		Tutorial = 4,
	}

	public static State GameState;

}
