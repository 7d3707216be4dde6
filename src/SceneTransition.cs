/*
 * Moves between scenes by build index relative to the active scene, playing an exit animation
 * first. Each public method passes an offset to LoadLevel, and the planet and endless choices
 * first destroy the Music object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneTransition : MonoBehaviour
{

    public Animator transition;
    public float transitionTime = 1.5f;

    public void PlayGame()
    {
        // PlayGame and ChooseLevelTransition compute the same target, the next scene in build
        // order.
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex +1));
    
    }

    public void ChooseLevelTransition()
    {
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));
    }

    public void ChooseScreenReturn()
    {
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex - 1));
    }

    public void Mars()
    {
        //destroy audio
        Destroy(GameObject.Find("Music"));
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));
    
    }

    public void MarsPlanetSelect()
    {
        //destroy audio
        Destroy(GameObject.Find("Music"));
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 2));

    }

    public void EndlessSelect()
    {
        Destroy(GameObject.Find("Music"));
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 4));

    }

    /// <summary>
    /// Fires the Start trigger, waits transitionTime, then loads. WaitForSeconds counts scaled
    /// time, so Time.timeScale must be above 0; at scale 1 with the default 1.5, the scene changes
    /// 1.5 s after the click.
    /// </summary>
    IEnumerator LoadLevel(int TransitionToLevel)
    {
        transition.SetTrigger("Start");    //start the transition animation

        //wait 
        yield return new WaitForSeconds(transitionTime);

        //load scene
        SceneManager.LoadScene(TransitionToLevel);

    }

}
