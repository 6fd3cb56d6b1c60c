/*
 * Turns a touched button, chosen by its tag, into a screen change. It shows or hides the menu,
 * game, game-over, quit and tutorial panels, resets lives, points and the shared drop offset, and
 * sets Game.GameState. HandleQuitButton gives the back key matching effects for each state. The
 * panel references are looked up on every touch and stored in static fields, so HandleQuitButton
 * uses whatever the latest touch found.
 */
using UnityEngine;

public class ButtonTouchBehaviour: ButtonsBehaviour {
	
	private static Menu MenuController;
	private static GameControler GameController;
	private static GameOver GameOverController;
	private static Quit QuitController;
	private static Tutorial TutorialController;
	
	public override void OnTouch () {
		
		// Each lookup returns null when no object of that type exists, so a case using that panel
		// would then fail.
		MenuController = FindObjectOfType(typeof(Menu)) as Menu;
		GameController = FindObjectOfType(typeof(GameControler)) as GameControler;
		GameOverController = FindObjectOfType(typeof(GameOver)) as GameOver;
		QuitController = FindObjectOfType(typeof(Quit)) as Quit;
		TutorialController = FindObjectOfType(typeof(Tutorial)) as Tutorial;
		
		switch (gameObject.tag) {
		case "PlayButton":
			Game.GameState = Game.State.Running;
			MenuController.HideMenu();
			GameController.SetGame();
			break;
		case "QuitButton":
			Application.Quit();
			break;
		case "PlayAgainButton":
			GameOverController.HideGameOver();
			GameController.SetGame();
			// Setting Life to 3 goes through MainGame's setter, which also resets the heart icon.
			MainGame.Life = 3;
			MainGame.Points = 0;
			AnimalsBehaviour.DropRateHandler = 0;
			Game.GameState = Game.State.Running;
			break;
		case "HomeButton":
			MainGame.Life = 3;
			MainGame.Points = 0;
			Game.GameState = Game.State.Initial;
			AnimalsBehaviour.DropRateHandler = 0;
			// HomeButton does not swap panels; it resets the counters and reloads the "Running"
			// scene.
			Application.LoadLevel("Running");
			break;
		case "YesButton":
			Application.Quit();
			break;
		case "NoButton":
			GameController.SetGame();
			// Pause toggles the game: here it sets timeScale back to 1 and the state back to
			// Running.
			MainGame.Pause();
			QuitController.HideQuit();		
			break;
		case "ExitButton":
			TutorialController.HideTutorial();
			MenuController.SetMenu();
			Game.GameState = Game.State.Initial;
			break;
		case "TutorialButton":
			MenuController.HideMenu();
			TutorialController.SetTutorial();
			Game.GameState = Game.State.Tutorial;
			break;

		}
	}

	public static void HandleQuitButton(){

		// For example, back pressed while Running pauses and opens the quit panel, and pressed
		// again while Paused it resumes.
		switch (Game.GameState) {
		case Game.State.Running:
			MainGame.Pause();
			QuitController.SetQuit();		
			break;
		case Game.State.Initial:
			Application.Quit();
			break;
		case Game.State.GameOver:
			GameOverController.HideGameOver();
			GameController.SetGame();
			MainGame.Life = 3;
			MainGame.Points = 0;
			AnimalsBehaviour.DropRateHandler = 0;
			Game.GameState = Game.State.Running;
			break;
		case Game.State.Paused:
			GameController.SetGame();
			MainGame.Pause();
			QuitController.HideQuit();		
			break;
		case Game.State.Tutorial:
			TutorialController.HideTutorial();
			MenuController.SetMenu();
			Game.GameState = Game.State.Initial;
			break;
		}
	}

}
