using UnityEngine;

/// <summary>
/// Moves an animal, wraps it across the side edges and hides it when tapped or once it falls below
/// the screen.
/// </summary>
public class AnimalBehaviourScript : MonoBehaviour {

	public float Speed;
	public float AcelerometerInfluence;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Movement and touch checks happen only while the game is running, so paused or menu
		// states freeze the animal.
		if(Game.GameState == Game.State.Running)
		{
			// Speed is added to y, so a negative Speed is needed for the animal to fall.
			transform.position += new Vector3(0,Time.deltaTime * Speed, 0);
			VerifyBounds();
			VerifyTouch();

			transform.Translate(Input.acceleration.x * Time.deltaTime * AcelerometerInfluence,0,0);
		}
	}

	void VerifyTouch()
	{
		if(Input.touchCount > 0)
		{
			var ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			RaycastHit hit = new RaycastHit();

				if(Physics.Raycast(ray, out hit, 1000))
				{
					if(hit.collider.gameObject == gameObject)
					{
						OnTouch();
					}
				}
		}
	}

	void OnTouch()
	{
		gameObject.SetActive(false);
	}

	void VerifyBounds() {

				if (transform.position.y < -6)
				{
					gameObject.SetActive(false);
				}
		
				// Crossing either side at 3.35 mirrors x onto the other side, so an animal at 3.4
				// reappears at -3.35 instead of being lost or flipping back on the next frame.
				if (transform.position.x < -3.35f || transform.position.x > 3.35f) {
			transform.position = new Vector3(Mathf.Clamp(transform.position.x * -1, -3.35f, 3.35f),transform.position.y,transform.position.z);
		}
		}
}
