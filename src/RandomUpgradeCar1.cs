/*
 * Shows one randomly chosen car at start, from a pool that grows with the saved unlockLevels
 * value; DisableCars hides them all.
 */
using System;
using UnityEngine;

public class RandomUpgradeCar1 : MonoBehaviour
{
	public GameObject[] cars;
	int RandomNum;
	// Use this for initialization
	void Start ()
	{
		if(PlayerPrefs.GetInt("unlockLevels")>=2){
			// Range's int upper bound is exclusive, so this leaves out the last car: with 5 cars
			// it picks 0 to 3.
			RandomNum = UnityEngine.Random.Range(0, cars.Length-1);
			for (int i = 0; i < cars.Length; i++) 
			{
				Debug.Log(RandomNum+"selected car");
				cars[i].SetActive(false);
				cars[RandomNum].SetActive(true);
			}
		}
		// From 6 up both blocks run, and this pick over every car replaces the first one.
		if(PlayerPrefs.GetInt("unlockLevels")>=6){
			RandomNum = UnityEngine.Random.Range(0, cars.Length);
			for (int i = 0; i < cars.Length; i++) 
			{
				cars[i].SetActive(false);
				cars[RandomNum].SetActive(true);
			}
		}
		if(PlayerPrefs.GetInt("unlockLevels")<=1){
			RandomNum = UnityEngine.Random.Range(0, cars.Length-2);
			for (int i = 0; i < cars.Length; i++) 
			{
				cars[i].SetActive(false);
				cars[RandomNum].SetActive(true);
			}
		}
	}

	// Sent by the level-complete screen's Continue button: hides every car.
	void DisableCars ()
	{
		for (int i = 0; i < cars.Length; i++) 
		{
			cars[i].SetActive(false);
		}
	}
}
