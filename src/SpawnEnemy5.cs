/*
 * Clones enemylv5 at this object's x and y, with z set to 0, each time a countdown runs out; the
 * first spawn comes after 13 seconds.
 */
using UnityEngine;

public class SpawnEnemy5 : MonoBehaviour {

	public GameObject enemylv5;
	private GameObject currentEnemy5;
	private float time = 0;


	void Start () {
		time = 13f;
	}
	
	// Update is called once per frame
	void Update () {
		if(time > 0){
			time -= Time.deltaTime;
		}else{
			// The gap drops from 18 to 7 seconds once the score reaches 100.
			if(Data.score < 100){
				time = 18f;
			}else{
				time = 7f;
			}
			spawnenemylv5();
		}
	}
	
	void spawnenemylv5(){
		currentEnemy5 = (GameObject)Instantiate(enemylv5,new Vector3(transform.position.x,transform.position.y,0),transform.rotation);
	}
}
