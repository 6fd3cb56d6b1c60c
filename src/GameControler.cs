/*
 * Shows or hides the in-game content and copies the score into a text mesh every frame. It also
 * sends the Escape key to ButtonTouchBehaviour.HandleQuitButton. Start copies the inspector's
 * heart textures into static fields. This lets the static DecrementHeart, which the Life setter
 * calls, pick the image for 3, 2 or 1 lives.
 */
#region

using System.Linq;
using UnityEngine;

#endregion

public class GameControler : MonoBehaviour
{
	public GameObject Content;
	public TextMesh Score;

	public Texture2D T1;
	public Texture2D T2;
	public Texture2D T3;

	private static Texture2D TextureHeart1;
	private static Texture2D TextureHeart2;
	private static Texture2D TextureHeart3;

	// Use this for initialization
	private void Start()
	{
		HideGame();
		TextureHeart1 = T1;
		TextureHeart2 = T2;
		TextureHeart3 = T3;
	}

	// Update is called once per frame
	private void Update()
	{

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ButtonTouchBehaviour.HandleQuitButton();
		}

		Score.text = MainGame.Points.ToString();
	}

	public void SetGame()
	{
		Content.SetActive(true);
	}

	public void HideGame()
	{
		Content.SetActive(false);
	}

	public static void DecrementHeart()
	{
		// Every GUITexture is searched on each call and only the first one tagged "Hearts" is
		// used; for any Life outside 1 to 3, its texture is left unchanged.
		var guiTextures = FindObjectsOfType(typeof (GUITexture)) as GUITexture[];
		var target = guiTextures.FirstOrDefault(x => x.tag == "Hearts");
		 
        if(target != null && MainGame.Life == 3){
			target.texture = TextureHeart3;
         }

		if(target != null && MainGame.Life == 2){
			target.texture = TextureHeart2;
		}

		if(target != null && MainGame.Life == 1){
			target.texture = TextureHeart1;
		}
	}
}
