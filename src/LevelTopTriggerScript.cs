using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player reaching the top shows the victory UI and records progress.
/// </summary>
public class LevelTopTriggerScript : MonoBehaviour
{
    private GameManagerScript gameManagerScript;
    public GameObject VictoryPanel;
    public GameObject NextLevelButton;
    /// <summary>
    /// Level number to unlock; set per scene in the Inspector.
    /// </summary>
    public int nextLevel = 2;

    // Start is called before the first frame update
    void Start()
    {
        gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
    }

    // OnTriggerEnter2D(Collider2D other) is called when the Collider2D other enters the trigger.
    // only reacts to objects tagged Player
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            gameManagerScript.LevelPassed();
            VictoryPanel.SetActive(true);
            NextLevelButton.SetActive(true);



            // Only raises the saved "levelAt"; replaying an earlier level never lowers progress.
            if(nextLevel > PlayerPrefs.GetInt("levelAt"))
            {
                PlayerPrefs.SetInt("levelAt", nextLevel);
            }
        }
    }
}
