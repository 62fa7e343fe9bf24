/*
 * Scrolls a banner left during play and removes it 20 units behind the camera or when it overlaps
 * another banner.
 */
using UnityEngine;

public class Baner : MonoBehaviour {
	/// <summary>
	/// Shared by every banner; set after each move, so a frame uses the prior Update's value.
	/// </summary>
	public static float speed ;
	void Start () {
		speed = 0;
	}

	// Update is called once per frame
	void Update () {
		// cho banner chuyển động sang trái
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
		if (other.gameObject.tag == "baner") {
			Destroy (this.gameObject);
		}
		if (other.gameObject.tag == "banersmall") {
			Destroy (this.gameObject);
		}
	}
}
