/*
 * Base class for on-screen buttons. Each frame it checks whether a new first touch lands on this
 * object's GUITexture. If it does, it swaps in TouchedTexture and calls the subclass's OnTouch.
 */
using UnityEngine;
using System.Collections;

public abstract class ButtonsBehaviour : MonoBehaviour {

	public Texture2D TouchedTexture;

	public abstract void OnTouch();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

			VerifyTouch();
	}

	void VerifyTouch()
	{
		if(Input.touchCount > 0)
		{
			var touch = Input.GetTouch(0);

			if(touch.phase == TouchPhase.Began)
			{
				if(guiTexture.HitTest(Input.GetTouch(0).position))
				{
					guiTexture.texture = TouchedTexture;
					// OnTouch is called right away; the coroutine only waits three seconds and
					// does nothing after that.
					StartCoroutine("Wait");
					OnTouch();
				}
			}
		}
	}

	IEnumerator Wait(){
		yield return new WaitForSeconds(3);
	}
}
