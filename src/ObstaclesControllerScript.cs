/*
 * Moves the fixed-level obstacles sideways and snaps them back about every 5 seconds. Start
 * records every object tagged as a left or right obstacle, with its x, into a pair of parallel
 * lists. Timer calls ObstacleRefresh, which restores each recorded x and keeps y and z. Between
 * resets, ObstacleMove sends left-tagged obstacles left and right-tagged ones right at 4 units per
 * second.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObstaclesControllerScript : MonoBehaviour
{
    List<GameObject> leftObstacleObject = new List<GameObject>();
    List<GameObject> rightObstacleObject = new List<GameObject>();

    /// <summary>
    /// Index i in each position list matches index i in its object list, so each pair of lists must
    /// grow together.
    /// </summary>
    List<float> leftObstacleDefaultPositionX = new List<float>();
    List<float> rightObstacleDefaultPositionX = new List<float>();

    float myTimer = 0;
    float obstacleRefreshTimer = 5f;

    private void Start()
    {
       GameObject[] leftObstacles = GameObject.FindGameObjectsWithTag("Left Obstacle");
       foreach (GameObject leftObstacle in leftObstacles)
       {
          leftObstacleObject.Add(leftObstacle);
          leftObstacleDefaultPositionX.Add(leftObstacle.transform.position.x);
       }
       GameObject[] rightObstacles = GameObject.FindGameObjectsWithTag("Right Obstacle");
       foreach (GameObject rightObstacle in rightObstacles)
       {
          leftObstacleObject.Add(rightObstacle);
          leftObstacleDefaultPositionX.Add(rightObstacle.transform.position.x);
       }

    }


    void Update()
    {
        ObstacleMove();
        Timer();
    }

    void Timer()
    {
        myTimer += Time.deltaTime;

        // The comparison is strictly greater than 5, so the reset lands on the first frame just
        // past 5 seconds. Counting then restarts from 0.
        if (myTimer > obstacleRefreshTimer)
        {
            myTimer = 0;
            ObstacleRefresh();
        }
    }

    void ObstacleMove()
    {
         GameObject[] leftObstacles = GameObject.FindGameObjectsWithTag("Left Obstacle");
         foreach (GameObject leftObstacle in leftObstacles)
         {
            leftObstacle.GetComponent<Rigidbody2D>().velocity = new Vector2(-4f, 0);
         }

         GameObject[] rightObstacles = GameObject.FindGameObjectsWithTag("Right Obstacle");
         foreach (GameObject rightObstacle in rightObstacles)
         {
            rightObstacle.GetComponent<Rigidbody2D>().velocity = new Vector2(4f, 0);
         }
    }

    void ObstacleRefresh()
    {
        for (int i = 0; i < leftObstacleObject.Count; i++)
        {
            // Only x is restored; y and z stay where physics left them.
            leftObstacleObject[i].transform.position = new Vector3(leftObstacleDefaultPositionX[i], leftObstacleObject[i].transform.position.y, leftObstacleObject[i].transform.position.z);
        }

        for (int i = 0; i < rightObstacleObject.Count; i++)
        {
            rightObstacleObject[i].transform.position = new Vector3(rightObstacleDefaultPositionX[i], rightObstacleObject[i].transform.position.y, rightObstacleObject[i].transform.position.z);
        }
    }
}
