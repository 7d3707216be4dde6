using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Applies the saved music setting to the scene's "Music" source when the scene starts.
/// </summary>
public class SettingsControllerScript : MonoBehaviour
{


	private AudioSource gameMusic;
	// Start is called before the first frame update
	void Start()
	{
		gameMusic = GameObject.Find("Music").GetComponent<AudioSource>();

		if (!GlobalScript.keepMusicOn)
		{
			gameMusic.mute = true;
			
		}
		else
		{
			gameMusic.mute = false;
		}
	}


}
