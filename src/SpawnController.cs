/*
 * Keeps a pool of MaxSpawnAnimals inactive animal copies, created once in Start. Every RateSpawn
 * seconds, it activates the first inactive copy at a random x between MinWidth and MaxWidth, at
 * the spawner's own y and z. If every copy is already active, that tick spawns nothing and the
 * timer still resets.
 */
#region

using System.Collections.Generic;
using UnityEngine;

#endregion

public class SpawnController : MonoBehaviour
{
	public GameObject AnimalPrefab;
	public int MaxSpawnAnimals;
	public float MinWidth;
	public float MaxWidth;
	public double RateSpawn;

	private List<GameObject> _animals;
	private double _currentRateSpawn;

	private void Start()
	{
		_animals = new List<GameObject>();
		AddAnimal(AnimalPrefab, MaxSpawnAnimals);
	}

	private void Update()
	{
		// The check runs before this frame's time is added; with RateSpawn 2, the first spawn
		// happens on the first frame after the total reaches 2.
		if (_currentRateSpawn >= RateSpawn)
		{
			Spawn();
			_currentRateSpawn = 0;
		}

		_currentRateSpawn += Time.deltaTime;
	}

	private void Spawn()
	{
		foreach (GameObject Animal in _animals)
		{
			// Animals hide themselves when touched or when they fall below the bottom, so they
			// return to the pool this way.
			if (Animal.activeSelf == false)
			{
				Animal.transform.position = new Vector3(Random.Range(MinWidth, MaxWidth), transform.position.y, transform.position.z);
				Animal.SetActive(true);
				// Only one animal is activated per tick, even when several are inactive.
				break;
			}
		}
	}

	private void AddAnimal(GameObject animal, int quantity)
	{
		for (var i = 0; i < quantity; i++)
		{
			var obj = Instantiate(animal) as GameObject;
			obj.SetActive(false);
			_animals.Add(Instantiate(obj) as GameObject);
		}
	}
}
