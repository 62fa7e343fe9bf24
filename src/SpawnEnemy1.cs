/*
 * Clones enemylv1 at this object's x and y, with z set to 0, each time a countdown runs out; the
 * first spawn comes after 10 seconds.
 */
using UnityEngine;

public class SpawnEnemy1 : MonoBehaviour {

	public GameObject enemylv1;
	public static GameObject currentEnemy1;
	private float time = 0;


	void Start () {
		time = 10f;
	}
	
	// Update is called once per frame
	void Update () {
		if(time > 0){
			time -= Time.deltaTime;
		}else{
			// The gap is 20 seconds below a score of 150, then 12.
			if(Data.score < 150){
				time = 20f;
			}else{
				time = 12f;
			}
			spawnenemylv1();
		}
	}
	
	void spawnenemylv1(){
		currentEnemy1 = (GameObject)Instantiate(enemylv1,new Vector3(transform.position.x,transform.position.y,0),transform.rotation);
	}
}
