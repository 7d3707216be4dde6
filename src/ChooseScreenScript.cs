/*
 * Toggles between the main menu and choose screen panels; each method activates one GameObject and
 * deactivates the other.
 */
using UnityEngine;

public class ChooseScreenScript : MonoBehaviour
{

    public GameObject mainMenuScreen;
    public GameObject ChooseScreen;


    public void ShowChooseScreen()
    {
        mainMenuScreen.SetActive(false);
        ChooseScreen.SetActive(true);
    }

    public void ReturnMenuScreen()
    {
        mainMenuScreen.SetActive(true);
        ChooseScreen.SetActive(false);
    }
    
}
