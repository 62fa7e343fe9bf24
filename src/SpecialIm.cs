using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SpecialIm : MonoBehaviour {
	public  static Image cooldown;
	public static bool checkspecial ;
	public float waitTime = 2.5f; 

	void Start () {
		checkspecial = false;
		cooldown = this.gameObject.GetComponent<Image> ();
	}

	void Update () {
		if (PlayerController.checkhoachaoup == true) {
			if (PlayerController.checkskillspecial == false) {
				// Empties a full image in waitTime seconds; fillAmount clamps at 0, so the check
				// below can match.
				cooldown.fillAmount -= 1.0f / waitTime * Time.deltaTime;
			} else {
				cooldown.fillAmount=cooldown.fillAmount;
			}

		} else {
			cooldown.fillAmount = 1;
			cooldown.fillAmount=cooldown.fillAmount;
			checkspecial=false;
		}
		if (cooldown.fillAmount == 0) {

			// Starts again each frame the fill stays empty, each run setting the flag after 0.5
			// seconds if the fill is still empty.
			StartCoroutine (Delayspecial ());
		} else {
			checkspecial=false;
		}

	}
	IEnumerator Delayspecial()
	{
		yield return new WaitForSeconds(0.5f);
		if (cooldown.fillAmount == 0) {
			SpecialControl.sphSpecial.enabled=true;
			checkspecial=true;
		}
	}
}
