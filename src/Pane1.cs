using UnityEngine;

public class Pane1 : MonoBehaviour {

	public static Animator pane1;
	// Use this for initialization
	void Start () {
		pane1 = this.gameObject.GetComponent<Animator> ();
	}
}
