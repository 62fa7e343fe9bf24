using UnityEngine;
using UnityEngine.UI;

public class UIsaveMe : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// UnityVideoAds must be on the GameControl object, not on this button.
		gameObject.GetComponent<Button>().onClick.AddListener(GameObject.Find("GameControl").GetComponent<UnityVideoAds>().ShowAd);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
