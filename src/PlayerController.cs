using UnityEngine;
using System.Collections;

/// <summary>
/// The player's state, shared through statics. checkanim 1 runs; an enemy in the "hit" zone sets
/// 12, a sword slash, or 13 in chao form, which becomes 10 while the chao sword is live; 14 is the
/// special skill.
/// </summary>
public class PlayerController : MonoBehaviour {

	public static int checkanim;
	public static bool isGameover;
	public static bool checkhoachao;
	public static bool checkhoachaoup;
	public static bool checkskillspecial;
	public static bool clickdarts;
	public BoxCollider2D luoikiem;
	public GameObject slashchao;
	private bool slashing;

	// Use this for initialization
	void Start () {
		// Statics outlive a reload, so every scene load starts a new run here.
		checkanim = 1;
		isGameover = false;
		checkhoachao = false;
		checkhoachaoup = false;
		checkskillspecial = false;
		clickdarts = false;
		luoikiem.enabled = false;
	}

	// Update is called once per frame
	void Update () {
		if (checkanim == 12 && !slashing) {
			slashing = true;
			Soundmanager.GetInstance ().startMusic (SoundS.SLASH);
			luoikiem.enabled = true;
			StartCoroutine (endslash ());
		}
		if (checkanim == 13) {
			Soundmanager.GetInstance ().startMusic (SoundS.SLASH);
			checkanim = 10;
			Instantiate (slashchao, transform.position, transform.rotation);
			StartCoroutine (endslash ());
		}
	}

	/// <summary>
	/// The sword is live for 0.3 s, then the player runs again.
	/// </summary>
	IEnumerator endslash () {
		yield return new WaitForSeconds (0.3f);
		luoikiem.enabled = false;
		slashing = false;
		if (checkanim == 12 || checkanim == 10) {
			checkanim = 1;
		}
	}
}
