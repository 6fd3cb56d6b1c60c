/*
 * Moves a falling animal each frame, but only while the game is running. The subclass's
 * DownBehaviour moves it first. The animal is then checked against the bottom edge and against the
 * first touch. Finally, tilt shifts it sideways and x is held between -2.5 and 2.5. The drop-rate
 * offset is static, so one value is shared by every animal, and each active animal's own timer
 * adds 0.5 to it. The offset therefore grows faster the more animals are active. Falling below y
 * -6 hides the animal and costs a life, and a touch on it calls the subclass's OnTouch.
 */
using UnityEngine;

public abstract class AnimalsBehaviour : MonoBehaviour {

	private GameObject _animal;
	private float _currentRate = 0;
	private static float _dropRateHandler = 0;

	public float DropRate;
	public float AcelerometerInfluence;
	public float SpeedUpRate;

	public static float DropRateHandler{

		get{return _dropRateHandler;}
		set{ _dropRateHandler = value;}

	}

	public abstract void DownBehaviour();

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if (Game.GameState == Game.State.Running)
		{
			_currentRate += Time.deltaTime;

			if(_currentRate >= SpeedUpRate)
			{
				_currentRate = 0;
				// Subclasses move by (DropRate - DropRateHandler) per second, so each 0.5 added
				// here lowers that vertical velocity by 0.5 for every animal at once.
				DropRateHandler += 0.5f;
			}

			DownBehaviour();
			VerifyBounds();
			VerifyTouch();

			var acelerometerRate = Input.acceleration.x * Time.deltaTime * AcelerometerInfluence;
			transform.Translate(acelerometerRate, 0, 0);
            // The clamp runs after the tilt shift, so x never leaves [-2.5, 2.5]; for example, 2.7
            // becomes 2.5.
            transform.position = new Vector3(Mathf.Clamp(transform.position.x,-2.5f, 2.5f), transform.position.y, transform.position.z);
		}
	}

	void VerifyBounds() {
		if (transform.position.y < -6)
		{
			gameObject.SetActive(false);
			// The Life setter refreshes the heart icon and, when Life reaches 0, runs the game
			// over.
			MainGame.Life--;
		}

	}

	void VerifyTouch()
	{
		if(Input.touchCount > 0)
		{
			// Only the Began phase counts, so a finger held on the animal triggers once rather
			// than every frame.
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				var ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				RaycastHit hit = new RaycastHit();


				// The ray reaches only 10 units from the camera, so colliders farther away are
				// never hit.
				if(Physics.Raycast(ray, out hit, 10))
				{
					if(hit.collider.gameObject == gameObject)
					{
						OnTouch();
					}
				}
			}
		}
	}

	public abstract void OnTouch();
}
