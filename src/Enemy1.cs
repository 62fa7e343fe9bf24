/*
 * Drives one kind of enemy that scrolls across the screen at a speed shared by every instance and
 * dies to several tagged attacks. Update moves it and picks the shared speed from player, game and
 * score state. Trigger callbacks handle kills: each adds gold and kill counts, and some drain a
 * special-skill bar that unlocks the skill half a second after it empties. A collision with the
 * player drains a health bar, or a second bar first when that mode is on, and swaps the avatar
 * sprite. When health reaches zero a revive is spent, which either restores the player or ends the
 * run.
 */
using UnityEngine;
using System.Collections;
public class Enemy1 : MonoBehaviour
{
    /// <summary>
    /// Kills counted toward the special-skill bar since it last emptied; static, so every enemy
    /// adds to the same count.
    /// </summary>
    public static int killenemy;
    public static int healthim;
    /// <summary>
    /// Shared by all instances, and each instance's Update rewrites it, so whichever enemy writes
    /// last in a frame sets it for everyone.
    /// </summary>
    public static float speed;
    public GameObject Ef_blood;
    public GameObject Ef_bloodchar;
    public GameObject Ef_die;
    public GameObject Ef_save;
    public Animator anim;
    public static GameObject player;

    public GameObject UIResult;
    /// <summary>
    /// Static guard so the death effect and result panel are created once even if several enemies
    /// reach the game-over branch.
    /// </summary>
    public static bool checkresult;
    public static bool checksave;
    public BoxCollider2D boxEnemy1;
    public Sprite avachar1;
    public Sprite avachar1kill;
    public Sprite avachar2;
    public Sprite avachar2kill;
    public static UnityEngine.UI.Image avachar1Im;
    public static float timesaveme;
    // Use this for initialization
    void Start()
    {
        timesaveme = 5;
        Arrow.checkava = false;
        anim = gameObject.GetComponent<Animator>();
        boxEnemy1 = gameObject.GetComponent<BoxCollider2D>();
        // Re-enabled here because every kill path turns the box off to stop repeat hits during the
        // death delay.
        boxEnemy1.enabled = true;



        player = GameObject.Find("Player");
        avachar1Im = GameObject.Find("AvatarImage").GetComponent<UnityEngine.UI.Image>();


    }

    // Update is called once per frame
    void Update()
    {
        // Uses the speed left from the previous frame, since speed is chosen below; at speed 10
        // and a 0.02 s frame this moves 0.2 units along local right.
        transform.Translate(Vector3.right * speed * Time.deltaTime);

        // Removes enemies that fell below the screen or scrolled past x = -30.
        if (transform.position.y <= -5 || transform.position.x <= -30)
        {
            Destroy(gameObject);
        }
        // Freezes every enemy while the player is in anim state 6, the game is over or play is
        // off; otherwise speed rises from 10 to 14 once score passes 250.
        if (PlayerController.checkanim == 6 || PlayerController.isGameover || GameController.checkplay == false)
        {
            speed = 0;

        }
        else if (Data.score > 250)
        {
            speed = 14f;

        }
        else
        {
            speed = 10f;
        }

    }



    void FixedUpdate()
    {

    }




