/*
 * Plays the looping menu theme from an object that survives scene loads. Start clears
 * GoToLevel.flag, loads the clip, adds an AudioSource and plays the clip only in the "Menu" or
 * "SelectLevel" scene. Update stops it in any other scene or once GoToLevel.flag is set.
 */
using UnityEngine;

public class MainMusicTheme : MonoBehaviour
{
    public static AudioSource track; // Main theme.
    private static AudioClip music;

    // Use this for initialization
    void Start()
    {

        GoToLevel.flag = false;

        
        music = Resources.Load("Audio/Music/JingletTrack", typeof(AudioClip)) as AudioClip;

        // Sound for a menus.
        DontDestroyOnLoad(transform.gameObject);
        track = transform.gameObject.AddComponent<AudioSource>();

        MainTheme();


    }

    // Update is called once per frame
    void Update()
    {
        // Nothing in this class restarts the track once stopped.
        if (Application.loadedLevelName != "Menu" && Application.loadedLevelName != "SelectLevel")
        {
            track.Stop();
        }

        if (GoToLevel.flag == true)
        {
            track.Stop();
        }

    }

    void MainTheme()
    { // Play theme.

        if (Application.loadedLevelName == "Menu" || Application.loadedLevelName == "SelectLevel")
        {
            track.volume = 0.4f;
            track.loop = true;
            track.clip = music;
            track.Play();
        }
    }

   
}
