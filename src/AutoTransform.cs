using UnityEngine;

/// <summary>
/// Scales the GUI from a 578x1024 base to the actual screen.
/// </summary>
public class AutoTransform : MonoBehaviour {

	public Texture2D Texture;
	Vector3 _textureScale;

	float rx, ry;

	// Use this for initialization
	void Start () {

		_textureScale = new Vector3(Screen.currentResolution.width,Screen.currentResolution.height);
		float baseWidth = 578f;
		float baseHeight = 1024f;

		// On a 1080x1920 screen this gives about 1.87 by 1.875.
		rx = Screen.width / baseWidth;
		ry = Screen.height / baseHeight;

		// In base pixels: the GUI matrix scales them back up to the whole screen.
		_textureScale = new Vector3(_textureScale.x/rx, _textureScale.y/ry);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		// The GUI matrix applies rx/ry to everything drawn after it in OnGUI.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx,ry,1));
        GUI.Label(new Rect(10, 10,100,100), Screen.width + "x"+Screen.height + "\n" + rx + "x" + ry);
		GUI.DrawTexture(new Rect(0,0,_textureScale.x,_textureScale.y), Texture);
	}
}
