/*
 * Start picks the day or night tree once; Spawn then clones it up to 0.5 units below this position
 * and repeats every 15 to 20 seconds.
 */
using UnityEngine;

public class Spawntree : MonoBehaviour {

	public float Timemin, Timemax;
	private GameObject SpawnObject;
	public GameObject[] SpawnObjects;

	public GameObject daytree;
	public GameObject nighttree;


	void Start()
	{
		// These values override whatever the Inspector set.
		Timemin = 15f;
		Timemax = 20f;
		if(Untils.IsDayTime()){
			SpawnObject = daytree;
		}else{
			SpawnObject = nighttree;
		}

		Spawn ();
	}

	void Update()
	{
	}


	void Spawn()
	{
		float yRand = Random.Range (-0.5f, 0);
		Instantiate (SpawnObject,transform.position + new Vector3(0,yRand,0), Quaternion.identity);
		Invoke ("Spawn", Random.Range (Timemin, Timemax));
	}
}
