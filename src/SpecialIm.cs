using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SpecialIm : MonoBehaviour {
	public  static Image cowndown;
	public static bool checkspecial ;
	public float waitTime = 2.5f; 

	void Start () {
		checkspecial = false;
		cowndown = this.gameObject.GetComponent<Image> ();
	}

	void Update () {
		if (PlayerController.checkhoachaoup == true) {
			if (PlayerController.checkskillspecial == false) {
				// Empties a full image in waitTime seconds; fillAmount clamps at 0, so the check
				// below can match.
				cowndown.fillAmount -= 1.0f / waitTime * Time.deltaTime;
			} else {
				cowndown.fillAmount=cowndown.fillAmount;
			}

		} else {
			cowndown.fillAmount = 1;
			cowndown.fillAmount=cowndown.fillAmount;
			checkspecial=false;
		}
		if (cowndown.fillAmount == 0) {

			// Starts again each frame the fill stays empty, each run setting the flag after 0.5
			// seconds if the fill is still empty.
			StartCoroutine (Dlayspecial ());
		} else {
			checkspecial=false;
		}

	}
	IEnumerator Dlayspecial()
	{
		yield return new WaitForSeconds(0.5f);
		if (cowndown.fillAmount == 0) {
			SpecialControl.sphSpecial.enabled=true;
			checkspecial=true;
		}
	}
}
