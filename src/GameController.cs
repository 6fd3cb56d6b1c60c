using UnityEngine;

/// <summary>
/// Empty component with no per-frame work; the running game's logic lives in GameControler.
/// </summary>
public class GameController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
