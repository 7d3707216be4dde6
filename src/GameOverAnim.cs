/*
 * Each frame raises the GameOverDrop animator bool once the level game manager reports game over.
 * It only ever sets the bool true, so once raised it stays raised.
 */
using UnityEngine;

public class GameOverAnim : MonoBehaviour
{
    Animator anim;
    GameManagerScript gameManagerScript;
    void Start()
    {
        anim = this.gameObject.GetComponent<Animator>();
        gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
    }

    void Update()
    {
        AnimateGameOver();
    }

    public void AnimateGameOver()
    {
        if (gameManagerScript.gameOver)
            {
                anim.SetBool("GameOverDrop", true);
            }

    }
}
