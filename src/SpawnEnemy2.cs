/*
 * Clones enemylv2 at this object's x and y, with z set to 0, each time a countdown runs out; the
 * first spawn comes after 8 seconds.
 */
using UnityEngine;

public class SpawnEnemy2 : MonoBehaviour {

	public GameObject enemylv2;
	private GameObject currentEnemy2;
	private float time = 0;
	
	
	// Use this for initialization
	void Start () {
		time = 8f;
	}
	
	// Update is called once per frame
	void Update () {
		if(time > 0){
			time -= Time.deltaTime;
		}else{
			// The gap is 18 seconds below a score of 200, then 9.
			if(Data.score < 200){
				time = 18f;
			}else{
				time = 9f;
			}
			spawnenemylv2();
		}
	}
	
	void spawnenemylv2(){
		currentEnemy2 = (GameObject)Instantiate(enemylv2,new Vector3(transform.position.x,transform.position.y,0),transform.rotation);
	}
}
