using UnityEngine;
using UnityEngine.UI;

public class UIsound : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// GameObject.Find sees only active objects, so GameControl must be active here.
		gameObject.GetComponent<Button>().onClick.AddListener(GameObject.Find("GameControl").GetComponent<GameController>().Sounds);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
