using UnityEngine;

/// <summary>
/// Hands the scene "Running" to the player under that name, so that Application.LoadLevel can build it
/// again, and plays it with the commands typed on standard input.
/// </summary>
public static class Program {

	public static void Main () {
		Player.Scenes["Running"] = RunningScene.Build;
		Player.Run("Running");
	}
}
