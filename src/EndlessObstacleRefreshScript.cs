/*
 * Records the object's starting position and puts it back there every 5 seconds of scaled time.
 * Each wait ends by starting a new coroutine that repeats the cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EndlessObstacleRefreshScript : MonoBehaviour
{
    Vector3 defaultPos;
    void Start()
    {
        defaultPos = this.gameObject.transform.position;

        StartCoroutine(TimerRefresh());
    }

    IEnumerator TimerRefresh()
    {
        yield return new WaitForSeconds(5);
        this.gameObject.transform.position = defaultPos;
        StartCoroutine(TimerRefresh());
    }
}
