#region

using UnityEngine;

#endregion

/// <summary>
/// Main menu panel; its music plays only in the Initial state.
/// </summary>
public class Menu : MonoBehaviour
{
	public GameObject Content;

	// Use this for initialization
	private void Start()
	{
		// Also resets the state on every scene load, including after the home button.
		Game.GameState = Game.State.Initial;
		SetMenu();
	}

	// Update is called once per frame
	private void Update()
	{
		GetComponent<AudioSource>().enabled = Game.GameState == Game.State.Initial;
	}

	public void SetMenu()
	{
		Content.SetActive(true);
	}

	public void HideMenu()
	{
		Content.SetActive(false);
	}
}
