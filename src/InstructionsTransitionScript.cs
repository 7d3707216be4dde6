/*
 * Drives a two-page instructions screen over the main menu by toggling three panels. Opening and
 * exiting both hide the second page, so each visit starts on page one. Next and Back only swap the
 * two pages and leave the main menu hidden.
 */
using UnityEngine;

public class InstructionsTransitionScript : MonoBehaviour
{

    public GameObject mainMenuScreen;
    public GameObject instructionsScreen;
    public GameObject instructionsPanel2;

    public void ShowInstructionsScreen()
    {
        mainMenuScreen.SetActive(false);
        instructionsScreen.SetActive(true);
        instructionsPanel2.SetActive(false);
    }
    
    public void ExitInstructionsScreen()
    {
        mainMenuScreen.SetActive(true);
        instructionsScreen.SetActive(false);
        instructionsPanel2.SetActive(false);
    }

    public void NextInstructionScreen()
    {
        instructionsScreen.SetActive(false);
        instructionsPanel2.SetActive(true);
    }

    public void BackIntructionScreen()
    {
        instructionsScreen.SetActive(true);
        instructionsPanel2.SetActive(false);
    }

}
