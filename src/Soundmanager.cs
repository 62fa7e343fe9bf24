/*
 * Plays the game's sounds from the AudioSource components on this object, indexed by SoundS value,
 * through a static instance fetched with GetInstance. Every frame it follows the Data mute flags:
 * background music is stopped or started once per change, and effect clips are stopped while sound
 * is muted.
 */
using UnityEngine;

public class Soundmanager : MonoBehaviour
{
    private static Soundmanager instance = null;
    public bool checksound;
    public bool checksound2;

    public bool checkmusic;
    public bool checkmusic2;

    //--------------
    AudioSource[] soundList;
    //--------------

    private Soundmanager()  // ---> Initializing instance
    {
        // Unity constructs the component; GetInstance logs a message and returns null if none
        // exists yet.
        instance = this;
    }

    public static Soundmanager GetInstance()
    {
        if (instance == null) // ---- not initialize
        {
            Debug.Log("djfksdsfddjf");
        }
        return instance;
    }

    // -----------------
    void Start()
    {
        soundList = GetComponents<AudioSource>();
        checksound2 = true;

    }

    public void startMusic(SoundS sid)
    {
        // The enum value is the index into soundList, so the AudioSource order must match SoundS;
        // out-of-range values are ignored.
        int idx = (int)sid;
        if (idx < soundList.Length)
        {
            soundList[idx].Play();
        }

    }

    public void stopMusic(SoundS sid)
    {
        int idx = (int)sid;
        if (idx < soundList.Length)
        {
            soundList[idx].Stop();
        }

    }

    public void stopAll()
    {
        for (int i = 0; i < soundList.Length; i++)
        {
            soundList[i].Stop();
        }

    }

    public void startAll()
    {
        for (int i = 0; i < soundList.Length; i++)
        {
            soundList[i].Play();
        }

    }

    void Update()
    {
        // checkmusic and checkmusic2 latch each state, so Stop or Play runs once per change rather
        // than every frame.
        if (Data.changemusic == true && checkmusic == false)
        {
            stopMusic(SoundS.BACKGROUND);
            checkmusic = true;
            checkmusic2 = false;
        }
        if (Data.changemusic == false && checkmusic2 == false)
        {
            startMusic(SoundS.BACKGROUND);
            checkmusic2 = true;
            checkmusic = false;
        }
        if (Data.changesound == true)
        {
            stopMusic(SoundS.CLICK);
            stopMusic(SoundS.DARTS);
            stopMusic(SoundS.DIE);
            stopMusic(SoundS.ENEMYDAME);
            stopMusic(SoundS.HITARROW);
            stopMusic(SoundS.HITTEDENEMY);
            stopMusic(SoundS.HOACHAO);
            stopMusic(SoundS.SLASH);



        }
    }

}
