using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartTransition : MonoBehaviour
{
    private Scene scene;

    // Start is called before the first frame update
    void Start()
    {
        // Captured once in Start so the reload targets the scene this object was created in.
        scene = SceneManager.GetActiveScene();
    }

    public void ReloadScene()
    {
        SceneManager.LoadScene(scene.name);
        // Undoes any pause left over from the game over or pause screen.
        Time.timeScale = 1f;
    }
}
