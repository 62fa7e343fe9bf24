using UnityEngine;

public class Road1 : MonoBehaviour {

	public static Animator road1;
	// Use this for initialization
	void Start () {
		road1 = this.gameObject.GetComponent<Animator> ();
	}
}
