using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits as a child of a checkpoint group; counts items that enter it, then pays them out as
/// parachutes when the player arrives.
/// </summary>
public class CheckpointTriggerScript : MonoBehaviour
{
    private GameManagerScript gameManagerScript;
    private ParachuteSpawnerScript parachuteSpawnerScript;

    private GameObject checkpointGroupObjects;

    private int checkpointScore;

    // Start is called before the first frame update
    void Start()
    {
        gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
        parachuteSpawnerScript = GameObject.Find("ParachuteSpawner").GetComponent<ParachuteSpawnerScript>();

        // The whole parent group is hidden once the player passes, so each checkpoint pays out at
        // most once.
        checkpointGroupObjects = transform.parent.gameObject;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if ((other.gameObject.tag == "ItemInStack") || (other.gameObject.tag == "Item"))
        {
            checkpointScore++;

            // Retagging before deactivating keeps the same item from being counted again by either
            // tag check.
            other.gameObject.tag = "Dump";
            other.gameObject.SetActive(false);
        }
        
        if (other.gameObject.tag == "Player")
        {
            gameManagerScript.CheckpointPassed(checkpointScore);

            // One parachute coroutine per counted item; a score of zero spawns none. They run on
            // the spawner, so hiding this group below does not end them before their wait.
            for(int i = 0; i < checkpointScore; i++)
            {
                parachuteSpawnerScript.StartCoroutine(parachuteSpawnerScript.GenerateParachute());
            }

            checkpointGroupObjects.SetActive(false);
        }
    }

}
