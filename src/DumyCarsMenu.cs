/*
 * Spawns Car1 prefabs from Resources at the spawn points in turn: one at start, then more when a
 * once-per-second counter equals any of the first four CarTimeInterval values, with the counter
 * reset after passing the last value.
 */
using UnityEngine;

public class DumyCarsMenu : MonoBehaviour {
	private int enemyCountDown ;
	public int[] CarTimeInterval;
	private Vector3 CarPosition ;
	public Transform[] pos ;
	public static int carPos ;
	void Start () {
		carPos = 0;
		SpawnCar();
		InvokeRepeating("SendCar",1,1);
	}
	
	void SendCar(){
		enemyCountDown++;
		CheckForCarEntry();
	}
	void CheckForCarEntry(){
	// Wrapping happens before spawning, so with three points the spawns cycle through indices 0,
	// 1, 0, 1.
	if(carPos>=pos.Length-1)
	{
		carPos=0;
		
	}
		if(enemyCountDown == CarTimeInterval[0] || enemyCountDown == CarTimeInterval[1] 
		   || enemyCountDown == CarTimeInterval[2] || enemyCountDown == CarTimeInterval[3] ){
				SpawnCar();
		}
		
		if(enemyCountDown > CarTimeInterval[CarTimeInterval.Length - 1]){
			enemyCountDown = 0;
			
		}
		
		
		
		
	}
	void SpawnCar(){
		CarPosition = new Vector3(pos[carPos].transform.position.x,
		                          pos[carPos].transform.position.y,
		                          pos[carPos].transform.position.z);
		Instantiate(Resources.Load("Car1") ,
		            CarPosition ,
		            Quaternion.AngleAxis(0, new Vector3(0,180,0)));
		carPos++;
	}
}
