/*
 * Drives one enemy. Update moves it at a speed shared by every Enemy2 and removes it once it falls
 * below y -5 or reaches x -30. Landing on a road, bridge or tang surface turns it into a kinematic
 * trigger, so hits arrive as trigger events. An enemyslash contact damages the player through the
 * HealthIm and HealthIm50 bars, briefly swaps the avatar sprite, and may spend a revive or end the
 * game. Weapon tags kill the enemy, pay gold, count kills and, for some weapons, charge the
 * HoaChaoIm bar that arms hoachao. State is shared almost entirely through static fields of Data,
 * PlayerController, Enemy1 and the UI classes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Enemy that runs along the ground and hurts the player on contact. Its speed, the player and the
/// avatar image are static, so every Enemy2 shares them.
/// </summary>
public class Enemy2 : MonoBehaviour {
	/// <summary>
	/// Start fills this from the object's own components, so any Inspector value is overwritten.
	/// </summary>
	public BoxCollider2D boxenemy2;
	public Rigidbody2D rigenemy2;
	public Animator anim2;
	public GameObject Ef_bloodchar;
	public GameObject Ef_blood;
	public GameObject Ef_die;
	public GameObject Ef_save;
	public static GameObject player;
	public GameObject UIResult;
	/// <summary>
	/// Pair 1 (plain and kill sprites) is used while PlayerController.checkhoachaoup is false, and
	/// pair 2 while it is true.
	/// </summary>
	public Sprite avachar1;
	public Sprite avachar1kill;
	public Sprite avachar2;
	public Sprite avachar2kill;
	public static Image avachar1Im2;
	public static float speed = 5.5f;
	
	// Use this for initialization
	void Start () {
		// Needs scene objects named Player and AvatarImage; if AvatarImage is missing, Find
		// returns null and GetComponent throws.
		Arrow.checkava = false;
		anim2 = gameObject.GetComponent<Animator> ();
		boxenemy2 = gameObject.GetComponent<BoxCollider2D> ();
		rigenemy2 = gameObject.GetComponent<Rigidbody2D> ();
		player = GameObject.Find ("Player");
		avachar1Im2 = GameObject.Find ("AvatarImage").GetComponent<Image> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The move uses the speed chosen in the previous frame, because the speed check runs after
		// it.
		transform.Translate (Vector3.right * speed * Time.deltaTime);
		// Leaving through the bottom or the far left removes the enemy without counting a kill or
		// paying gold.
		if (transform.position.y <= -5 || transform.position.x <= -30) {			
			Destroy(gameObject);
		}
		// Speed is static, so this freezes every Enemy2 while the player is in state 6, the game
		// is over or play is off, and restores 5.5 once all three clear.
		if (PlayerController.checkanim == 6 || PlayerController.isGameover == true || GameController.checkplay == false) {
			speed = 0;		
		} else {
			speed = 5.5f;
		}
	}

	/// <summary>
	/// Any of the five ground tags makes the box a trigger and the body kinematic. Gravity stops
	/// acting, and later contacts come through OnTriggerEnter2D.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "road1") {
			boxenemy2.isTrigger = true;
			rigenemy2.isKinematic = true;
		}
		if (other.gameObject.tag == "road2") {
			boxenemy2.isTrigger = true;
			rigenemy2.isKinematic = true;
		}
		if (other.gameObject.tag == "bridge") {
			boxenemy2.isTrigger = true;
			rigenemy2.isKinematic = true;
		}
		if (other.gameObject.tag == "tang2") {
			boxenemy2.isTrigger = true;
			rigenemy2.isKinematic = true;
		}
		if (other.gameObject.tag == "tang22") {
			boxenemy2.isTrigger = true;
			rigenemy2.isKinematic = true;
		}
	}
	
	void OnTriggerEnter2D (Collider2D other)
	{
		// Touching the player's hit area only sets the player's animation state: 13 in hoachao-up
		// form and 12 otherwise.
		if (other.gameObject.tag == "hit") {
			if (PlayerController.checkhoachaoup) {
				PlayerController.checkanim = 13;
			} else {
				PlayerController.checkanim = 12;
			}
		}
		// With Data.checkhealth set, damage drains the HealthIm50 bar first and reaches the main
		// bar only once that bar reads 0. For example, if the quotient is 0.25, four hits empty a
		// full bar. Image.fillAmount clamps to 0..1, so the exact 0 test can succeed.
		if (other.gameObject.tag == "enemyslash") {					
			anim2.Play ("Slash2");
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			Instantiate (Ef_bloodchar, new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, 0f), transform.localRotation);
			Enemy1.healthim = 1;
			if(!Data.checkhealth){
				HealthIm.cooldown.fillAmount -= (Enemy1.healthim / HealthIm.waittime);
				if (PlayerController.checkhoachaoup) {
					avachar1Im2.GetComponent<Image> ().sprite = avachar2kill;
				} else {
					avachar1Im2.GetComponent<Image> ().sprite = avachar1kill;
				}
				Arrow.checkava =true;			
			}else{
				HealthIm50.cooldown50.fillAmount -= (Enemy1.healthim / HealthIm50.waitTimer);
				if(HealthIm50.cooldown50.fillAmount == 0){
					HealthIm.cooldown.fillAmount -= (Enemy1.healthim / HealthIm.waittime);
					if (PlayerController.checkhoachaoup) {
						avachar1Im2.GetComponent<Image> ().sprite = avachar2kill;
					} else {
						avachar1Im2.GetComponent<Image> ().sprite = avachar1kill;
					}
					Arrow.checkava =true;			
				}
			}
			// Runs on every slash, even when no kill sprite was shown. After 0.3 s it restores the
			// normal avatar for the player's form at that moment.
			StartCoroutine (delayava ());
			// An empty main bar spends a revive. From 2 it drops to 1: the bar is refilled, the
			// player goes to state 1 and moves 2 left and 7 up, and this enemy is removed. From 1
			// it drops to 0 and the game ends.
			if (HealthIm.cooldown.fillAmount == 0) {
				Data.revive--;
				if(Data.revive == 0){
					PlayerController.isGameover = true;
					// Enemy1.checkresult is shared across enemy types, so only the first enemy to
					// end the game spawns the death effect and the result screen.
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
		// Every kill branch disables the box so no further trigger fires, plays Dead2, pays 2 gold
		// to both counters, adds a kill and leaves removal to delaydead. This branch also launches
		// the body with an 18 x boost and 15 y.
		if (other.gameObject.tag == "skillspecial") {
			Instantiate (Ef_blood, new Vector3 (transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.localRotation);		
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (GetComponent<Rigidbody2D> ().velocity.x + 18, 15);
			anim2.Play ("Dead2");
			boxenemy2.enabled = false;
			Data.gold += 2;
			Data.goldsave += 2;
			Data.kill += 1;
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			StartCoroutine (delaydead ());	
		}
		if (other.gameObject.tag == "luoikiem") {
			Instantiate (Ef_blood, new Vector3 (transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.localRotation);	
			anim2.Play ("Dead2");
			boxenemy2.enabled = false;
			Data.gold += 2;
			Data.goldsave += 2;
			Data.kill += 1;
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			StartCoroutine (delaydead ());
			// The counter accumulates until the bar empties, so the n-th kill removes n /
			// waitTime. With a real quotient and waitTime 10, kills remove 0.1, 0.2, 0.3 and 0.4,
			// emptying the bar on the fourth. Data.checkfulldevil empties it at once.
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
		// Pays out like the other kills but never charges the HoaChaoIm bar.
		if (other.gameObject.tag == "luoikiemchao") {
			Instantiate (Ef_blood, new Vector3 (transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.localRotation);		
			anim2.Play ("Dead2");
			boxenemy2.enabled = false;
			Data.gold += 2;
			Data.goldsave += 2;
			Data.kill += 1;
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			StartCoroutine (delaydead ());
		}
		// The dart is consumed, and it charges the bar only while the player is not in hoachao-up
		// form.
		if(other.gameObject.tag == "darts"){
			Destroy(other.gameObject);
			Instantiate (Ef_blood, new Vector3 (transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.localRotation);
			anim2.Play ("Dead2");
			boxenemy2.enabled = false;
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

	/// <summary>
	/// Destroy takes effect at the end of the frame, so the kill count and blood below still run.
	/// This path pays no gold.
	/// </summary>
	void OnTriggerStay2D(Collider2D other)
	{
		if(other.gameObject.tag == "FxTemporaire"){
			Destroy (gameObject);
			Data.kill +=1;
			Instantiate (Ef_blood, new Vector3 (transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.localRotation);
		}
	}
	/// <summary>
	/// Leaving the slash area plays the damage sound and returns the enemy to Idle2.
	/// </summary>
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.tag == "enemyslash") {
			Soundmanager.GetInstance().startMusic(SoundS.ENEMYDAME);
			anim2.Play ("Idle2");
		}

	}
	IEnumerator delayava(){
		yield return new WaitForSeconds (0.3f);
		if (PlayerController.checkhoachaoup) {
			avachar1Im2.GetComponent<Image> ().sprite = avachar2;
		} else {
			avachar1Im2.GetComponent<Image> ().sprite = avachar1;
		}
	}	
	/// <summary>
	/// Gives the death animation 0.5 s before the object is removed.
	/// </summary>
	IEnumerator delaydead(){
		yield return new WaitForSeconds (0.5f);
		Destroy (gameObject);		
	}
}
