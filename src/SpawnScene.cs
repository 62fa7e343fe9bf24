/*
 * Start picks the day or night prefab once; Spawn then clones it here and schedules itself again
 * after a random Timemin to Timemax delay.
 */
using UnityEngine;

public class SpawnScene : MonoBehaviour {

	public float Timemin, Timemax;
	private GameObject SpawnObject;
	public GameObject[] SpawnObjects;

	public GameObject dayss;
	public GameObject nightss;


	void Start()
	{
		if(Untils.IsDayTime()){
			SpawnObject = dayss;
		}else{
			SpawnObject = nightss;
		}

		Spawn ();
	}

	void Update()
	{
	}


	void Spawn()
	{
		// Range(0, 0) gives 0, so there is no vertical offset.
		float yRand = Random.Range (0, 0);
		Instantiate (SpawnObject,transform.position + new Vector3(0,yRand,0), Quaternion.identity);
		Invoke ("Spawn", Random.Range (Timemin, Timemax));
	}
}
