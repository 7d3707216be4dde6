/*
 * Swaps between the main menu and settings panels; each method activates one GameObject and
 * deactivates the other.
 */
using UnityEngine;

public class SettingsTransitionScript : MonoBehaviour
{

    public GameObject mainMenuScreen;
    public GameObject settingsScreen;

    public void ShowSettingsScreen()
    {
        mainMenuScreen.SetActive(false);
        settingsScreen.SetActive(true);
    }
    
    public void ExitSettingsScreen()
    {
        mainMenuScreen.SetActive(true);
        settingsScreen.SetActive(false);
    }

}
