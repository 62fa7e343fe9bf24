using UnityEngine;
using UnityEngine.UI;

public class UIprice4 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Wired once at Start; needs a Button here and GameController on GameControl.
		gameObject.GetComponent<Button>().onClick.AddListener(GameObject.Find("GameControl").GetComponent<GameController>().Price4);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
