#region

using UnityEngine;

#endregion

/// <summary>
/// Controls the tutorial panel: Start hides it, and SetTutorial and HideTutorial show or hide its
/// content.
/// </summary>
public class Tutorial : MonoBehaviour
{
	public GameObject Content;

	private void Start()
	{
		HideTutorial();
	}

	public void SetTutorial()
	{
		Content.SetActive(true);
	}

	public void HideTutorial()
	{
		Content.SetActive(false);
	}
}
