using UnityEngine;
using System.Collections;

/// <summary>
/// The special skill's touch circle: SpecialIm turns it on when its meter empties in chao form; a
/// tap makes the skill box live (checkanim 14) for 0.5 s.
/// </summary>
public class SpecialControl : MonoBehaviour {

	public static CircleCollider2D sphSpecial;

	// Use this for initialization
	void Start () {
		sphSpecial = gameObject.GetComponent<CircleCollider2D> ();
		sphSpecial.enabled = false;
	}

	void OnMouseDown () {
		if (SpecialIm.checkspecial) {
			PlayerController.checkanim = 14;
			PlayerController.checkskillspecial = true;
			sphSpecial.enabled = false;
			SpecialIm.cooldown.fillAmount = 1;
			StartCoroutine (endspecial ());
		}
	}

	IEnumerator endspecial () {
		yield return new WaitForSeconds (0.5f);
		PlayerController.checkanim = 1;
		PlayerController.checkskillspecial = false;
	}
}
