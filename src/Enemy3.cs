/*
 * Another runner enemy with the same flow as Enemy2, using its own static speed, player and avatar
 * fields and the Slash3, Dead3 and Idle3 animations. It moves while the game runs and becomes a
 * kinematic trigger on ground contact. Slash contacts damage the player and can spend revives or
 * end the game. Weapon hits kill it for gold and kills, and some of them charge the HoaChaoIm bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Enemy3 : MonoBehaviour {
	/// <summary>
	/// Start overwrites this with the object's own component.
	/// </summary>
	public BoxCollider2D boxenemy3;
	public Rigidbody2D rigenemy3;
	public Animator anim3;
	public GameObject Ef_bloodchar;
	public GameObject Ef_blood;
	public GameObject Ef_die;
	public GameObject Ef_save;
	public static GameObject player;
	public GameObject UIResult;
	/// <summary>
	/// The first sprite pair is used outside hoachao-up form, the second inside it.
	/// </summary>
	public Sprite avachar1;
	public Sprite avachar1kill;
	public Sprite avachar2;
	public Sprite avachar2kill;
	/// <summary>
	/// Static, so the last Enemy3 to start sets the avatar image all instances write to.
	/// </summary>
	public static Image avachar1Im3;
	public static float speed = 5.5f;
	
	// Use this for initialization
	void Start () {
		// Start throws if no object named AvatarImage exists, because Find returns null.
		Arrow.checkava = false;
		anim3 = gameObject.GetComponent<Animator> ();
		boxenemy3 = gameObject.GetComponent<BoxCollider2D> ();
		rigenemy3 = gameObject.GetComponent<Rigidbody2D> ();
		player = GameObject.Find ("Player");
		avachar1Im3 = GameObject.Find ("AvatarImage").GetComponent<Image> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The check below sets the speed used next frame, not this one.
		transform.Translate (Vector3.right * speed * Time.deltaTime);
		if (transform.position.y <= -5 || transform.position.x <= -30) {			
			Destroy(gameObject);
		}
		// One shared speed: any instance writing 0 halts all Enemy3s until the player leaves state
		// 6, play resumes and the game is not over.
		if (PlayerController.checkanim == 6 || PlayerController.isGameover == true || GameController.checkplay == false) {
			speed = 0;		
		} else {
			speed = 5.5f;
		}
	}

	/// <summary>
	/// Contact with road, bridge or tang tags ends physics falling and routes later hits through
	/// trigger callbacks.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "road1") {
			boxenemy3.isTrigger = true;
			rigenemy3.isKinematic = true;
		}
		if (other.gameObject.tag == "road2") {
			boxenemy3.isTrigger = true;
			rigenemy3.isKinematic = true;
		}
		if (other.gameObject.tag == "bridge") {
			boxenemy3.isTrigger = true;
			rigenemy3.isKinematic = true;
		}
		if (other.gameObject.tag == "tang2") {
			boxenemy3.isTrigger = true;
			rigenemy3.isKinematic = true;
		}
		if (other.gameObject.tag == "tang22") {
			boxenemy3.isTrigger = true;
			rigenemy3.isKinematic = true;
		}
	}
	
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == "hit") {
			if (PlayerController.checkhoachaoup) {
				PlayerController.checkanim = 13;
			} else {
				PlayerController.checkanim = 12;
			}
		}
		// The HealthIm50 bar absorbs damage first when Data.checkhealth is set. The avatar flips
		// to a kill sprite only when the main bar is actually hit.
		if (other.gameObject.tag == "enemyslash") {					
			anim3.Play ("Slash3");
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			Instantiate (Ef_bloodchar, new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, 0f), transform.localRotation);
			Enemy1.healthim = 1;
			if(!Data.checkhealth){
				HealthIm.cooldown.fillAmount -= (Enemy1.healthim / HealthIm.waittime);
				if (PlayerController.checkhoachaoup) {
					avachar1Im3.GetComponent<Image> ().sprite = avachar2kill;
				} else {
					avachar1Im3.GetComponent<Image> ().sprite = avachar1kill;
				}
				Arrow.checkava =true;			
			}else{
				HealthIm50.cooldown50.fillAmount -= (Enemy1.healthim / HealthIm50.waitTimer);
				if(HealthIm50.cooldown50.fillAmount == 0){
					HealthIm.cooldown.fillAmount -= (Enemy1.healthim / HealthIm.waittime);
					if (PlayerController.checkhoachaoup) {
						avachar1Im3.GetComponent<Image> ().sprite = avachar2kill;
					} else {
						avachar1Im3.GetComponent<Image> ().sprite = avachar1kill;
					}
					Arrow.checkava =true;			
				}
			}
			StartCoroutine (delayava ());
			// Reviving needs Data.revive to land on 1. Landing on 0 ends the game, and any other
			// value leaves the bar empty without either branch running.
			if (HealthIm.cooldown.fillAmount == 0) {
				Data.revive--;
				if(Data.revive == 0){
					PlayerController.isGameover = true;
					// The first enemy of any type to finish the game shows the result screen;
					// later ones skip it.
					if(!Enemy1.checkresult){
						Instantiate(Ef_die,new Vector3(player.transform.position.x - 2,player.transform.position.y,0f),transform.localRotation);
						GameController.currentresult = (GameObject)Instantiate(UIResult,new Vector3 (Camera.main.transform.position.x,Camera.main.transform.position.y, 0f),Quaternion.identity);
						Enemy1.checkresult =true;
					}
					Bground1.back1.enabled =false;
					Bground2.back2.enabled =false;
					Pane1.pane1.enabled =false;
					Pane2.pane2.enabled =false;
					Road1.road1.enabled =false;
					Road2.road2.enabled =false;
				}
				if(Data.revive == 1){
					HealthIm.cooldown.fillAmount++;
					PlayerController.checkanim = 1;
					player.transform.position = new Vector3 (player.transform.position.x - 2, player.transform.position.y + 7, 0f);
					Destroy (gameObject);					
				}						
			}
		}
		// The knock-back adds 18 to the current x velocity and sets y to 15 before the death
		// animation plays.
		if (other.gameObject.tag == "skillspecial") {
			Instantiate (Ef_blood, new Vector3 (transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.localRotation);		
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (GetComponent<Rigidbody2D> ().velocity.x + 18, 15);
			anim3.Play ("Dead3");
			boxenemy3.enabled = false;
			Data.gold += 2;
			Data.goldsave += 2;
			Data.kill += 1;
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			StartCoroutine (delaydead ());	
		}
		if (other.gameObject.tag == "luoikiem") {
			Instantiate (Ef_blood, new Vector3 (transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.localRotation);	
			anim3.Play ("Dead3");
			boxenemy3.enabled = false;
			Data.gold += 2;
			Data.goldsave += 2;
			Data.kill += 1;
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			StartCoroutine (delaydead ());
			// The n-th kill since the last reset removes n / waitTime from the bar, so each kill
			// drains more than the one before.
			Enemy1.killenemy += 1;
			if (!Data.checkfulldevil) {
				HoaChaoIm.cooldown1.fillAmount -= (Enemy1.killenemy / HoaChaoIm.waitTime);
			} else {
				HoaChaoIm.cooldown1.fillAmount = 0;
			}			
			// When the bar reaches 0 the counter resets, and hoachao is armed 0.5 s later.
			if (HoaChaoIm.cooldown1.fillAmount == 0) {
				Enemy1.killenemy = 0;
				StartCoroutine (DelayClickchao ());
			}
		}
		if (other.gameObject.tag == "luoikiemchao") {
			Instantiate (Ef_blood, new Vector3 (transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.localRotation);		
			anim3.Play ("Dead3");
			boxenemy3.enabled = false;
			Data.gold += 2;
			Data.goldsave += 2;
			Data.kill += 1;
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			StartCoroutine (delaydead ());
		}
		// Dart kills add to the hoachao charge only outside hoachao-up form.
		if(other.gameObject.tag == "darts"){
			Destroy(other.gameObject);
			Instantiate (Ef_blood, new Vector3 (transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.localRotation);
			anim3.Play ("Dead3");
			boxenemy3.enabled = false;
			Data.gold += 2;
			Data.goldsave += 2;
			Data.kill += 1;
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			StartCoroutine (delaydead ());
			if (!PlayerController.checkhoachaoup) {
				Enemy1.killenemy += 1;
				if (!Data.checkfulldevil) {
					HoaChaoIm.cooldown1.fillAmount -= (Enemy1.killenemy / HoaChaoIm.waitTime);
				} else {
					HoaChaoIm.cooldown1.fillAmount = 0;
				}			
				if (HoaChaoIm.cooldown1.fillAmount == 0) {
					Enemy1.killenemy = 0;
					StartCoroutine (DelayClickchao ());
				}
			}
		}
	}

	IEnumerator DelayClickchao(){
		yield return new WaitForSeconds (0.5f);
		HoachaoControl.hoachaobox.enabled =true;
		PlayerController.checkhoachao = true;
	}

	void OnTriggerStay2D(Collider2D other)
	{
		// The kill count and effect still run after Destroy, which is deferred. No gold is paid.
		if(other.gameObject.tag == "FxTemporaire"){
			Destroy (gameObject);
			Data.kill +=1;
			Instantiate (Ef_blood, new Vector3 (transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.localRotation);
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.tag == "enemyslash") {
			Soundmanager.GetInstance().startMusic(SoundS.ENEMYDAME);
			anim3.Play ("Idle3");
		}
		
	}
	/// <summary>
	/// Restores the normal avatar 0.3 s after each slash, choosing the form at that moment.
	/// </summary>
	IEnumerator delayava(){
		yield return new WaitForSeconds (0.3f);
		if (PlayerController.checkhoachaoup) {
			avachar1Im3.GetComponent<Image> ().sprite = avachar2;
		} else {
			avachar1Im3.GetComponent<Image> ().sprite = avachar1;
		}
	}	
	/// <summary>
	/// The 0.5 s wait lets Dead3 play before removal.
	/// </summary>
	IEnumerator delaydead(){
		yield return new WaitForSeconds (0.5f);
		Destroy (gameObject);		
	}
}
