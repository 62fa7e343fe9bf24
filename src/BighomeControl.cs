/*
 * Scrolls this object left at 5.5 units per second during play and removes it 20 units behind the
 * camera.
 */
using UnityEngine;

public class BighomeControl : MonoBehaviour {
	public static float speed ;
	// Use this for initialization
	void Start () {
		speed = 0;
	}

	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.left * speed * Time.deltaTime);
		if (PlayerController.checkanim == 6 || !GameController.checkplay||PlayerController.isGameover) {
			speed = 0;
		} else {
			speed = 5.5f;
		}
		if (transform.position.x <= Camera.main.transform.position.x -20 ) {
			Destroy (this.gameObject);
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		// Overlapping any of these three tags removes this object at once.
		if (other.gameObject.tag == "bridgeshadow"||other.gameObject.tag == "bighome"||other.gameObject.tag == "baner") {
			Destroy (this.gameObject);
		}
	}
}
