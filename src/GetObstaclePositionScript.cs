/*
 * Stores the object's starting position at Start for other scripts to read.
 */
using UnityEngine;

public class GetObstaclePositionScript : MonoBehaviour
{
    public Vector3 defaultPos;


    void Start()
    {
        defaultPos = this.gameObject.transform.position;
    }
}
