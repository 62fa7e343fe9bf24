using UnityEngine;
using UnityEngine.UI;

public class UIshareFB : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Needs an active object named FB carrying FBholder when this starts.
		gameObject.GetComponent<Button>().onClick.AddListener(GameObject.Find("FB").GetComponent<FBholder>().FBlogin);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
