using UnityEngine;

/// <summary>
/// Logs the screen width at startup and does nothing else.
/// </summary>
public class Initial : MonoBehaviour {

	public Texture buttonTexture;

	// Use this for initialization
	void Start () {
		Debug.Log(Screen.width);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
