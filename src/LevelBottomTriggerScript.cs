using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ends the run when the player falls into the bottom trigger, routing to the manager of the
/// current game mode.
/// </summary>
public class LevelBottomTriggerScript : MonoBehaviour
{
    private GameManagerScript gameManagerScript;
    private EndlessGameManagerScript endlessGameManagerScript;

    // Start is called before the first frame update
    void Start()
    {
        // Mode 0 uses GameManagerScript, mode 1 uses EndlessGameManagerScript; any other mode
        // leaves both references null.
        if(GlobalScript.currentGameMode == 0)
        {
            gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
        }
        else if(GlobalScript.currentGameMode == 1)
        {
            endlessGameManagerScript = GameObject.Find("GameManager").GetComponent<EndlessGameManagerScript>();
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // OnTriggerEnter2D(Collider2D other) is called when the Collider2D other enters the trigger.
    // only reacts to objects tagged Player
    void OnTriggerEnter2D(Collider2D other)
    {
        // The mode is read again here, so it must not change between Start and a trigger hit, or
        // the reference for the other mode is null.
        if(GlobalScript.currentGameMode == 0)
        {
            if (other.gameObject.tag == "Player")
            {
                // The gameOver guard keeps repeated contacts from calling GameOver more than once.
                if (!gameManagerScript.gameOver)
                {
                    gameManagerScript.GameOver(true, true);
                }
            }
        }
        else if(GlobalScript.currentGameMode == 1)
        {
            if (other.gameObject.tag == "Player")
            {
                if (!endlessGameManagerScript.gameOver)
                {
                    endlessGameManagerScript.GameOver(true, true);
                }
            }
        }
    }

}
