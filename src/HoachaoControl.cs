using UnityEngine;

/// <summary>
/// The hoa chao touch box: on once the hoa chao meter is empty; a tap starts the chao form, which
/// HoaChaoIm ends when the meter is full again.
/// </summary>
public class HoachaoControl : MonoBehaviour {

	public static BoxCollider2D hoachaobox;

	// Use this for initialization
	void Start () {
		hoachaobox = gameObject.GetComponent<BoxCollider2D> ();
		hoachaobox.enabled = false;
	}

	void OnMouseDown () {
		if (PlayerController.checkhoachao) {
			PlayerController.checkhoachaoup = true;
			PlayerController.checkhoachao = false;
			hoachaobox.enabled = false;
			// GameManagerr then shows the chao form's avatar.
			Arrow.checkava = true;
			Soundmanager.GetInstance ().startMusic (SoundS.HOACHAO);
		}
	}
}
