/*
 * Backs the settings screen's music and sound toggles. Start finds the Music audio source and four
 * labels by name, then colours the labels from the GlobalScript flags. Each toggle updates its
 * flag, and for music also the audio source, then recolours the labels: white marks the active
 * choice and grey the other.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScript : MonoBehaviour
{
    private AudioSource menuMusic;

    private Text onMusicText;
    private Text offMusicText;
    private Text onSoundsText;
    private Text offSoundsText;

    // Start is called before the first frame update
    void Start()
    {
        // The object named Music that the scene transitions destroy before gameplay; it must exist
        // when this screen starts.
        menuMusic = GameObject.Find("Music").GetComponent<AudioSource>();

        onMusicText = GameObject.Find("OnMusicText").GetComponent<Text>();
        offMusicText = GameObject.Find("OffMusicText").GetComponent<Text>();
        onSoundsText = GameObject.Find("OnSoundsText").GetComponent<Text>();
        offSoundsText = GameObject.Find("OffSoundsText").GetComponent<Text>();

        //set test color
        onSoundsText.color = Color.red;

        // Runs once here so the labels match flags set on an earlier visit, because the static
        // GlobalScript values outlive this screen.
        SetSettingsButtons();


    }

    public void TurnMusicOn()
    {
        // Guarded by the flag, so a second press of On changes nothing.
        if(GlobalScript.keepMusicOn == false)
        {
            menuMusic.mute = false;
            // Muting left the track playing, so Play only starts it when it is stopped.
            if (!menuMusic.isPlaying)
                menuMusic.Play();
            GlobalScript.keepMusicOn = true;

            SetSettingsButtons();
        }
        
    }

    public void TurnMusicOff()
    {
        if(GlobalScript.keepMusicOn == true)
        {
            menuMusic.mute = true;
            GlobalScript.keepMusicOn = false;

            SetSettingsButtons();
        }
        
    }

    public void TurnSoundsOn()
    {
        // Unlike music, no audio source is touched here; only the flag and the labels change.
        GlobalScript.keepSoundsOn = true;

        SetSettingsButtons();
    }

    public void TurnSoundsOff()
    {
        GlobalScript.keepSoundsOn = false;

        SetSettingsButtons();
    }

    public void SetSettingsButtons()
    {
        if(GlobalScript.keepMusicOn == true)
        {
            onMusicText.color = Color.white;
            offMusicText.color = Color.grey;
        }   
        else
        {
            onMusicText.color = Color.grey;
            offMusicText.color = Color.white;
        }

        if (GlobalScript.keepSoundsOn == true)
        {
            onSoundsText.color = Color.white;
            offSoundsText.color = Color.grey;
        }
        else
        {
            onSoundsText.color = Color.grey;
            offSoundsText.color = Color.white;
        }
    }


}
