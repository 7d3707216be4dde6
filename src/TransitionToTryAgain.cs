/*
 * Replaces the game-over panel with the try-again panel on the manager the current mode uses.
 * Start picks GameManagerScript for mode 0 and EndlessGameManagerScript for mode 1, and
 * TranstoTryPanel checks the mode again before using either one.
 */
using UnityEngine;

public class TransitionToTryAgain : MonoBehaviour
{
    private GameManagerScript gameManagerScript;
    private EndlessGameManagerScript endlessGameManagerScript;

    private void Start()
    {
        // With any other mode value both references stay null, and TranstoTryPanel then takes
        // neither branch.
        if (GlobalScript.currentGameMode == 0)
        {
            gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();

        }
        else if (GlobalScript.currentGameMode == 1)
        {
            endlessGameManagerScript = GameObject.Find("GameManager").GetComponent<EndlessGameManagerScript>();
        }
    }

    public void TranstoTryPanel()
    {
        if(GlobalScript.currentGameMode == 0)
        {
            // Swaps only while the game-over panel is showing, so a call at any other time changes
            // nothing.
            if (gameManagerScript.GameOverPanel.activeSelf)
            {
                gameManagerScript.TryPanel.SetActive(true);
                gameManagerScript.GameOverPanel.SetActive(false);
            }
        }
        else if(GlobalScript.currentGameMode == 1)
        {
            if (endlessGameManagerScript.GameOverPanel.activeSelf)
            {
                endlessGameManagerScript.TryPanel.SetActive(true);
                endlessGameManagerScript.GameOverPanel.SetActive(false);
            }
        }
    }


}
