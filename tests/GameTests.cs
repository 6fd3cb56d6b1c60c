/*
 * Drives the game through `Player`'s text commands and checks what it prints and the game's
 * statics. Each test gets a fresh class instance, so the constructor resets saved prefs, time
 * scale, points, lives, drop rate and tilt, then loads `Running` before any command runs. `Do`
 * feeds commands one by one, while `Play` runs a whole console session from typed input and
 * returns everything printed. `MoveTo` and `Tap` place an object and tap it where the main camera
 * draws it, so tests can stage misses, tilts and hits at exact positions.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the scene "Running" as Running builds it, with the player's commands: what the game does,
/// then the rules it rests on. One class, so the game's statics are never shared.
/// </summary>
public class GameTests {

	/// <summary>
	/// xUnit builds a new instance before each test, so this resets state that earlier tests leave
	/// behind. The scene must be registered before `Load`, and the first `Frame` runs before any
	/// command.
	/// </summary>
	public GameTests () {
		// Deleting the prefs file lets each test start with no saved HighScore.
		File.Delete("PlayerPrefs.txt");
		Time.timeScale = 1;
		MainGame.Points = 0;
		MainGame.Life = 3;
		AnimalsBehaviour.DropRateHandler = 0;
		Player.Command("tilt 0");
		Player.Scenes["Running"] = RunningScene.Build;
		Player.Load("Running");
		Player.Frame();
	}

	static void Do (params string[] commands) {
		// Passing the command as the failure message names the command `Player` refused.
		foreach (var command in commands) Assert.True(Player.Command(command), command);
	}

	/// <summary>Runs the player as the console start does, with this typed input; what it printed.</summary>
	static string Play (string input) {
		var output = new StringWriter();
		// `Run` reads its commands from this reader, so an empty string plays no commands before
		// input runs out.
		Console.SetIn(new StringReader(input));
		Console.SetOut(output);
		Player.Run("Running");
		return output.ToString();
	}

	static T[] Active<T> () where T : Component {
		// `FindObjectsOfType` skips inactive objects, so a hidden animal no longer counts.
		return (T[])UnityEngine.Object.FindObjectsOfType(typeof(T));
	}

	static void MoveTo (Component thing, float x, float y) {
		thing.transform.position = new Vector3(x, y, 0);
	}

	static void Tap (Component thing) {
		var at = Camera.main.WorldToScreenPoint(thing.transform.position);
		// Invariant formatting keeps a decimal point in the coordinates whatever the machine's
		// culture.
		Do(FormattableString.Invariant($"tap {at.x} {at.y}"));
	}

	/// <summary>Play, and wait for the first animal of each spawner, at the top.</summary>
	static void PlayUntilAnimals () {
		// The tap is the centre of the Play button drawn at (189, 600, 200, 80): 189+100=289,
		// 600+40=640. This wait is long enough for the first animals, as the spawner test shows.
		Do("tap 289 640", "wait 3.2");
	}

	[Fact]
	public void StartShowsTheMenuWithTheBestScoreAndMusic () {
		PlayerPrefs.SetInt("HighScore", 7);
		var screen = Play("");
		Assert.StartsWith("578" + Environment.NewLine, screen);
		Assert.Contains("picture PlayButton [PlayButton] at (189, 600, 200, 80)", screen);
		Assert.Contains("text Best: 7", screen);
		Assert.Contains("music on, GUI layer off", screen);
		Assert.Contains("GUI label \"578x1024 / 1x1\" at (10, 10, 100, 100)", screen);
		Assert.Contains("GUI drawn background at (0, 0, 578, 1024)", screen);
		Assert.DoesNotContain("Hearts", screen);
		Assert.DoesNotContain("PlayAgainButton", screen);
		Assert.DoesNotContain("YesButton", screen);
		Assert.DoesNotContain("ExitButton", screen);
		Assert.Equal(Game.State.Initial, Game.GameState);
		Assert.True(Input.gyro.enabled);
	}

	[Fact]
	public void PlayHidesTheMenuAndShowsScoreAndHearts () {
		Do("tap 289 640");
		var screen = Player.Print();
		Assert.Equal(Game.State.Running, Game.GameState);
		Assert.DoesNotContain("PlayButton", screen);
		Assert.Contains("text Score: 0", screen);
		Assert.Contains("picture heart3 [Hearts]", screen);
		Assert.Contains("music off", screen);
	}

	[Fact]
	public void SpawnersBringAnimalsInThatFallEverFaster () {
		PlayUntilAnimals();
		var first = Active<AnimalsBehaviour>();
		// The six spawners each bring one animal, and only one of them is an
		// `AnimalBehaviourScript`.
		Assert.Equal(6, first.Length);
		Assert.Single(Active<AnimalBehaviourScript>());
		Assert.All(first, a => Assert.InRange(a.transform.position.y, 5.5f, 6f));
		Assert.All(first, a => Assert.InRange(a.transform.position.x, -2.5f, 2.5f));
		Do("wait 3");
		// Another 3 seconds doubles the count to 12, yet the drop rate is still 0. It rises only
		// after 10 more seconds.
		Assert.Equal(12, Active<AnimalsBehaviour>().Length);
		Assert.Equal(0, AnimalsBehaviour.DropRateHandler);
		Do("wait 7");
		Assert.True(AnimalsBehaviour.DropRateHandler > 0);
		Assert.All(first, a => Assert.True(a.transform.position.y < -4));
	}

	[Fact]
	public void TiltMovesAnimalsWithinTheSidesTheChickenZigzagsAndTheAnimalWraps () {
		PlayUntilAnimals();
		var chick = Active<ChickBehaviour>().Single();
		var chicken = Active<ChickenBehaviour>().Single();
		var animal = Active<AnimalBehaviourScript>().Single();
		MoveTo(chicken, 1.9f, 4);
		Do("wait 0.5");
		// Moved to 1.9 near the right side, the chicken must turn back inward within 0.5 s. The
		// next check covers the mirror case on the left.
		Assert.InRange(chicken.transform.position.x, 1.3f, 1.9f);
		MoveTo(chicken, -1.9f, 4);
		Do("wait 0.5");
		Assert.InRange(chicken.transform.position.x, -1.9f, -1.3f);
		MoveTo(chick, 2, 4);
		MoveTo(animal, 3.3f, 4);
		Do("tilt 1", "wait 0.1");
		// Full tilt clamps the chick at exactly 2.5, while the animal past 3.3 reappears on the
		// far left.
		Assert.Equal(2.5f, chick.transform.position.x);
		Assert.True(animal.transform.position.x < -3);
		MoveTo(animal, 3.4f, 4);
		Do("tilt 0", "wait 0.2");
		// With no tilt, an animal at 3.4 wraps to exactly -3.35 after 0.2 s.
		Assert.Equal(-3.35f, animal.transform.position.x);
	}

	[Fact]
	public void TappingAnAnimalHidesItScoresAndSavesTheBest () {
		PlayUntilAnimals();
		var chick = Active<ChickBehaviour>().Single();
		MoveTo(chick, 0, 0);
		Tap(chick);
		Assert.False(chick.gameObject.activeSelf);
		Assert.Equal(1, MainGame.Points);
		Assert.Contains("text Score: 1", Player.Print());
		Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void ATappedPigBurstsIntoThreeBaconPiecesThatScore () {
		PlayUntilAnimals();
		var pig = Active<PigBehaviour>().Single();
		MoveTo(pig, 0, 0);
		Tap(pig);
		// The name filter keeps only instantiated clones. The velocity check then expects, in
		// creation order, one piece moving left, one right and one with no sideways speed.
		var pieces = Active<BaconBehaviour>().Where(b => b.name == "Bacon(Clone)").ToArray();
		Assert.Equal(3, pieces.Length);
		Assert.Equal(new[] { -1, 1, 0 }, pieces.Select(b => Math.Sign(b.rigidbody.velocity.x)));
		Assert.True(pieces[0].transform.position.x < 0 && pieces[1].transform.position.x > 0);
		MoveTo(pieces[2], 0, -2);
		Tap(pieces[2]);
		Assert.Equal(2, MainGame.Points);
	}

	[Fact]
	public void EachAnimalBelowTheScreenCostsALifeButTheWrappingAnimal () {
		PlayUntilAnimals();
		// At -5.99 the cow counts as below the screen on the next frame, taking lives from 3 to 2.
		MoveTo(Active<CowBehaviour>().Single(), 0, -5.99f);
		Do("wait 0.1");
		Assert.Equal(2, MainGame.Life);
		Assert.Contains("picture heart2 [Hearts]", Player.Print());
		MoveTo(Active<DuckBehaviour>().Single(), 2, -5.99f);
		// Two animals go below together, but only the duck costs a life because the wrapping
		// animal does not.
		MoveTo(Active<AnimalBehaviourScript>().Single(), -2, -5.99f);
		Do("wait 0.1");
		Assert.Equal(1, MainGame.Life);
		Assert.Contains("picture heart1 [Hearts]", Player.Print());
	}

	/// <summary>Three animals missed at once: the last of them ends the round.</summary>
	static void LoseTheRound () {
		PlayUntilAnimals();
		// With three lives, three misses in one frame take lives to 0.
		foreach (var animal in Active<AnimalsBehaviour>().Take(3)) MoveTo(animal, 0, -5.99f);
		Do("wait 0.1");
	}

	[Fact]
	public void AtNoLivesTheRoundEndsWithScoreAndBest () {
		PlayerPrefs.SetInt("HighScore", 4);
		Do("tap 289 640");
		// Points are set after the Play tap, so starting the round does not reset them. A score of
		// 2 stays below the saved best of 4.
		MainGame.Points = 2;
		Do("wait 3.2");
		LoseTheRound();
		var screen = Player.Print();
		Assert.Equal(Game.State.GameOver, Game.GameState);
		Assert.Empty(Active<AnimalsBehaviour>());
		Assert.Empty(Active<AnimalBehaviourScript>());
		Assert.Contains("picture PlayAgainButton", screen);
		Assert.Contains("text Score: 2", screen);
		Assert.Contains("text HighScore: 4", screen);
		// Spawning has stopped in GameOver, so even 7 more seconds bring no animals.
		Do("wait 7");
		Assert.Empty(Active<AnimalsBehaviour>());
	}

	[Fact]
	public void PlayAgainStartsANewRound () {
		LoseTheRound();
		// This tap is where the game-over screen's play-again control answers. It restores 0
		// points and 3 lives.
		Do("tap 289 340");
		Assert.Equal(Game.State.Running, Game.GameState);
		Assert.Equal(new[] { 0, 3 }, new[] { MainGame.Points, MainGame.Life });
		Assert.Contains("picture heart3 [Hearts]", Player.Print());
		Assert.DoesNotContain("[PlayAgainButton]", Player.Print());
		Do("wait 3");
		Assert.NotEmpty(Active<AnimalsBehaviour>());
	}

	[Fact]
	public void AReplayStartsAtTheFirstSpeed () {
		PlayUntilAnimals();
		Do("wait 10");
		Assert.True(AnimalsBehaviour.DropRateHandler > 0);
		// One life left, so a single miss ends the round while the drop rate is still raised. The
		// replay must bring it back to 0.
		MainGame.Life = 1;
		MoveTo(Active<AnimalsBehaviour>()[0], 0, -5.99f);
		Do("wait 0.1", "tap 289 340");
		Assert.Equal(0, AnimalsBehaviour.DropRateHandler);
	}

	[Fact]
	public void HomeLoadsTheSceneAgainWithTheMenu () {
		LoseTheRound();
		// This tap goes home, reloading the scene with the menu and reset statics.
		Do("tap 289 240");
		var screen = Player.Print();
		Assert.Contains("picture PlayButton", screen);
		Assert.Contains("music on", screen);
		Assert.DoesNotContain("HomeButton", screen);
		Assert.Equal(Game.State.Initial, Game.GameState);
		Assert.Equal(new[] { 0, 3 }, new[] { MainGame.Points, MainGame.Life });
	}

	[Fact]
	public void TheBackKeyPausesPlayAndNoResumes () {
		PlayUntilAnimals();
		var chick = Active<ChickBehaviour>().Single();
		Do("back");
		var y = chick.transform.position.y;
		Assert.Equal(Game.State.Paused, Game.GameState);
		Assert.Contains("picture YesButton", Player.Print());
		Assert.Contains("GUI layer on", Player.Print());
		Do("wait 1");
		// While paused, a full second passes without moving the chick. The tap at 428 140 then
		// resumes play and restores time scale 1.
		Assert.Equal(y, chick.transform.position.y);
		Do("tap 428 140");
		Assert.Equal(Game.State.Running, Game.GameState);
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("YesButton", Player.Print());
		Assert.True(chick.transform.position.y < y);
	}

	[Fact]
	public void TheBackKeyInEachState () {
		Assert.EndsWith("The game quit." + Environment.NewLine, Play("back\n"));
		// Screens print separated by a blank line, so the last piece is the screen after back,
		// which has left the tutorial.
		Assert.Contains("picture PlayButton", Play("tap 289 540\nback\n").Split(Environment.NewLine + Environment.NewLine).Last());
		Assert.Equal(Game.State.Initial, Game.GameState);
		// The second back undoes the pause made by the first.
		Play("tap 289 640\nback\nback\n");
		Assert.Equal(Game.State.Running, Game.GameState);
		Play("");
		LoseTheRound();
		// After a lost round, back starts a new round with full lives instead of quitting.
		Do("back");
		Assert.Equal(Game.State.Running, Game.GameState);
		Assert.Equal(3, MainGame.Life);
		// From the pause screen, the tap at 150 140 quits the game.
		Assert.EndsWith("The game quit." + Environment.NewLine, Play("tap 289 640\nback\ntap 150 140\nwait 1\n"));
	}

	[Fact]
	public void TheTutorialShowsAndExitGoesBackToTheMenu () {
		Do("tap 289 540");
		Assert.Equal(Game.State.Tutorial, Game.GameState);
		Assert.Contains("picture tutorial", Player.Print());
		Assert.DoesNotContain("[PlayButton]", Player.Print());
		Do("tap 289 50");
		Assert.Equal(Game.State.Initial, Game.GameState);
		Assert.DoesNotContain("picture tutorial", Player.Print());
		Assert.Contains("[PlayButton]", Player.Print());
	}

	[Fact]
	public void QuitOnTheMenuEndsTheProgram () {
		var screens = Play("tap 289 440\nwait 1\n");
		Assert.EndsWith("The game quit." + Environment.NewLine, screens);
		// Splitting on "music" and subtracting one counts how often it was printed: exactly twice
		// here.
		Assert.Equal(2, screens.Split("music").Length - 1);
	}

	[Fact]
	public void TheBestScoreSurvivesARestart () {
		PlayUntilAnimals();
		var duck = Active<DuckBehaviour>().Single();
		MoveTo(duck, 0, 0);
		Tap(duck);
		// A new console run reloads the scene and still reads the best score saved by the tap.
		Assert.Contains("text Best: 1", Play(""));
	}

	[Fact]
	public void APressedButtonShowsItsTouchedTexture () {
		// The tutorial button keeps its touched texture after back returns to the menu, while Play
		// shows its normal one.
		Do("tap 289 540", "back");
		Assert.Contains("picture TutorialButtonTouched [TutorialButton]", Player.Print());
		Assert.Contains("picture PlayButton [PlayButton]", Player.Print());
	}
}
