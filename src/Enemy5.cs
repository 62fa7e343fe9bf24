/*
 * Moves and lands the same way as Enemy4, at its own shared speed, but does no damage itself.
 * Instead, entering a dangerarrow trigger plays Slash5 and spawns the arrow prefab half a unit
 * above it. Kills pay 3 gold, and luoikiem and dart kills charge the HoaChaoIm bar through
 * Enemy1.killenemy. Leaving the play area sets the shared checkarrow flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Enemy5 : MonoBehaviour {

	/// <summary>
	/// Separate from Enemy4.speed; every Enemy5's Update rewrites it to 0 or 5.5 from shared flags.
	/// </summary>
	public static float speed = 5.5f;
	public BoxCollider2D boxenemy5;
	public Rigidbody2D rigenemy5;
	public Animator anim5;
	public GameObject Ef_bloodchar;
	public GameObject Ef_blood;
	public GameObject Ef_die;
	public static GameObject player; 
	public GameObject UIResult;
	public GameObject arrow;
	/// <summary>
	/// Set true only when an Enemy5 leaves the play area; nothing in this class clears it.
	/// </summary>
	public static bool checkarrow;
	// Use this for initialization
	void Start () {
		anim5 = gameObject.GetComponent<Animator>();
		boxenemy5 = gameObject.GetComponent<BoxCollider2D>();
		rigenemy5 = gameObject.GetComponent<Rigidbody2D>();
		player = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.right*speed*Time.deltaTime);
		if(transform.position.y<=-5f||transform.position.x<=-30f){
			Destroy(this.gameObject);
			// Destroy takes effect at the end of the frame, so this line still runs.
			checkarrow=true;
		}
		
	if(PlayerController.checkanim==6||PlayerController.isGameover||!GameController.checkplay){
			speed=0f;
		}
		else
			speed=5.5f;
	}
	/// <summary>
	/// As in Enemy4, the first landing on any of these tags turns the enemy into a gravity-free
	/// trigger.
	/// </summary>
	void OnCollisionEnter2D (Collision2D other)
	{
		if(other.gameObject.tag == "road1"){
			
			boxenemy5.isTrigger = true ;
			rigenemy5.isKinematic = true ;
		} 
		if(other.gameObject.tag == "road2"){
			
			boxenemy5.isTrigger = true;
			rigenemy5.isKinematic = true;
		} 
		if (other.gameObject.tag == "bridge"){
			boxenemy5.isTrigger = true ;
			rigenemy5.isKinematic = true ;
		}
		if(other.gameObject.tag== "tang2"){
			boxenemy5.isTrigger = true ;
			rigenemy5.isKinematic = true ;
		}
		if(other.gameObject.tag == "tang22"){
		boxenemy5.isTrigger = true ;
		rigenemy5.isKinematic = true ;
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "dangerarrow"){
			anim5.Play("Slash5");
			// Spawns one arrow per entry into dangerarrow, using this enemy's rotation.
			Instantiate(arrow,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),transform.rotation);
			Soundmanager.GetInstance().startMusic(SoundS.ENEMYDAME);
		}
		
		if(other.gameObject.tag == "skillspecial"){
			Instantiate(Ef_blood,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),transform.localRotation);
			GetComponent<Rigidbody2D>().velocity =new Vector2(GetComponent<Rigidbody2D>().velocity.x+18,15);
			anim5.Play("Dead5");
			// The disabled collider keeps a dying enemy from paying gold twice during the 0.5 s
			// before delaydead removes it.
			boxenemy5.enabled =false;
			Data.gold+=3;
			Data.goldsave+=3;
			Data.kill++;
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			StartCoroutine(delaydead());
		}
		if(other.gameObject.tag == "luoikiem"){
			Instantiate(Ef_blood,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),transform.localRotation);
			anim5.Play("Dead5");
			boxenemy5.enabled =false;
			Data.gold+=3;
			Data.goldsave+=3;
			Data.kill++;
			StartCoroutine(delaydead());
			// The shared counter grows with each kill, so each kill removes a larger share of the
			// HoaChaoIm bar. Data.checkfulldevil empties the bar at once. An empty bar resets the
			// counter and reopens the hoachao control after 0.5 s.
			Enemy1.killenemy++;
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			if(!Data.checkfulldevil){
			HoaChaoIm.cooldown1.fillAmount-=Enemy1.killenemy/HoaChaoIm.waitTime;
			}
			else
				HoaChaoIm.cooldown1.fillAmount = 0;
			if(HoaChaoIm.cooldown1.fillAmount==0){
				Enemy1.killenemy=0;
				StartCoroutine(DelayClickchao());
			}
		}
		if(other.gameObject.tag == "luoikiemchao"){
			Instantiate(Ef_blood,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),transform.localRotation);
			anim5.Play("Dead5");
			boxenemy5.enabled =false;
			Data.gold+=3;
			Data.goldsave+=3;
			Data.kill++;
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			StartCoroutine(delaydead());
		}
		if(other.gameObject.tag == "darts"){
			Destroy(other.gameObject);
			Instantiate(Ef_blood,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),transform.localRotation);
			anim5.Play("Dead5");
			boxenemy5.enabled =false;
			Data.gold+=3;
			Data.goldsave+=3;
			Data.kill++;
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			StartCoroutine(delaydead());
			// Darts add to the counter only while checkhoachaoup is off.
			if(!PlayerController.checkhoachaoup){
			Enemy1.killenemy++;
				if(!Data.checkfulldevil){
				HoaChaoIm.cooldown1.fillAmount-=Enemy1.killenemy/HoaChaoIm.waitTime;
				}
				else
					HoaChaoIm.cooldown1.fillAmount = 0;
				
				if(HoaChaoIm.cooldown1.fillAmount==0){
					Enemy1.killenemy=0;
					StartCoroutine(DelayClickchao());
				}
			}
			
	}
	}
	IEnumerator DelayClickchao(){
		yield return new WaitForSeconds(0.5f);
		HoachaoControl.hoachaobox.enabled=true;
		PlayerController.checkhoachao =true;
	
	}
	/// <summary>
	/// Runs on each physics step of overlap, so an enemy already inside FxTemporaire is removed.
	/// The kill counts without gold.
	/// </summary>
	void OnTriggerStay2D(Collider2D other) {
		if(other.gameObject.tag == "FxTemporaire"){
			Destroy(this.gameObject);
			Data.kill++;
			Instantiate(Ef_blood,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),transform.localRotation);
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "dangerarrow"){
			Soundmanager.GetInstance().startMusic(SoundS.ENEMYDAME);
			anim5.Play("Idle5");
		}
	}
	IEnumerator delaydead(){
		yield return new WaitForSeconds(0.5f);
		Destroy(this.gameObject);
	}
}
