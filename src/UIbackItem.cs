using UnityEngine;
using UnityEngine.UI;

public class UIbackItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Wired once at Start; needs a Button here and GameController on GameControl.
		gameObject.GetComponent<Button>().onClick.AddListener(GameObject.Find("GameControl").GetComponent<GameController>().Ubackshopp);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
