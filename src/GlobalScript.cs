/*
 * Static settings shared across scenes: music and sound switches, and the mode that selects each
 * scene's game manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GlobalScript : MonoBehaviour 
{
	

	public static bool keepMusicOn = true;
	public static bool keepSoundsOn = true;

	public static int currentGameMode = 0;

	public static void SaveSettings(bool musicOn, bool soundsOn)
	{
		keepMusicOn = musicOn;
		keepSoundsOn = soundsOn;
	}
}
