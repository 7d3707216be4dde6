using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Trigger placed at the top of an endless cell; it counts items carried through it and, when the
/// player crosses, scores them and destroys the cell's obstacles and items.
/// </summary>
public class EndlessCheckpointTriggerScript : MonoBehaviour
{
    GameManagerScript gameManagerScript;
    EndlessGameManagerScript endlessGameManagerScript;
    EndlessManagerScript endlessManagerScript;

    ParachuteSpawnerScript parachuteSpawnerScript;
    GameObject checkpointGroupObjects;

    BarrierIgnoreObstacleScript barrierIgnoreObstacleScript;

    int checkpointScore;
    /// <summary>
    /// Filled by the cell generator with the obstacles and items of this cell, destroyed together
    /// with the trigger.
    /// </summary>
    public List<GameObject> cellObjects;
    void Start()
    {
        if (GlobalScript.currentGameMode == 0)
        {
            gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
        }
        else if (GlobalScript.currentGameMode == 1)
        {
            endlessGameManagerScript = GameObject.Find("GameManager").GetComponent<EndlessGameManagerScript>();
            endlessManagerScript = GameObject.Find("EndlessManager").GetComponent<EndlessManagerScript>();
        }


        parachuteSpawnerScript = GameObject.Find("ParachuteSpawner").GetComponent<ParachuteSpawnerScript>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Each item that enters adds one point and five seconds; retagging it as "Dump" keeps it
        // from being counted again.
        if (other.gameObject.tag =="ItemInStack" || other.gameObject.tag == "Item")
        {
            checkpointScore += 1;

            other.gameObject.tag = "Dump";
            other.gameObject.SetActive(false);

            // The endless manager is looked up only in mode 1, so only there does an item add time.
            if (GlobalScript.currentGameMode == 1)
                endlessManagerScript.AddTime();
        }

        if (other.gameObject.tag == "Player")
        {   
            if (GlobalScript.currentGameMode == 0)
            {
                gameManagerScript.CheckpointPassed(checkpointScore);
            }
            else if (GlobalScript.currentGameMode == 1)
            {
                endlessGameManagerScript.CheckpointPassed(checkpointScore);
            }
            // One parachute coroutine is started per item counted, so three items passed give
            // three parachutes; they run on the spawner, so destroying this trigger does not end them.
            for (int i = 0;i< checkpointScore; i++)
                        {
                    parachuteSpawnerScript.StartCoroutine(parachuteSpawnerScript.GenerateParachute());
                    }
            foreach (GameObject obj in cellObjects)
            {
                Destroy(obj);
            }
                    Destroy(this.gameObject);
        }
    }
}
