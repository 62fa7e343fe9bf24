using UnityEngine;

public class Pane2 : MonoBehaviour {

	public static Animator pane2;
	// Use this for initialization
	void Start () {
		pane2 = this.gameObject.GetComponent<Animator> ();
	}
}
