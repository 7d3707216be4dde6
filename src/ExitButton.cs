/*
 * Quits the application; Application.Quit is ignored inside the Editor.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour
{

    public void ExitTransition()
    {
        Application.Quit();
    }
}