    /// <summary>
    /// Each tag adds its own knockback to the current horizontal velocity; every branch disables
    /// the box and removes the enemy through delaydead.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "skillspecial")
        {

            Instantiate(Ef_blood, new Vector3(transform.position.x + 0.3f, transform.position.y, transform.position.z), transform.localRotation);
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x + 18f, 15f);
            anim.Play("Dead");
            boxEnemy1.enabled = false;
            Data.gold++;
            Data.goldsave++;
            Data.kill++;
            Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
            StartCoroutine(delaydead());


        }

        if (other.gameObject.tag == "luoikiem")
        {

            Instantiate(Ef_blood, new Vector3(transform.position.x + 0.3f, transform.position.y, transform.position.z), transform.localRotation);
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x + 10f, 7f);
            anim.Play("Dead");
            boxEnemy1.enabled = false;
            Data.gold++;
            Data.goldsave++;
            Data.kill++;
            Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
            StartCoroutine(delaydead());
            killenemy++;


            if (Data.checkfulldevil == false)
            {
                // Subtracts the running kill count rather than a fixed step, so the amount taken
                // grows with kills since the last reset; Unity clamps fillAmount at 0, which makes
                // the equality test below reachable.
                HoaChaoIm.cooldown1.fillAmount -= killenemy / HoaChaoIm.waitTime;
            }
            else
            {
                // In full-devil mode a single kill empties the bar at once.
                HoaChaoIm.cooldown1.fillAmount = 0;
            }
            if (HoaChaoIm.cooldown1.fillAmount == 0)
            {

                // Resetting the count starts the next charge cycle from the first kill.
                killenemy = 0;

                StartCoroutine(DelayClickchao());

            }

        }


        if (other.gameObject.tag == "luoikiemchao")
        {

            Instantiate(Ef_blood, new Vector3(transform.position.x + 0.3f, transform.position.y, transform.position.z), transform.localRotation);
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x + 15f, 8f);

            anim.Play("Dead");
            boxEnemy1.enabled = false;
            Data.gold++;
            Data.goldsave++;
            Data.kill++;
            Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
            StartCoroutine(delaydead());


        }

        if (other.gameObject.tag == "darts")
        {
            // The dart is consumed on hit.
            Destroy(other.gameObject);
            Instantiate(Ef_blood, new Vector3(transform.position.x + 0.3f, transform.position.y, transform.position.z), transform.localRotation);
            anim.Play("Dead");
            boxEnemy1.enabled = false;
            Data.gold++;
            Data.goldsave++;
            Data.kill++;

            Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x + 7f, 7f);
            StartCoroutine(delaydead());

            // Dart kills feed the bar only while the special skill is not already up.
            if (PlayerController.checkhoachaoup == false)
            {


                killenemy++;


                if (Data.checkfulldevil == false)
                {
                    HoaChaoIm.cooldown1.fillAmount -= killenemy / HoaChaoIm.waitTime;
                }
                else
                {
                    HoaChaoIm.cooldown1.fillAmount = 0;
                }
                if (HoaChaoIm.cooldown1.fillAmount == 0)
                {

                    killenemy = 0;

                    StartCoroutine(DelayClickchao());


                }

            }


        }



    }


    /// <summary>
    /// Waits half a second after the bar empties, then enables the skill's collider and flags the
    /// skill ready.
    /// </summary>
    IEnumerator DelayClickchao()
    {
        yield return new WaitForSeconds(0.5f);

        HoachaoControl.hoachaobox.enabled = true;
        PlayerController.checkhoachao = true;
    }



    /// <summary>
    /// Runs every physics step while overlapping; destroys the enemy at once, without the death
    /// animation, and counts a kill but gives no gold.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "FxTemporaire")
        {
            Destroy(gameObject);
            Data.kill++;



            Instantiate(Ef_blood, new Vector3(transform.position.x + 0.3f, transform.position.y, transform.position.z), transform.localRotation);
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "player")
        {
            Soundmanager.GetInstance().startMusic(SoundS.HITTEDENEMY);
            Instantiate(Ef_bloodchar, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), transform.localRotation);
            Destroy(gameObject);

            // One hit's damage, divided by each bar's wait value to get the fraction removed.
            healthim = 1;

            if (Data.checkhealth == false)
            {
                HealthIm.cooldown.fillAmount -= healthim / HealthIm.waittime;

                if (PlayerController.checkhoachaoup == true)
                {
                    avachar1Im.GetComponent<UnityEngine.UI.Image>().sprite = avachar2kill;
                }
                else
                {
                    avachar1Im.GetComponent<UnityEngine.UI.Image>().sprite = avachar1kill;

                }
                Arrow.checkava = true;

            }
            else
            {
                // With this health mode on, the second bar absorbs hits first; main health and the
                // avatar change only once it is empty.
                HealthIm50.cooldown50.fillAmount -= healthim / HealthIm50.waitTimer;

                if (HealthIm50.cooldown50.fillAmount == 0)
                {
                    HealthIm.cooldown.fillAmount -= healthim / HealthIm.waittime;

                    if (PlayerController.checkhoachaoup == true)
                    {
                        avachar1Im.GetComponent<UnityEngine.UI.Image>().sprite = avachar2kill;
                    }
                    else
                    {
                        avachar1Im.GetComponent<UnityEngine.UI.Image>().sprite = avachar1kill;

                    }
                    Arrow.checkava = true;
                }
            }

        }


        // Checked after any collision, not only player hits, so it acts whenever main health is
        // empty.
        if (HealthIm.cooldown.fillAmount == 0)
        {
            // With revive at 2 this drops it to 1 and the player is restored; at 1 it drops to 0
            // and the run ends.
            Data.revive--;



            if (Data.revive == 0)
            {

                PlayerController.isGameover = true;
                if (checkresult == false)
                {

                    Instantiate(Ef_die, new Vector3(player.transform.position.x - 2f, player.transform.position.y, 0), transform.localRotation);
                    GameController.currentresult = Instantiate(UIResult, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity) as GameObject;
                    checkresult = true;

                }

                Bground1.back1.enabled = false;
                Bground2.back2.enabled = false;
                Pane1.pane1.enabled = false;
                Pane2.pane2.enabled = false;
                Road1.road1.enabled = false;
                Road2.road2.enabled = false;

            }

            if (Data.revive == 1)
            {
                // Adding 1 refills the bar, since fillAmount clamps at 1.
                HealthIm.cooldown.fillAmount++;
                PlayerController.checkanim = 1;

                // Puts the player 2 units back and 7 units up from where the hit happened.
                player.transform.position = new Vector3(player.transform.position.x - 2f, player.transform.position.y + 7, 0);

                Destroy(gameObject);
            }
        }
    }



    /// <summary>
    /// The half-second delay lets the Dead animation and knockback play before the object is
    /// removed.
    /// </summary>
    IEnumerator delaydead()
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);

    }


}
