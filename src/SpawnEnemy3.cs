/*
 * Clones enemylv3 at this object's x and y, with z set to 0, each time a countdown runs out; the
 * first spawn comes after 5 seconds.
 */
using UnityEngine;

public class SpawnEnemy3 : MonoBehaviour {
	
	public GameObject enemylv3;
	private GameObject currentEnemy3;
	private float time = 0;
	
	// Use this for initialization
	void Start () {
		time = 5f;
	}
	
	// Update is called once per frame
	void Update () {
		if(time > 0){
			time -= Time.deltaTime;
		}else{
			// The gap is 15 seconds below a score of 250, then 8.
			if(Data.score < 250){
				time = 15f;
			}else{
				time = 8f;
			}
			spawnenemylv3();
		}
	}
	
	void spawnenemylv3(){
		currentEnemy3 = (GameObject)Instantiate(enemylv3,new Vector3(transform.position.x,transform.position.y,0),transform.rotation);
	}
}
