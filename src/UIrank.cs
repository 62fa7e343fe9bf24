using UnityEngine;
using UnityEngine.UI;

public class UIrank : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// GameObject.Find sees only active objects, so GameControl must be active here.
		gameObject.GetComponent<Button>().onClick.AddListener(GameObject.Find("GameControl").GetComponent<GameController>().RankLeader);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
