/*
 * A chicken falls like the other animals while also walking sideways at TranslateRate. It turns
 * back each time it reaches x -2 or 2. A touch hides it and scores one point.
 */
using UnityEngine;

public class ChickenBehaviour : AnimalsBehaviour {

	public float TranslateRate;

	public override void DownBehaviour ()
	{
		transform.position += new Vector3(0, (DropRate - DropRateHandler) * Time.deltaTime, 0);
		transform.Translate(TranslateRate * Time.deltaTime, 0,0);
        // x is clamped to exactly ±2, so the equality test below can match when the chicken
        // reaches an edge.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x,-2.0f, 2.0f), transform.position.y, transform.position.z);

		// For example, at x 2.0 with TranslateRate 1, the rate becomes -1 and the chicken walks
		// left from the next frame.
		if (transform.position.x == -2.0f || transform.position.x == 2.0f) {
			TranslateRate *= -1;

			if (TranslateRate > 0) {
				if (transform.rotation.x == 0){
					transform.Rotate(new Vector3(0,180,0));
				}
			}

			if (TranslateRate < 0){
				if (transform.rotation.x == 180){	
					transform.Rotate(new Vector3(0,-180,0));
			}
			}

		}

					
	}

	public override void OnTouch ()
	{
		gameObject.SetActive(false);
		MainGame.Points++;
	}
}
