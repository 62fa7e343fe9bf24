/*
 * Runs one scene's game flow. Awake either shows the start menu or, after a retry, starts play at
 * once. Update turns the shared checkplay flag into Time.timeScale, ticks the score, handles
 * Escape according to Data.status and reacts to game over. Button handlers swap menu prefabs in
 * and out through the static currentShop, currentsetting and currentpause slots, and each new
 * instance is placed at the camera's position. Run state lives in the static Data fields, and only
 * the high score and banked gold are written to PlayerPrefs. The special-attack cooldown image
 * owned by HoaChaoIm is drained by kills when play starts and is read every frame to enable its
 * button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Cleared in Awake and set to true once delaygameover has filled in the game-over screen.
    /// </summary>
    public static bool isCheckvideoAds;
    // ---- Buttons and Object Objects ----
    public GameObject UIResult;
    public GameObject shop;
    public GameObject backshop;
    public GameObject backshopp;
    /// <summary>
    /// Holds whichever start-menu prefab was instantiated last (shop, how-to-play, shop exit panel
    /// or backHow), so the next handler can destroy it before it shows another.
    /// </summary>
    public static GameObject currentShop;
    public GameObject setting;
    public GameObject backsetting;
    /// <summary>
    /// Shared slot for the settings, credits and help panels; Credits, Help and the back handlers
    /// destroy the current one before they instantiate the next.
    /// </summary>
    public static GameObject currentsetting;
    public GameObject credits;
    public GameObject backcredits;
    public GameObject help;
    public GameObject howtoplay;
    public GameObject backHow;
    public GameObject pause;
    public GameObject resume;
    public GameObject ansMenu;
    public GameObject ansRytry;
    public static GameObject currentresult;
    public static GameObject currentpause;
    /// <summary>
    /// Master run flag: Update sets Time.timeScale to 1 while it is true and to 0 otherwise, so
    /// setting it pauses or unpauses the game on the next frame.
    /// </summary>
    public static bool checkplay;
    public GameObject startpanel;
    
    /// <summary>
    /// Static, so it survives the scene reload in YesBTretry and YesBT; Awake reads it to decide
    /// whether to skip or show the start panel.
    /// </summary>
    public static bool checkretry;

    public bool isCheckResult;

    public Text txtGod;
    public Text txtScore;
    /// <summary>
    /// Countdown to the next score point, in scaled seconds.
    /// </summary>
    private float time;


    public GameObject nendenChao;
    //-------------------------------
    public static bool checkHowtoplay;
    //------ Value ----
    public Sprite selectItem;
    //------- Price Button ------
    public static Button price1;
    /// <summary>
    /// Like price1, these are looked up by name in ShopMenu each time the shop prefab is
    /// instantiated.
    /// </summary>
    public static Button price2;
    public static Button price3;
    public static Button price4;
    //-----------------
    public Button btHoachao;
    public Text txtRevive;
    public GameObject Health50;

    //------- ChangSprite ----
    public Sprite pausee;
    public Sprite resumee;
    public Button btPause;
    private bool checkstartPanel;
    //-----------
    public Sprite changmute;
    public Sprite changsound;
    //-----------

    public bool isCheckPause;

    /// <summary>
    /// Leaderboard ID passed to both ReportScore and ShowLeaderboardUI in RankLeader.
    /// </summary>
    public string leaderboard = "YOUR_LEADERBOARD_ID";

    public static int totalClick;

    /// <summary>
    /// isPause marks the pause panel as open; isResume is set by the first Escape pause from status
    /// 6 and keeps that case from firing again.
    /// </summary>
    public bool isPause;
    public bool isResume;

    /// <summary>
    /// Latch so the game-over ad counter advances once per run, even though Update sees game over
    /// on many frames; Awake resets it on each scene load.
    /// </summary>
    private bool admobfull;

    void Awake()
    {

        isCheckvideoAds = false;
        UnityAdsHelper.Initialize();
        //--------------

        //-------- Google Sign In
        PlayGamesPlatform.Activate(); // Khởi động Google Play 


        //---------- AdmobFull
        admobfull = false;

        // Status 0 is the start menu; the Escape handling in Update dispatches on this value.
        Data.status = 0;


        // YesBTretry sets this before reloading: a retry skips the start panel and starts play at
        // once, while a normal load shows the panel and waits. The special-attack button starts
        // disabled either way until Update sees an empty cooldown.
        if (checkretry == true)
        {
            btHoachao.enabled = false;
            startpanel.SetActive(false);
            checkplay = true;
        }
        else
        {
            btHoachao.enabled = false;
            startpanel.SetActive(true);
            checkplay = false;
        }

        // Freezes the game until the first Update applies checkplay; on a retry that happens on
        // the very next frame.
        Time.timeScale = 0;

    }


    // Use this for initialization
    void Start()
    {
        // Shop upgrades only last for one run: these flags are cleared on every scene load,
        // retries included, while banked gold persists.
        Health50.SetActive(false);
        Data.checkhealth = false;
        Data.checkshuriken = false;
        Data.checkfulldevil = false;



        // Each upgrade level starts at 1, and the Price handlers raise it to 2 at most; revive is
        // the same kind of counter for the revive upgrade.
        Data.revive = 1;

        //------------- Price Upgrade -----
        Data.price2 = 1;
        Data.price3 = 1;
        Data.price4 = 1;
        //------------------------
        //------------- dinh nghia
        Data.kill = 0;
        Data.score = 0;
        Data.gold = 0;
        // The first score point comes after one second of play, and then one about every 0.2 s.
        time = 1.0f;

        //------- highscore ----
        Data.highscore = PlayerPrefs.GetInt("highScorekey", 0);
        // ---- all gold ---
        if (PlayerPrefs.HasKey("allgold")) //------- Check Gold Save
        {
            Data.goldsave = PlayerPrefs.GetInt("allgold"); // Data.goldsave = vàng đã lưu
        }
        else
        {
            // With no saved key, writes whatever Data.goldsave currently holds so that later reads
            // find the key.
            PlayerPrefs.SetInt("allgold", Data.goldsave);
            PlayerPrefs.Save();
        }
    }

    // Update is called once per frame
    void Update()
    {
        //------------ Hoã Chaos -----
        if (HoaChaoIm.cooldown1.fillAmount == 0.0f)
        {
            // The special attack can be triggered only when the cooldown image is fully drained,
            // with fill exactly 0.
            btHoachao.enabled = true;
        }
        else
        {
           btHoachao.enabled = false;
        }
        //----------- Startpanel
        if (startpanel.activeSelf == true)
        {
            // On the start menu, Escape backs out of whichever panel Data.status says is open: 1
            // shop, 2 settings, 3 credits or help, where help also returns through Ubackcredits.
            // Status 0 does nothing.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                switch (Data.status)
                {
                    case 1:
                        Ubackshopp();
                        break;
                    case 2:
                        Ubacksetting();
                        break;
                    case 3:
                        Ubackcredits();
                        break;
                }
            }
        }

        // Once the start panel is hidden this stays true for the rest of the scene; nothing here
        // sets it back to false.
        if (startpanel.activeSelf == false)
        {
            isCheckPause = true;
        }

        //------------ Check Pause
        if (isCheckPause == true)
        {
            // During play Escape toggles pause; after game over it only acts at status 4, set by
            // delaygameover, where it opens the menu confirmation.
            if (!PlayerController.isGameover || Data.status == 4)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    switch (Data.status)
                    {
                        // Status values: 4 game over, 5 paused, 6 playing after playgame, 7
                        // playing after a resume.
                        case 4:
                            Menu();
                            break;
                        case 5:
                            // isPause is cleared at once, so a second Escape during Resume's 0.1 s
                            // delay, while status is still 5, does nothing.
                            if (isPause == true)
                            {
                                Resume();
                                isPause = false;
                                print("5");
                            }
                            break;
                        case 6:
                            // Pause moves status to 5 and a later resume moves it to 7, so this
                            // case fires at most once per run while isResume stays set.
                            if (isPause == false && isResume == false)
                            {
                                Pause();
                                isPause = true;
                                isResume = true;
                                print("6");
                            }
                            break;
                        case 7:
                            if (isPause == false)
                            {
                                Pause();
                                isPause = true;
                                print("7");
                            }
                            break;
                    }
                }
            }
        }


        //----------- Hien Thi Gold
        txtRevive.text = "x" + Data.revive;
        // These texts refresh every frame from Data: the revive stock and the gold picked up in
        // this run.
        txtGod.text = "x" + Data.gold;
        //------------ Score -----
        if (time > 0f)
            time -= Time.deltaTime;
        else
        {
            // Time.deltaTime is 0 while timeScale is 0, so the score only grows during play.
            // Example: time starts at 1.0, the first point comes after 1 s, and each reset to 0.2
            // then gives about five points a second.
            time = 0.2f; Data.score += 1;
        }

        txtScore.text = "" + Data.score;

        //-------- AdMob -------
        if (PlayerController.isGameover)
        {
            // Every game over counts, and every fifth shows an interstitial: num goes from 1 to 5
            // over four game overs, then the fifth resets it to 1 and loads and shows the ad. num
            // is static, so the count carries across scene reloads.
            if (admobfull == false)
            {
                admobfull = true;
                if (num < 5)
                {
                    num++;
                }
                else
                {
                    num = 1;
                    GoogleAdsmo.AdmobControll.loadInterstitial();
                    GoogleAdsmo.AdmobControll.ShowInterstitial();
                }

            }
            // Started on each frame of game over; the coroutine waits in scaled time.
            StartCoroutine(delaygameover());
        }

        //------------- checkplay ---
        if (checkplay == true)
        {
            // Applied every frame, so this overrides any Time.timeScale set elsewhere, including
            // the 0 in Awake and in delaygameover.
            Time.timeScale = 1;
        }
        else
        {
            Time.timeScale = 0;
        }
        //--------- Icon HoaChao
        if (PlayerController.checkhoachaoup == true)
        {
            // Shows this overlay while the special attack is running.
            nendenChao.SetActive(true);
        }
        else
        {
            nendenChao.SetActive(false);
        }

        
    }

    /// <summary>
    /// Game-over counter for the interstitial schedule in Update; it starts at 1 once per app
    /// session.
    /// </summary>
    private static int num = 1;
    IEnumerator delaygameover()
    {
        // Scaled wait: it finishes only while checkplay keeps timeScale at 1.
        yield return new WaitForSeconds(1.5f);
        isCheckvideoAds = true;
        Data.status = 4;

        Soundmanager.GetInstance().startMusic(SoundS.DIE);
        // The result texts are found by object name, so those objects must be active in the scene
        // when this runs.
        GameObject.Find("Scorenumber").GetComponent<Text>().text = "" + Data.score;
        // Only PlayerPrefs is updated, not Data.highscore; the best-score text reads PlayerPrefs,
        // so it shows the new value. Example: a score of 120 over a saved 90 writes 120.
        if (Data.score > Data.highscore)
        {
            PlayerPrefs.SetInt("highScorekey", Data.score);
            PlayerPrefs.Save();
        }
        GameObject.Find("BestScoreNb").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("highScorekey");
        GameObject.Find("KillNb").GetComponent<Text>().text = "" + Data.kill;
        GameObject.Find("GoldNb").GetComponent<Text>().text = "" + Data.gold;
        // Stops play, saves banked gold and freezes time at once, without waiting for the next
        // Update.
        checkplay = false;
        PlayerPrefs.SetInt("allgold", Data.goldsave);
        PlayerPrefs.Save();
        Time.timeScale = 0;
    }
    //------------------ Button Click --------------


    public void playgame()
    {
        // Status 6 lets the first Escape in Update pause the game.
        Data.status = 6;
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);

        // Replaces the how-to-play panel, or whatever currentShop holds, with the backHow prefab.
        Destroy(currentShop);
        currentShop = Instantiate(backHow, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity) as GameObject;
        checkplay = true;
        // Applies stored kills to the special-attack cooldown before play: each kill drains
        // 1/waitTime, so 30 kills with waitTime 60 lower the fill by 0.5. A full-devil purchase
        // instead subtracts 1, which Image clamps to 0, and is used up here.
        if (Data.checkfulldevil == false)
        {
            HoaChaoIm.cooldown1.fillAmount -= Enemy1.killenemy / HoaChaoIm.waitTime;
        }
        else
        {
            HoaChaoIm.cooldown1.fillAmount--;
            Data.checkfulldevil = false;
        }

        // An empty fill arms the attack: the kill count resets, the hit box turns on and
        // PlayerController is told the attack is ready.
        if (HoaChaoIm.cooldown1.fillAmount == 0.0f)
        {

            Enemy1.killenemy = 0;
            HoachaoControl.hoachaobox.enabled = true;
            PlayerController.checkhoachao = true;

        }

    }

    //----------- Shop --------------

    public void ShopMenu()
    {
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        Data.status = 1;
        // Instantiated without destroying the current currentShop; the lookups below need the shop
        // prefab's buttons to exist right after this line.
        currentShop = Instantiate(shop, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity) as GameObject;

        //------ Button Price
        price1 = GameObject.Find("PriceBT1").GetComponent<Button>();
        price2 = GameObject.Find("PriceBT2").GetComponent<Button>();
        price3 = GameObject.Find("PriceBT3").GetComponent<Button>();
        price4 = GameObject.Find("PriceBT4").GetComponent<Button>();
        //--------

        GameObject.Find("AllGoldTxt").GetComponent<Text>().text = "" + Data.goldsave; // saveGold
    }

    public void Ubackshopp()
    {
        // Returns from the shop to the start menu by replacing the shop instance with the
        // backshopp prefab.
        Data.status = 0;
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        Destroy(currentShop);
        currentShop = Instantiate(backshopp, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity) as GameObject;
    }

    //---------- Close Shop
    public void UYesshop()
    {
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        // Leaves the start menu for the rest of this scene; from here on, Update's pause handling
        // is active.
        startpanel.SetActive(false);
        Destroy(currentShop);

        // The first call of the app session shows how-to-play and leaves checkplay false, so time
        // stays frozen until playgame starts the run. Later calls apply the same cooldown step as
        // playgame and start play directly.
        if (checkHowtoplay == false)
        {
            currentShop = Instantiate(howtoplay, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity) as GameObject;
            checkHowtoplay = true;
        }
        else
        {

            currentShop = Instantiate(backshop, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity) as GameObject;
            if (Data.checkfulldevil == false)
            {
                HoaChaoIm.cooldown1.fillAmount -= Enemy1.killenemy / HoaChaoIm.waitTime;
            }
            else
            {
                HoaChaoIm.cooldown1.fillAmount--;
                Data.checkfulldevil = false;
            }
            if (HoaChaoIm.cooldown1.fillAmount == 0.0f)
            {

                Enemy1.killenemy = 0;
                HoachaoControl.hoachaobox.enabled = true;
                PlayerController.checkhoachao = true;

            }
            checkplay = true;

        }

    }

    //------------ Setting --------------

    //---- bat dau back back menu -----
    public void Setting()
    {
        // Status 2 lets Escape on the start menu call Ubacksetting.
        Data.status = 2;
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        currentsetting = Instantiate(setting, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity) as GameObject;


        // The buttons live inside the new settings instance, so GameManagerr's static references
        // are refreshed each time it opens; Musicc and Sounds use them.
        GameManagerr.btmusicc = GameObject.Find("Musicc").GetComponent<Button>();
        GameManagerr.btsound = GameObject.Find("Soundd").GetComponent<Button>();

        // changemusic true means music is muted, so the button shows the mute sprite; changesound
        // works the same way below.
        if (Data.changemusic == true)
        {
            GameManagerr.btmusicc.GetComponent<Image>().sprite = changmute;
        }
        else
        {
            GameManagerr.btmusicc.GetComponent<Image>().sprite = changsound;
        }

        if (Data.changesound == true)
        {

            GameManagerr.btsound.GetComponent<Image>().sprite = changmute;
        }
        else
        {
            GameManagerr.btsound.GetComponent<Image>().sprite = changsound;
        }
    }



    public void Ubacksetting()
    {
        // Returns to the start menu by swapping the settings panel for the backsetting prefab.
        Data.status = 0;
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        Destroy(currentsetting);
        currentsetting = Instantiate(backsetting, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity) as GameObject;

    }

    //----- bat dau back credits -----

    public void Credits()
    {
        // Status 3 makes Escape go back through Ubackcredits.
        Data.status = 3;
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        Destroy(currentsetting);
        currentsetting = Instantiate(credits, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity) as GameObject;
    }

    public void Ubackcredits()
    {
        // Back to settings: status is 2 again, and the music and sound buttons are looked up
        // afresh because the settings objects were recreated.
        Data.status = 2;
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        Destroy(currentsetting);
        currentsetting = Instantiate(backcredits, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity) as GameObject;

        GameManagerr.btmusicc = GameObject.Find("Musicc").GetComponent<Button>();
        GameManagerr.btsound = GameObject.Find("Soundd").GetComponent<Button>();

        if (Data.changemusic == true)
        {
            GameManagerr.btmusicc.GetComponent<Image>().sprite = changmute;
        }
        else
        {

            GameManagerr.btmusicc.GetComponent<Image>().sprite = changsound;
        }

        if (Data.changesound == true)
        {

            GameManagerr.btsound.GetComponent<Image>().sprite = changmute;
        }
        else
        {
            GameManagerr.btsound.GetComponent<Image>().sprite = changsound;
        }
    }

    //--------- help ----------
    public void Help()
    {
        // Shares status 3 with Credits, so Escape from help also runs Ubackcredits and lands on
        // settings.
        Data.status = 3;
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        Destroy(currentsetting);
        currentsetting = Instantiate(help, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity) as GameObject;
    }

    //------------- Menu ----------
    public void Menu()
    {
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        // Only opens the confirmation; YesBT or NoBT decides what happens next.
        ansMenu.SetActive(true);
    }

    public void NoBT()
    {
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        ansMenu.SetActive(false);
    }

    public void YesBT()
    {
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        // checkretry false makes the reloaded scene open on the start panel.
        Enemy1.checkresult = false;
        checkretry = false;
        Application.LoadLevel("NinjaShaDow");
    }

    //------------- Pause ---------
    public void Pause()
    {
        // checkplay false makes the next Update set timeScale to 0; the pause panel's result texts
        // are filled the same way as at game over.
        Data.status = 5;
        isPause = true;
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        checkplay = false;
        currentpause = Instantiate(pause, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity) as GameObject;
        btPause.GetComponent<Image>().sprite = pausee;
        GameObject.Find("Scorenumber").GetComponent<Text>().text = "" + Data.score;
        GameObject.Find("BestScoreNb").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("highScorekey");
        GameObject.Find("KillNb").GetComponent<Text>().text = "" + Data.kill;
        GameObject.Find("GoldNb").GetComponent<Text>().text = "" + Data.gold;

    }

    //---------- Resume --------
    public void Resume()
    {
        // The coroutine runs up to its first yield, then checkplay is set so the next Update
        // restores timeScale 1; without that, the scaled 0.1 s wait would never elapse while
        // paused.
        StartCoroutine(delayresume());
        checkplay = true;
    }
    IEnumerator delayresume()
    {
        yield return new WaitForSeconds(0.1f);
        // Status 7 routes the next Escape to Pause through case 7.
        Data.status = 7;
        isPause = false;
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);

        Destroy(currentpause);
        currentpause = Instantiate(resume, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity) as GameObject;
        checkplay = true;
        btPause.GetComponent<Image>().sprite = resumee;
    }
    //------------- Retry ---------
    public void Retry()
    {
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        // Only shows the retry confirmation; YesBTretry or NoBTretry closes it.
        ansRytry.SetActive(true);
    }

    public void YesBTretry()
    {
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        Enemy1.checkresult = false;
        // Awake reads this after the reload, so play starts without the start panel.
        checkretry = true;
        Application.LoadLevel("NinjaShaDow");
    }

    public void NoBTretry()
    {
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        ansRytry.SetActive(false);
    }

    //------------- Price Upgrade ----

    public void Price1()
    {
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        // Revive upgrade for 200 banked gold, up to revive 2. At the cap nothing is charged, but
        // gold is still written to PlayerPrefs. Example: with 350 gold and revive 1, this gives
        // revive 2 and 150 gold.
        if (Data.goldsave >= 200) //----- 200 Gold Save
        {
            // Giá 200 Gold
            if (Data.revive == 2)
            {
                Data.revive = Data.revive;
                Data.goldsave = Data.goldsave;
            }
            else
            {
                Data.revive += 1;
                Data.goldsave -= 200;
            }
            GameObject.Find("AllGoldTxt").GetComponent<Text>().text = "" + Data.goldsave;
            PlayerPrefs.SetInt("allgold", Data.goldsave);
            PlayerPrefs.Save();
        }
    }

    public void Price2()
    {
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        // Health upgrade for 100 gold: Health50 is shown and checkhealth is set whenever at least
        // 100 gold is banked, but gold is charged only while price2 is below 2.
        if (Data.goldsave >= 100) //----- 100 Gold Save
        {
            Health50.SetActive(true);
            Data.checkhealth = true;
            // Giá 100 Gold
            if (Data.price2 == 2)
            {
                Data.price2 = Data.price2;
                Data.goldsave = Data.goldsave;

            }
            else
            {
                Data.price2 += 1;
                Data.goldsave -= 100;

            }
            GameObject.Find("AllGoldTxt").GetComponent<Text>().text = "" + Data.goldsave;
            PlayerPrefs.SetInt("allgold", Data.goldsave);
            PlayerPrefs.Save();

        }
    }

    public void Price3()
    {
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        // Same pattern at 150 gold, setting checkshuriken.
        if (Data.goldsave >= 150) //---- 150 Gold Save
        {
            Data.checkshuriken = true;

            // Giá 150 Gold
            if (Data.price3 == 2)
            {
                Data.price3 = Data.price3;
                Data.goldsave = Data.goldsave;
            }
            else
            {
                Data.price3 += 1;
                Data.goldsave -= 150;
            }
            GameObject.Find("AllGoldTxt").GetComponent<Text>().text = "" + Data.goldsave;
            PlayerPrefs.SetInt("allgold", Data.goldsave);
            PlayerPrefs.Save();
        }
    }

    public void Price4()
    {
        Soundmanager.GetInstance().startMusic(SoundS.CLICK);
        // Same pattern at 250 gold; the checkfulldevil set here is consumed by playgame or
        // UYesshop, which empty the special-attack cooldown at once.
        if (Data.goldsave >= 250) //----- 250 Gold Save
        {
            Data.goldsave = Data.goldsave;

            Data.checkfulldevil = true;
            // Giá 250 Gold

            if (Data.price4 == 2)
            {
                Data.price4 = Data.price4;
                Data.goldsave = Data.goldsave;
            }
            else
            {
                Data.price4 += 1;
                Data.goldsave -= 250;
            }
            GameObject.Find("AllGoldTxt").GetComponent<Text>().text = "" + Data.goldsave;
            PlayerPrefs.SetInt("allgold", Data.goldsave);
            PlayerPrefs.Save();
        }
    }

    public void Musicc()
    {
        // Flips the music mute flag; Soundmanager.Update stops or restarts the background music on
        // the next frame.
        if (Data.changemusic == true)
        {
            Data.changemusic = false;
        }
        else
        {
            Data.changemusic = true;
        }


        // Needs GameManagerr.btmusicc set by Setting or Ubackcredits first, so it only works from
        // the settings screen.
        if (Data.changemusic == true)
        {
            GameManagerr.btmusicc.GetComponent<Image>().sprite = changmute;
        }
        else
        {
            GameManagerr.btmusicc.GetComponent<Image>().sprite = changsound;
        }
    }

    public void Sounds()
    {
        // Flips the effect mute flag; while it is true, Soundmanager stops the effect clips every
        // frame. Like Musicc, this relies on btsound having been set earlier.
        if (Data.changesound == true)
        {
            Data.changesound = false;
        }
        else
        {
            Data.changesound = true;
        }

        if (Data.changesound == true)
        {

            GameManagerr.btsound.GetComponent<Image>().sprite = changmute;
        }
        else
        {
            GameManagerr.btsound.GetComponent<Image>().sprite = changsound;
        }
    }

    //-------------- Leader ------
    public void RankLeader()
    {
        // Authenticate reports its result through this callback, which only logs; the check below
        // reads the sign-in state as it is when that line runs.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("You've successfully logged in");
            }
            else
            {
                Debug.Log("Login failed for some reason");
            }
        });

        // add score
        if (Social.localUser.authenticated == true)
        {

            // Submits the saved best score, not the current run's, and on success opens the Play
            // Games leaderboard; the cast relies on Social.Active being PlayGamesPlatform, set by
            // Activate in Awake.
            Social.ReportScore(PlayerPrefs.GetInt("highScorekey", 0), leaderboard, (bool success) =>
            {
                if (success == true)
                {
                    ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
                }
                else
                {
                }
            });
        }
    }
}
