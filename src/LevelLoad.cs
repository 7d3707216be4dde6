/*
 * LoadLevel fires the Start trigger on the transition animator, then waits transitionTime seconds,
 * 1 by default, in scaled time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoad : MonoBehaviour
{
    public Animator transition;

    public float transitionTime = 1f;
    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator LoadLevel()
    {
        transition.SetTrigger("Start");

        //Wait
        yield return new WaitForSeconds(transitionTime);

    }
}
