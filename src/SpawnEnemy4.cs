/*
 * Clones enemylv4 at this object's x and y, with z set to 0, each time a countdown runs out; the
 * first spawn comes after 16 seconds.
 */
using UnityEngine;

public class SpawnEnemy4 : MonoBehaviour {
	
	public GameObject enemylv4;
	private GameObject currentEnemy4;
	private float time = 0;
	
	// Use this for initialization
	void Start () {
		time = 16f;
	}
	
	// Update is called once per frame
	void Update () {
		if(time > 0){
			time -= Time.deltaTime;
		}else{
			// The gap is 25 seconds below a score of 300, then 17.
			if(Data.score < 300){
				time = 25f;
			}else{
				time = 17f;
			}
			spawnenemylv4();
		}
	}
	
	void spawnenemylv4(){
		currentEnemy4 = (GameObject)Instantiate(enemylv4,new Vector3(transform.position.x,transform.position.y,0),transform.rotation);
	}
}
