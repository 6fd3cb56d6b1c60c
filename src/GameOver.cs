/*
 * Fills the game-over panel with the final score and the stored high score. It sets the state to
 * GameOver, and Start hides the panel.
 */
#region

using UnityEngine;

#endregion

public class GameOver : MonoBehaviour
{
	public TextMesh Score;
	public TextMesh HighScore;
	public GameObject Content;

	// Use this for initialization
	private void Start()
	{
		HideGameOver();
	}

	public void SetGameOver(int scoreInGame)
	{
		Score.text = scoreInGame.ToString();
		// The stored high score is already up to date, because every change to MainGame.Points
		// saves any new highest value.
		HighScore.text = PlayerPrefs.GetInt("HighScore").ToString();
		Game.GameState = Game.State.GameOver;
		Content.SetActive(true);
	}

	public void HideGameOver()
	{
		Content.SetActive(false);
	}
}
