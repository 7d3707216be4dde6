using UnityEngine;

public class MenuSettingsControllerScript : MonoBehaviour
{
    AudioSource gameMusic;
    // Start is called before the first frame update
    void Start()
    {
        // Requires an object named "Music" with an AudioSource; the global setting decides muting.
        gameMusic = GameObject.Find("Music").GetComponent<AudioSource>();

        if (GlobalScript.keepMusicOn == false)
        {
            gameMusic.mute = true;
        }
        else
        {
            gameMusic.mute = false;
        }
    }
}
