using UnityEngine;

public class Road2 : MonoBehaviour {

	public static Animator road2;
	// Use this for initialization
	void Start () {
		road2 = this.gameObject.GetComponent<Animator> ();
	}
}
