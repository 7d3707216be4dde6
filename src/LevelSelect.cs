/*
 * Enables planet buttons from saved progress. levelAt defaults to 2, and button i stays
 * interactable only while i + 2 is at most levelAt, so progress 3 leaves buttons 0 and 1 enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelect : MonoBehaviour
{
    public Button[] planetButtons;

    public GameObject marsLockedText;
    public GameObject marsUnlockedText;

    public GameObject marsPlanetLocked;
    public GameObject marsPlanetUnlocked;

    void Start()
    {
        int levelAt = PlayerPrefs.GetInt("levelAt", 2);
        for (int i = 0; i < planetButtons.Length; i++)
        {
            if (i + 2 > levelAt)
            {
                planetButtons[i].interactable = false;
            }
        }

        // This read defaults to 0, so Mars shows as locked until levelAt has been saved at 3 or
        // more.
        if(PlayerPrefs.GetInt("levelAt") >= 3)
        {
            marsLockedText.SetActive(false);
            marsUnlockedText.SetActive(true);
            marsPlanetLocked.SetActive(false);
            marsPlanetUnlocked.SetActive(true);
        }
    }


}
