using UnityEngine;
using UnityEngine.UI;
public class Bground2 : MonoBehaviour {

	/// <summary>
	/// Static, so it holds the Animator of the most recently started instance.
	/// </summary>
	public static Animator back2;
	public Sprite dayBack2;
	public Sprite nightBack2;
	// Use this for initialization
	void Start () {
		back2 = this.gameObject.GetComponent<Animator> ();
	}

	// Update is called once per frame
	void Update () {
		// Checked every frame so the sprite follows day and night changes.
		if (Untils.IsDayTime ()) {
			this.gameObject.GetComponent<Image> ().sprite = dayBack2;
		} else {
			this.gameObject.GetComponent<Image> ().sprite = nightBack2;
		}


	}
}
