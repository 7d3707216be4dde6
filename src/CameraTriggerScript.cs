/*
 * While the player stays inside this trigger, camera tracking is switched on when the player is
 * above the trigger's starting height and off when below. Nothing changes once the active mode's
 * game manager reports game over. Start picks that manager by GlobalScript.currentGameMode, 0 or
 * 1, so the mode must be set before this Start runs. Any other mode leaves both managers unset,
 * and the trigger then changes nothing.
 */
using UnityEngine;

public class CameraTriggerScript : MonoBehaviour
{

	private GameManagerScript gameManagerScript;
	private EndlessGameManagerScript endlessGameManagerScript;
	private CameraControllerScript cameraControllerScript;
	private float camTrigPositionY;
	private float playerPositionY;

	// Start is called before the first frame update
	void Start()
	{
		cameraControllerScript = GameObject.Find("CameraController").GetComponent<CameraControllerScript>();

		if (GlobalScript.currentGameMode == 0)
		{
			gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
		}
		else if (GlobalScript.currentGameMode == 1)
		{
			endlessGameManagerScript = GameObject.Find("GameManager").GetComponent<EndlessGameManagerScript>();
		}
		// Read once, so the threshold stays where the trigger began even if the object moves
		// later.
		camTrigPositionY = gameObject.transform.position.y;
	}
	private void OnTriggerStay2D(Collider2D other)
	{

		playerPositionY = GameObject.FindGameObjectWithTag("Player").transform.position.y;


		if (GlobalScript.currentGameMode == 0)
		{
			if (other.gameObject.tag == "Player" && !gameManagerScript.gameOver)
			{
				// A player at exactly the trigger's height matches neither branch, so the previous
				// tracking state is kept.
				if (playerPositionY > camTrigPositionY)
				{
					cameraControllerScript.cameraTrackPlayer = true;
				}

				else if (playerPositionY < camTrigPositionY)
				{
					cameraControllerScript.cameraTrackPlayer = false;
				}
			}
		}
		else if (GlobalScript.currentGameMode == 1)
		{
			if (other.gameObject.tag == "Player" && !endlessGameManagerScript.gameOver)
			{
				if (playerPositionY > camTrigPositionY)
				{
					cameraControllerScript.cameraTrackPlayer = true;
				}

				else if (playerPositionY < camTrigPositionY)
				{
					cameraControllerScript.cameraTrackPlayer = false;
				}

			}
		}


	}
}
