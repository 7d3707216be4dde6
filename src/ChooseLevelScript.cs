/*
 * Swaps the level-select panel with the choose screen and background: showChooseLevel hides both
 * and shows level select, and ReturnChooseScreen reverses all three.
 */
using UnityEngine;

public class ChooseLevelScript : MonoBehaviour
{

    public GameObject ChooseScreen;
    public GameObject ChooseLevel;
    public GameObject Backgroundobj;
    public void showChooseLevel()
    {
        ChooseScreen.SetActive(false);
        ChooseLevel.SetActive(true);
        Backgroundobj.SetActive(false);
    }

    public void ReturnChooseScreen()
    {
        ChooseScreen.SetActive(true);
        ChooseLevel.SetActive(false);
        Backgroundobj.SetActive(true);
    }

}
