/*
 * Shows one car picked uniformly from all of them; re-enabling it on each pass keeps it on after
 * the loop.
 */
using System;
using UnityEngine;

public class SelectRandomCar : MonoBehaviour 
{
	public GameObject[] cars;
	int RandomNum;
	// Use this for initialization
	void Start () 
	{
		RandomNum = UnityEngine.Random.Range(0, cars.Length);
		for (int i = 0; i < cars.Length; i++) 
		{
			cars[i].SetActive(false);
			cars[RandomNum].SetActive(true);
		}
	}
}
