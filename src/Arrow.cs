using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Enemy5's arrow: runs at the player at the enemies' speed and hurts as an enemy's slash does.
/// checkava is shared: a hit that shows the hurt avatar sets it, and GameManagerr then puts the
/// form's avatar back.
/// </summary>
public class Arrow : MonoBehaviour {

	public static bool checkava;
	public static float speed = 5.5f;
	public GameObject Ef_bloodchar;
	public GameObject Ef_die;
	public GameObject UIResult;
	public Sprite avachar1kill;
	public Sprite avachar2kill;

	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.right * speed * Time.deltaTime);
		if (transform.position.y <= -5f || transform.position.x <= -30f) {
			Destroy (gameObject);
		}
		if (PlayerController.checkanim == 6 || PlayerController.isGameover || !GameController.checkplay) {
			speed = 0f;
		} else {
			speed = 5.5f;
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "player") {
			Soundmanager.GetInstance ().startMusic (SoundS.HITARROW);
			Instantiate (Ef_bloodchar, new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, 0f), transform.localRotation);
			Enemy1.healthim = 1;
			// The Health50 bar takes the hit first; the health bar only once it is empty.
			if (Data.checkhealth) {
				HealthIm50.cooldown50.fillAmount -= Enemy1.healthim / HealthIm50.waitTimer;
			}
			if (!Data.checkhealth || HealthIm50.cooldown50.fillAmount == 0) {
				HealthIm.cooldown.fillAmount -= Enemy1.healthim / HealthIm.waittime;
				GameObject.Find ("AvatarImage").GetComponent<Image> ().sprite = PlayerController.checkhoachaoup ? avachar2kill : avachar1kill;
				checkava = true;
			}
			if (HealthIm.cooldown.fillAmount == 0) {
				Data.revive--;
				GameObject player = GameObject.Find ("Player");
				if (Data.revive == 0) {
					PlayerController.isGameover = true;
					if (!Enemy1.checkresult) {
						Instantiate (Ef_die, new Vector3 (player.transform.position.x - 2f, player.transform.position.y, 0f), transform.localRotation);
						GameController.currentresult = Instantiate (UIResult, new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, 0f), Quaternion.identity) as GameObject;
						Enemy1.checkresult = true;
					}
					Bground1.back1.enabled = false;
					Bground2.back2.enabled = false;
					Pane1.pane1.enabled = false;
					Pane2.pane2.enabled = false;
					Road1.road1.enabled = false;
					Road2.road2.enabled = false;
				}
				if (Data.revive == 1) {
					HealthIm.cooldown.fillAmount++;
					PlayerController.checkanim = 1;
					player.transform.position = new Vector3 (player.transform.position.x - 2f, player.transform.position.y + 7f, 0f);
				}
			}
			Destroy (gameObject);
		}
		// A dart, a sword or the skill breaks the arrow.
		if (other.gameObject.tag == "darts" || other.gameObject.tag == "luoikiem" || other.gameObject.tag == "luoikiemchao" || other.gameObject.tag == "skillspecial") {
			Destroy (gameObject);
		}
	}
}
