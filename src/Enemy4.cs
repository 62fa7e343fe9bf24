/*
 * Each frame the enemy moves along its local right axis at the shared speed and is removed once it
 * falls below y -5 or passes left of x -30. After its first contact with a ground tag, all its
 * contacts go through the trigger callbacks. An enemyslash contact drains the HealthIm50 or
 * HealthIm bar and shows the hurt avatar for 0.3 s; it also spends a revive when health empties.
 * Kills add to the shared Enemy1.killenemy counter, which charges the HoaChaoIm bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
/// <summary>
/// Enemy that runs at the player and hurts them on an "enemyslash" contact. Sword, star and skill
/// tags kill it for 2 gold. Its speed, the player and the avatar image are static, so every Enemy4
/// shares them.
/// </summary>
public class Enemy4 : MonoBehaviour {

	/// <summary>
	/// Every instance's Update rewrites this to 0 or 5.5 each frame, reading only shared flags. So
	/// all Enemy4s move at the same rate, and the initial value matters only before the first
	/// Update.
	/// </summary>
	public static float speed = 5.5f;
	public BoxCollider2D boxenemy4;
	public Rigidbody2D rigenemy4;
	public Animator anim4;
	public GameObject Ef_bloodchar;
	public GameObject Ef_blood;
	public GameObject Ef_die;
	public GameObject Ef_save;
	public static GameObject player; 

	public GameObject UIResult;
	public Sprite avachar1;
	public Sprite avachar1kill;
	public Sprite avachar2;
	public Sprite avachar2kill;
	public static Image avachar1Im4;
	// Use this for initialization
	void Start () {
		Arrow.checkava = false;
		anim4 = gameObject.GetComponent<Animator>();
		boxenemy4 = gameObject.GetComponent<BoxCollider2D>();
		rigenemy4 = gameObject.GetComponent<Rigidbody2D>();
		// Each new Enemy4 finds these by name again and overwrites the shared fields. If no object
		// is named AvatarImage, Find returns null and the GetComponent call throws.
		player = GameObject.Find("Player");
		avachar1Im4 = GameObject.Find("AvatarImage").GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.right*speed*Time.deltaTime);
		if(transform.position.y<=-5f||transform.position.x<=-30f){
			Destroy(this.gameObject);
		}
		
	if(PlayerController.checkanim==6||PlayerController.isGameover||!GameController.checkplay){
			speed=0f;
		}
		else
			speed=5.5f;
	}
	/// <summary>
	/// A trigger collider gets no collision response and a kinematic body ignores gravity. So after
	/// the first landing on any of these five tags, the enemy keeps its height and only trigger
	/// events follow.
	/// </summary>
	void OnCollisionEnter2D (Collision2D other)
	{
		if(other.gameObject.tag == "road1"){
			
			boxenemy4.isTrigger = true ;
			rigenemy4.isKinematic = true ;
		} 
		if(other.gameObject.tag == "road2"){
			
			boxenemy4.isTrigger = true;
			rigenemy4.isKinematic = true;
		} 
		if (other.gameObject.tag == "bridge"){
			boxenemy4.isTrigger = true ;
			rigenemy4.isKinematic = true ;
		}
		if(other.gameObject.tag== "tang2"){
			boxenemy4.isTrigger = true ;
			rigenemy4.isKinematic = true ;
		}
		if(other.gameObject.tag == "tang22"){
		boxenemy4.isTrigger = true ;
		rigenemy4.isKinematic = true ;
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "hit"){
			if(PlayerController.checkhoachaoup){
				PlayerController.checkanim=13;
			}else
			PlayerController.checkanim=12;
		}
		if(other.gameObject.tag == "enemyslash"){
			anim4.Play("Slash4");
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			Instantiate(Ef_bloodchar,new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,0f),transform.localRotation);
			Enemy1.healthim=1;
			// With Data.checkhealth set, the HealthIm50 bar takes the hit first. The main bar and
			// the avatar change only on hits that find the HealthIm50 bar already at zero.
			if(!Data.checkhealth){
				HealthIm.cooldown.fillAmount -= Enemy1.healthim/HealthIm.waittime;
				if(PlayerController.checkhoachaoup){
					avachar1Im4.GetComponent<Image>().sprite = avachar2kill;
				}
				else
					avachar1Im4.GetComponent<Image>().sprite = avachar1kill;
				Arrow.checkava=true;
			}
			else{
				HealthIm50.cooldown50.fillAmount-=Enemy1.healthim/HealthIm50.waitTimer;
				if(HealthIm50.cooldown50.fillAmount==0){
				HealthIm.cooldown.fillAmount -= Enemy1.healthim/HealthIm.waittime;
				if(PlayerController.checkhoachaoup){
					avachar1Im4.GetComponent<Image>().sprite = avachar2kill;
				}
				else
					avachar1Im4.GetComponent<Image>().sprite = avachar1kill;
				Arrow.checkava=true;
				}
			}
			// Started on every slash, whether or not the avatar changed, so the normal sprite is
			// restored 0.3 s later.
			StartCoroutine(delayava());
			
			// Each slash that finds the health bar empty spends one revive. At 0 the game ends,
			// and Enemy1.checkresult limits the death effect and result UI to one copy across all
			// enemies. At 1 the bar is refilled from 0 to 1, the player is moved 2 back and 7 up,
			// and this enemy is removed. Example: revive 2 becomes 1 and play goes on; the next
			// empty bar makes it 0.
			if(HealthIm.cooldown.fillAmount==0){
				Data.revive--;
				if(Data.revive==0){
				PlayerController.isGameover=true;
				if(!Enemy1.checkresult){
					Instantiate(Ef_die,new Vector3(player.transform.position.x-2f,player.transform.position.y,0f),transform.localRotation);
					GameController.currentresult = Instantiate(UIResult, new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,0), Quaternion.identity) as GameObject;
					Enemy1.checkresult=true;
				}
				Bground1.back1.enabled =false;
				Bground2.back2.enabled =false;
				Pane1.pane1.enabled =false;
				Pane2.pane2.enabled =false;
				Road1.road1.enabled =false;
				Road2.road2.enabled =false;
				}
				if(Data.revive==1){
					HealthIm.cooldown.fillAmount++;
					PlayerController.checkanim=1;
					player.transform.position=new Vector3(player.transform.position.x-2f,player.transform.position.y+7f,0f);
					Destroy(this.gameObject);
					
				}
			}
		}
		if(other.gameObject.tag == "skillspecial"){
			Instantiate(Ef_blood,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),transform.localRotation);
			GetComponent<Rigidbody2D>().velocity =new Vector2(GetComponent<Rigidbody2D>().velocity.x+18,15);
			anim4.Play("Dead4");
			// Disabling the collider stops further triggers on the dying body during the 0.5 s
			// before delaydead removes it, so one kill pays gold once.
			boxenemy4.enabled =false;
			Data.gold+=2;
			Data.goldsave+=2;
			Data.kill++;
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			StartCoroutine(delaydead());
		}
		if(other.gameObject.tag == "luoikiem"){
			Instantiate(Ef_blood,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),transform.localRotation);
			anim4.Play("Dead4");
			boxenemy4.enabled =false;
			Data.gold+=2;
			Data.goldsave+=2;
			Data.kill++;
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			StartCoroutine(delaydead());
			// Enemy1.killenemy is shared and keeps growing until reset, so each kill takes a
			// larger step off the HoaChaoIm bar than the one before. With Data.checkfulldevil set,
			// one kill empties it. An empty bar resets the counter and, after 0.5 s, reopens the
			// hoachao control.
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
		if(other.gameObject.tag == "luoikiemchao"){
			Instantiate(Ef_blood,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),transform.localRotation);
			anim4.Play("Dead4");
			boxenemy4.enabled =false;
			Data.gold+=2;
			Data.goldsave+=2;
			Data.kill++;
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			StartCoroutine(delaydead());
		}
		if(other.gameObject.tag == "darts"){
			Destroy(other.gameObject);
			Instantiate(Ef_blood,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),transform.localRotation);
			anim4.Play("Dead4");
			boxenemy4.enabled =false;
			Data.gold+=2;
			Data.goldsave+=2;
			Data.kill++;
			Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
			StartCoroutine(delaydead());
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
	/// Checked on every physics step of overlap, so an enemy that starts inside an FxTemporaire
	/// area is removed too. It counts a kill but pays no gold.
	/// </summary>
	void OnTriggerStay2D(Collider2D other) {
		if(other.gameObject.tag == "FxTemporaire"){
			Destroy(this.gameObject);
			Data.kill++;
			Instantiate(Ef_blood,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),transform.localRotation);
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "enemyslash"){
			Soundmanager.GetInstance().startMusic(SoundS.ENEMYDAME);
			anim4.Play("Idle4");
		}
	}
	IEnumerator delayava(){
		yield return new WaitForSeconds(0.3f);
		
		if(PlayerController.checkhoachaoup){
				avachar1Im4.GetComponent<Image>().sprite = avachar2;
		}
		else
			avachar1Im4.GetComponent<Image>().sprite = avachar1;
	}
	IEnumerator delaydead(){
		yield return new WaitForSeconds(0.5f);
		Destroy(this.gameObject);
	}
}
