#region

using UnityEngine;

#endregion

/// <summary>
/// Shows the stored best score once, when the component starts.
/// </summary>
public class HighScore : MonoBehaviour
{
	// Use this for initialization
	private void Start()
	{
		guiText.text = PlayerPrefs.GetInt("HighScore").ToString();
	}

	// Update is called once per frame
	private void Update()
	{
	}
}
