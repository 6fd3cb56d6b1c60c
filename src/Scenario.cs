/*
 * Turns on the gyroscope at start. It also holds a private pause toggle that flips timeScale
 * between 0 and 1. A private game-over sweep hides every animal and every spawner.
 */
using UnityEngine;

public class Scenario : MonoBehaviour {
	
	public GUIStyle FontStyle;
	
	// Use this for initialization
	void Start () {

		Input.gyro.enabled = true;

	}
	
	// Update is called once per frame
	void Update () {


	}
	
	
	void OnGUI()
	{

	}
	
	void Pause(){
		
		// Any timeScale other than exactly 1 is set back to 1.
		if(Time.timeScale == 1)
		{
			Time.timeScale = 0;
		}
		else{
			Time.timeScale = 1;
		}
	}
	
	void GameOver()
	{
		GameObject[] scene = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		
		foreach(GameObject G in scene)
		{
			// Spawner objects are hidden too, so their Update stops and no new animals appear.
			if(G.gameObject.GetComponent<AnimalsBehaviour>() != null || G.gameObject.GetComponent<SpawnController>() != null)
			{
				G.SetActive(false);
			}
		}
	}
} 
