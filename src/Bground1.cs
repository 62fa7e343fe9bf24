using UnityEngine;
using UnityEngine.UI;
public class Bground1 : MonoBehaviour {

	/// <summary>
	/// Static, so it holds the Animator of the most recently started instance.
	/// </summary>
	public static Animator back1;
	public Sprite dayBack1;
	public Sprite nightBack1;
	// Use this for initialization
	void Start () {
		back1 = this.gameObject.GetComponent<Animator> ();
	}

	// Update is called once per frame
	void Update () {
		// Checked every frame so the sprite follows day and night changes.
		if (Untils.IsDayTime ()) {
			this.gameObject.GetComponent<Image> ().sprite = dayBack1;
		} else {
			this.gameObject.GetComponent<Image> ().sprite = nightBack1;
		}


	}
}
