/*
 * Controls the quit confirmation panel: Start hides it, and SetQuit and HideQuit show or hide its
 * content.
 */
#region

using UnityEngine;

#endregion

public class Quit : MonoBehaviour
{
	public GameObject Content;

	private void Start()
	{
		HideQuit();
	}

	public void SetQuit()
	{
		Content.SetActive(true);
	} 

	public void HideQuit()
	{
		Content.SetActive(false);
	} 
}
