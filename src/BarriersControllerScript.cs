/*
 * Each frame moves the BarriersGroup object to the player's height and keeps its own x and z, so
 * the barriers climb with the player. Both objects are found once in Start.
 */
using UnityEngine;

public class BarriersControllerScript : MonoBehaviour
{
    GameObject playerObject;
    GameObject barriersGroup;
    void Start()
    {
        playerObject = GameObject.FindGameObjectWithTag("Player");
        barriersGroup = GameObject.Find("BarriersGroup");
    }

    private void Update()
    {
        barriersGroup.transform.position = new Vector3(barriersGroup.transform.position.x, playerObject.transform.position.y, barriersGroup.transform.position.z);
    }
}
