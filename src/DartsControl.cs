using UnityEngine;

/// <summary>
/// The darts touch box: DartsIm turns it on when its meter empties, and a tap throws a dart.
/// </summary>
public class DartsControl : MonoBehaviour {

	public static BoxCollider2D boxdarts;
	public GameObject darts;

	// Use this for initialization
	void Start () {
		boxdarts = gameObject.GetComponent<BoxCollider2D> ();
		boxdarts.enabled = false;
	}

	void OnMouseDown () {
		if (PlayerController.clickdarts) {
			Instantiate (darts, GameObject.Find ("Player").transform.position, Quaternion.identity);
			Soundmanager.GetInstance ().startMusic (SoundS.DARTS);
			PlayerController.clickdarts = false;
			boxdarts.enabled = false;
			DartsIm.cooldown.fillAmount = 1;
		}
	}
}
