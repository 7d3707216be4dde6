/*
 * Plays one of three audio sources by name, fetched by object name at Start, and only while
 * GlobalScript.keepSoundsOn is true.
 */
using UnityEngine;

public class SoundsManagerScript : MonoBehaviour
{
	public AudioSource bonkSound;
	public AudioSource thrusterSound;
	public AudioSource gameoverSound;
	// Start is called before the first frame update
	void Start()
	{
		bonkSound = GameObject.Find("BonkSound").GetComponent<AudioSource>();
		thrusterSound = GameObject.Find("ThrusterSound").GetComponent<AudioSource>();
		gameoverSound = GameObject.Find("GameoverSound").GetComponent<AudioSource>();

	}

	// Update is called once per frame
	void Update()
	{

	}


	public void PlaySound(string sound)
	{
		if (GlobalScript.keepSoundsOn)
		{
			// An unknown name matches no case and plays nothing.
			switch (sound)
			{
				case "bonk":
					bonkSound.Play();
					break;

				case "thruster":
					thrusterSound.Play();
					break;

				case "gameover":
					gameoverSound.Play();
					break;

			}
		}
	}
}
