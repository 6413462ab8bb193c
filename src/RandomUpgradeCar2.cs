/*
 * Shows one random car at start like RandomUpgradeCar1, but with thresholds 4 and 8; at levels 2
 * and 3 no block runs and the cars stay as the scene set them.
 */
using System;
using UnityEngine;

public class RandomUpgradeCar2 : MonoBehaviour
{
	public GameObject[] cars;
	int RandomNum;
	// Use this for initialization
	void Start ()
	{
		if(PlayerPrefs.GetInt("unlockLevels")>=4){
			// Leaves out the last car; from level 8 the next block picks again over all cars.
			RandomNum = UnityEngine.Random.Range(0, cars.Length-1);
			for (int i = 0; i < cars.Length; i++) 
			{
				Debug.Log(RandomNum+"selected car");
				Debug.Log(PlayerPrefs.GetInt("unlockLevels")+"in truck 1");

				cars[i].SetActive(false);
				cars[RandomNum].SetActive(true);
			}
		}
		if(PlayerPrefs.GetInt("unlockLevels")>=8){
			RandomNum = UnityEngine.Random.Range(0, cars.Length);
			for (int i = 0; i < cars.Length; i++) 
			{
				cars[i].SetActive(false);
				cars[RandomNum].SetActive(true);
			}
		}
		if(PlayerPrefs.GetInt("unlockLevels")<=1){
			Debug.Log(" in the random function");
			// Leaves out the last two cars.
			RandomNum = UnityEngine.Random.Range(0, cars.Length-2);
			for (int i = 0; i < cars.Length; i++) 
			{
				cars[i].SetActive(false);
				cars[RandomNum].SetActive(true);
			}
		}
	}
}
