/*
 * Each frame finds every object tagged as a right or left obstacle and sets its velocity: right
 * ones move left and left ones move right, both at 4 units per second.
 */
using System.Collections.Generic;
using UnityEngine;

public class EndlessObstaclesControllerScript : MonoBehaviour
{
    List<GameObject> leftObstacleObject = new List<GameObject>();
    List<GameObject> rightObstacleObject = new List<GameObject>();

    List<float> leftObstacleDefaultPositionX = new List<float>();
    List<float> rightObstacleDefaultPositionX = new List<float>();

    float myTimer = 0;
    float obstacleRefreshTimer = 5f;

    void Update()
    {
        ObstacleMove();
    }

    void ObstacleMove()
    {
        // Searching by tag every frame picks up obstacles spawned by new cells without registering
        // them.
        GameObject[] rightObstacles = GameObject.FindGameObjectsWithTag("Right Obstacle");
        foreach (GameObject rightObstacle in rightObstacles)
        {
            rightObstacle.GetComponent<Rigidbody2D>().velocity = new Vector2(-4f, 0);
        }

        GameObject[] leftObstacles = GameObject.FindGameObjectsWithTag("Left Obstacle");
        foreach (GameObject leftObstacle in leftObstacles)
        {
            leftObstacle.GetComponent<Rigidbody2D>().velocity = new Vector2(4f, 0);
        }
    }
}
