using UnityEngine;

/// <summary>
/// Sets the initial state on load and shows the GUI layer only while paused.
/// </summary>
public class CameraBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Game.GameState = Game.State.Initial;
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<GUILayer>().enabled = Game.GameState == Game.State.Paused;
	}
}
