/*
 * Returns to the MainMenu scene after destroying the Music object, and resets the global time
 * scale to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitTransition : MonoBehaviour
{
    public void ExitButton()
    {
        Destroy(GameObject.Find("Music"));
        SceneManager.LoadScene("MainMenu");
        Time.timeScale = 1f;
    }
}
