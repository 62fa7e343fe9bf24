using UnityEngine;
using UnityEngine.UI;


public class SaveIm : MonoBehaviour {
	public  static Image cooldown;
	public static float waitTime =5;
	// Use this for initialization
	void Start () {
		cooldown = gameObject.GetComponent<Image> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Drains 1/waitTime per second; with waitTime 5, a full image empties in 5 seconds.
		cooldown.fillAmount -= 1/ waitTime*Time.deltaTime;
		if(cooldown.fillAmount ==0){
			Destroy(GameController.currentresult.gameObject);
		}
	}
}
