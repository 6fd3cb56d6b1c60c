/*
 * Holds the score and lives as statics and handles pause and game over. Setting Points saves a new
 * high score. Setting Life redraws the hearts and, at exactly zero, clears the field and shows the
 * game-over panel.
 */
using UnityEngine;

public abstract class MainGame: MonoBehaviour {

	private static int points = 0;
	private static int life = 3;
	private static GameOver gameOverController;

	public static GameObject Spawn;

	public static int Points {
		
		get{return points;}
		set{
			points = value;

			// For example, with 12 stored and points set to 13, the stored value becomes 13; a
			// lower value leaves it alone.
			if(PlayerPrefs.GetInt("HighScore") < points){
				PlayerPrefs.SetInt("HighScore", points);
			}
		}
	}
	public static int Life {
		
		get{return life;}
		set
		{	life = value;
			GameControler.DecrementHeart();
			
			// Only exactly 0 ends the game; setting Life to -1 directly would skip the game over.
			if(life == 0)
			{
				gameOverController = FindObjectOfType(typeof(GameOver)) as GameOver;
				GameOver();
				gameOverController.SetGameOver(points);
			}
		}
	}
	
	public static void Pause()
	{	
		// Any timeScale other than exactly 1 counts as paused, so the else branch resumes the
		// game.
		if(Time.timeScale == 1)
		{
			Time.timeScale = 0; 
			Game.GameState = Game.State.Paused;
		}
		else{
			Time.timeScale = 1; 
			Game.GameState = Game.State.Running;
		}
	}
	
	public static void GameOver()
	{
		GameObject[] scene = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		
		foreach(GameObject G in scene)
		{
			if(G.GetComponent<AnimalsBehaviour>() != null || G.GetComponent<AnimalBehaviourScript>() != null)
			{
				G.SetActive(false);
			}
		}	

		// The ContentSpawn object is hidden so that no spawner adds more animals after the game
		// ends.
		var contentSpawn = GameObject.FindGameObjectWithTag("ContentSpawn");
		contentSpawn.SetActive(false);

		AnimalsBehaviour.DropRateHandler = 0;
	}
}
