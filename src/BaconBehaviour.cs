/*
 * Bacon falls at DropRate minus the shared offset; a touch hides it and adds one point to the
 * score.
 */
using UnityEngine;

public class BaconBehaviour : AnimalsBehaviour {

	public override void DownBehaviour ()
	{
		transform.position += new Vector3(0, (DropRate - DropRateHandler) * Time.deltaTime, 0);
	}

	public override void OnTouch ()
	{
		gameObject.SetActive(false);
		MainGame.Points++;
	}
}
