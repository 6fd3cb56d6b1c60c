/*
 * A pig falls like the other animals. When touched, it scores one point and bursts into three
 * Bacon copies placed where it was.
 */
using UnityEngine;
using System.Collections.Generic;

public class PigBehaviour : AnimalsBehaviour {
	
	public GameObject Bacon;
	List<GameObject> _bacons;

	private void InstantiateBacons() 
	{
		_bacons = new List<GameObject>();
		// All three copies start at the pig's position and are made active in the loop below.
		_bacons.Add(Instantiate(Bacon) as GameObject);
		_bacons.Add(Instantiate(Bacon) as GameObject);
		_bacons.Add(Instantiate(Bacon) as GameObject);

		foreach(GameObject B in _bacons)
		{
			B.transform.position = transform.position;
			B.SetActive(true);

		}

		// Only the first two pieces are pushed, one left and one right, each also pushed down; the
		// third gets no force.
		_bacons[0].rigidbody.AddForce(Vector3.left * 40);
		_bacons[0].rigidbody.AddForce(Vector3.down * 20);		

		_bacons[1].rigidbody.AddForce(Vector3.right * 40);
		_bacons[1].rigidbody.AddForce(Vector3.down * 20);
	}

	public override void DownBehaviour ()
	{
		transform.position += new Vector3(0, (DropRate - DropRateHandler) * Time.deltaTime, 0);
	}

	public override void OnTouch ()
	{
		// The bacons are created before the pig is hidden, so they take its current position.
		InstantiateBacons();
		gameObject.SetActive(false);
		MainGame.Points++;
	}
}
