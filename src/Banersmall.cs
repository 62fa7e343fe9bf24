/*
 * Scrolls a small banner left at 5.5 units per second during play, stopping it on pause, game over
 * or checkanim 6.
 */
using UnityEngine;

public class Banersmall : MonoBehaviour {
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
	/// <summary>
	/// Only a small banner's tag removes it; large banners don't.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "banersmall") {
			Destroy (this.gameObject);
		}
	}
}
