/*
 * Loads every sound effect and music clip from Resources once in Awake and adds the AudioSource
 * components that play them to this GameObject. Static methods then let any script trigger a sound
 * without a reference: each picks one of the shared tracks, sets its clip and loop flag, and plays
 * it, so a new sound on a track replaces whatever that track was playing. Awake must run before
 * any static method is called, since the tracks are null until then.
 */
using System;
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    /// <summary>
    /// Clips are static and assigned in Awake, so each MusicManager's Awake reloads and overwrites
    /// them; a path Resources.Load cannot find leaves its field null.
    /// </summary>
    static AudioClip run;
    static AudioClip jump;
    static AudioClip menuButtons;
    static AudioClip Bem;
    static AudioClip Star;
    static AudioClip exit;
    static AudioClip appearHero;
    static AudioClip BrocenCube;
    static AudioClip Portal;
    static AudioClip Button;
    static AudioClip AppearObj;
    static AudioClip DissapearObj;
    static AudioClip ough;
    static AudioClip StarNew;
    static AudioClip SpitDeath;

    /// <summary>
    /// DeathSounds, GetStars and StartMusic index these with Random.Range(0, 3), so Death, Stars
    /// and Music must each keep exactly three entries.
    /// </summary>
    static AudioClip[] Death = new AudioClip[3];
    static AudioClip[] Stars = new AudioClip[3];
    static AudioClip[] Music = new AudioClip[3];
    static AudioClip[] EnemySpeach = new AudioClip[2];

    public static AudioSource track1;
    public static AudioSource track2;
    public static AudioSource track3;
    public static AudioSource track4;
    public static AudioSource forDeath;
    public static AudioSource track5;
    public static AudioSource track6;
    public static AudioSource track7;
    public static AudioSource track8;
    public static AudioSource MusicPlay;

	void Awake () 
    {
        run=(AudioClip)Resources.Load("Audio/Sounds/run", typeof(AudioClip));
        jump = (AudioClip)Resources.Load("Audio/Sounds/Jump2", typeof(AudioClip));
        menuButtons = (AudioClip)Resources.Load("Audio/Sounds/Click", typeof(AudioClip));
        Bem=(AudioClip)Resources.Load("Audio/Sounds/BEMonBlock", typeof(AudioClip));
        Star = (AudioClip)Resources.Load("Audio/Experiment/Star3", typeof(AudioClip));
        BrocenCube = (AudioClip)Resources.Load("Audio/Experiment/BundleOfLumber", typeof(AudioClip));
        exit = (AudioClip)Resources.Load("Audio/Sounds/HeroAppear", typeof(AudioClip));
        Portal = (AudioClip)Resources.Load("Audio/Experiment/Portal", typeof(AudioClip));
        appearHero = (AudioClip)Resources.Load("Audio/Sounds/HeroAppear2", typeof(AudioClip));
        Button = (AudioClip)Resources.Load("Audio/Sounds/MenuButtonPressedVoice", typeof(AudioClip));
        ough = (AudioClip)Resources.Load("Audio/Sounds/Oufgh", typeof(AudioClip));
        AppearObj = (AudioClip)Resources.Load("Audio/Sounds/ObjAppear", typeof(AudioClip));
        DissapearObj = (AudioClip)Resources.Load("Audio/Sounds/ObjDissapear", typeof(AudioClip));
        StarNew = (AudioClip)Resources.Load("Audio/Sounds/nStar1", typeof(AudioClip));
        SpitDeath = (AudioClip)Resources.Load("Audio/Sounds/HamerOrAxe", typeof(AudioClip));
        
        Death [0]= (AudioClip)Resources.Load("Audio/Sounds/Death1", typeof(AudioClip));
        Death [1]= (AudioClip)Resources.Load("Audio/Sounds/death2", typeof(AudioClip));
        Death [2]= (AudioClip)Resources.Load("Audio/Sounds/Death3", typeof(AudioClip));

        Stars [0]=(AudioClip)Resources.Load("Audio/Sounds/star1", typeof(AudioClip));
        Stars [1]=(AudioClip)Resources.Load("Audio/Sounds/star2", typeof(AudioClip));
        Stars [2]=(AudioClip)Resources.Load("Audio/Sounds/star4", typeof(AudioClip));

        Music [0] = (AudioClip)Resources.Load("Audio/Music/Китайская музыка - Капли дождя", typeof(AudioClip));
        Music [1] = (AudioClip)Resources.Load("Audio/Music/Японская этническая музыка - Сакура", typeof(AudioClip));
        Music [2] = (AudioClip)Resources.Load("Audio/Music/Китайская традиционная музыка - для медитации", typeof(AudioClip));

        EnemySpeach [0] = (AudioClip)Resources.Load("Audio/Sounds/Jump1", typeof(AudioClip));
        EnemySpeach [1] = (AudioClip)Resources.Load("Audio/Sounds/JumpOrAppear1", typeof(AudioClip));

        // Each AddComponent creates a separate source, so sounds on different tracks overlap,
        // while two sounds on the same track cannot.
        track1 = gameObject.AddComponent<AudioSource>();
        track2 = gameObject.AddComponent<AudioSource>();
        track3 = gameObject.AddComponent<AudioSource>();
        track4 = gameObject.AddComponent<AudioSource>();
        track5 = gameObject.AddComponent<AudioSource>();
        track6 = gameObject.AddComponent<AudioSource>();
        track7 = gameObject.AddComponent<AudioSource>();
        track8 = gameObject.AddComponent<AudioSource>();
        MusicPlay = gameObject.AddComponent<AudioSource>();

        StartMusic();
	}

    void StartMusic()
    {
        // The int overload of Random.Range excludes its upper bound, so num is 0, 1 or 2 and
        // always a valid index into Music.
        int num = UnityEngine.Random.Range(0, 3);
        MusicPlay.volume = 0.05f;
        MusicPlay.loop = true;
        MusicPlay.clip = Music[num];
        MusicPlay.Play();
    }



	/// <summary>
	/// Stop runs on every frame the menu or level-select scene is loaded; in this class only
	/// StartMusic plays the music again, and only Awake calls it.
	/// </summary>
	void Update ()
    {
        if (Application.loadedLevelName=="Menu"||Application.loadedLevelName=="SelectLevel")
        {
            MusicPlay.Stop();
        }
	}
    //Sound for kill him with normal spit
    public static void Spit()
    {
        // track7 is shared with Enemy, so a spit death sound and the enemy sound cut each other
        // off.
        track7.volume = 1f;
        track7.loop = false;
        track7.clip = SpitDeath;
        track7.Play();
    }
    //Pla music run
    public static void RunMusic()
    {
        // The run sound loops until track1 gets another clip or is stopped; volume is not set
        // here, so it plays at whatever volume track1 last had.
        track1.loop = true;
        track1.clip = run;
        track1.Play();
    }

    //Pla music jump
    public static void JumpMusic()
    {
        // Volume is left untouched, so a jump plays at the volume last set on track2.
        track2.loop = false;
        track2.clip = jump;
        track2.Play();
    }
    //Play music for menu's buttons
    public static void MenuButtons()
    {
        track2.volume = 1f;
        track2.loop = false;
        track2.clip = menuButtons;
        track2.Play();
    }
    //Play sound for Bem
    public static void BemS()
    {
        track3.volume = 1f;
        track3.loop = false;
        track3.clip = Bem;
        track3.Play();
    }
    //Play sounds for hero's death
    public static void DeathSounds()
    {
        // The looping run sound is silenced by muting track1 rather than stopping it, and one of
        // the three death clips is then chosen at random on track3.
        track1.volume = 0f;
        int num = UnityEngine.Random.Range(0, 3);
        track2.volume = 1f;
        track2.loop = false;
        track3.clip = Death[num];
        track3.Play();
    }
    //Music for enemy
    public static void Enemy()
    {
        track7.volume = 1f;
        track7.loop = false;
        track7.clip = EnemySpeach[0];
        track7.Play();
    }
    //Music for star's collect
    public static void GetStars()
    {
        track5.loop = false;
        int num = UnityEngine.Random.Range(0, 3);
        track5.volume = 1f;
        track5.clip = Stars[num];
        track5.Play();
    }
    //Music for stars' append
    public static void StarsCumm()
    {
        // Drops track5 to 0.1; NewStar does not set volume, so a NewStar after this also plays at
        // 0.1 until GetStars sets track5 back to 1.
        track5.volume = 0.1f;
        track5.loop = false;
        track5.clip = Star;
        track5.Play();
    }
    //Music for new star's append
    public static void NewStar()
    {
        track5.loop = false;
        track5.clip = StarNew;
        track5.Play();
    }
    //Music for exit's appearing
    public static void Exit()
    {
        track2.loop = false;
        track2.clip = exit;
        track2.Play();
    }
    //Music for exit appear after collecting all stars
    public static void Appear()
    {
        // track3 carries the block, death, hero, portal, broken cube and Ough sounds, so the most
        // recent of these calls is the one heard.
        track3.loop = false;
        track3.clip = appearHero;
        track3.Play();
    }
    //Music for portal
    public static void PortalTo()
    {
        track3.loop = false;
        track3.clip = Portal;
        track3.Play();
    }
    //Music for breaked cube
    public static void BrokeCube()
    {
        track3.loop = false;
        track3.clip = BrocenCube;
        track3.Play();
    }
    //Music for button
    public static void ButtonPressed()
    {
        track4.loop = false;
        track4.clip = Button;
        track4.Play();
    }
    //Appear wall
    public static void Appeared()
    {
        // Appear and disappear sounds share track6, so toggling a wall quickly cuts the first
        // sound short.
        track6.loop = false;
        track6.clip= AppearObj;
        track6.Play();
    }
    //Disappear wall
    public static void Disappeared()
    {
        track6.loop = false;
        track6.clip = DissapearObj;
        track6.Play();
    }
    //Ough for hero's death
    public static void Ough()
    {
        // Also on track3, so it replaces a death clip that is still sounding; ScoreManager plays
        // it when revealing grade C.
        track3.loop = false;
        track3.clip = ough;
        track3.Play();
    }

}
