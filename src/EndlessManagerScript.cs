/*
 * Builds the endless level upward as the player climbs. Each cell is a band 20 units tall with a
 * checkpoint trigger at its top, three obstacles on random sides and four randomly placed items.
 * Background tiles stack 16.5 units apart. The objects of each cell go to that cell's checkpoint
 * script, which destroys them when the player passes it. A clock starts after the game manager's
 * countdown phase ends, gains time through AddTime and ends the game at zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EndlessManagerScript : MonoBehaviour
{
    /// <summary>
    /// Seconds left on the clock. It starts at 30, and each AddTime call adds 5.
    /// </summary>
    private float timer = 30f;
    private bool runTimer = true;

    [SerializeField] public GameObject backgroundPrefab;
    [SerializeField] public GameObject currentBackgroundTile;
    [SerializeField] public GameObject oldBackgroundTile;


    [SerializeField] public GameObject checkpointTriggerPrefab;
    [SerializeField] public GameObject cellBottomTriggerPrefab;

    [SerializeField] public GameObject playerObject;

    [SerializeField] public GameObject levelBottomTrigger;

    /// <summary>
    /// The newest checkpoint's height above the bottom trigger, counted in cell heights. Start's
    /// first GenerateCell raises it to 2.
    /// </summary>
    private int cellIteration = 1;
    private float cellGapDistance = 20;




    EndlessCheckpointTriggerScript endlessCheckpointTriggerScript;
    EndlessGameManagerScript endlessGameManagerScript;

    float playerDefaultXPos;

    public Text timerText;

    [SerializeField] public GameObject obstacle1Prefab;
    [SerializeField] public GameObject obstacle2Prefab;
    [SerializeField] public GameObject obstacle3Prefab;
    GameObject randomizedObstacle;

    List<GameObject> obstaclePrefabs;

    [SerializeField] public GameObject item1Prefab;
    [SerializeField] public GameObject item2Prefab;
    [SerializeField] public GameObject item3Prefab;
    [SerializeField] public GameObject item4Prefab;
    [SerializeField] public GameObject item5Prefab;
    GameObject randomizedItem;

    List<GameObject> itemPrefabs;

    float cellTop;
    float cellMiddle;
    float cellBottom;

    float cellQuarterTop;
    float cellQuarterBottom;

    float itemTopmostPos;
    float itemTopPos;
    float itemBottomPos;
    float itemBottommostPos;

    void Start()
    {
        endlessGameManagerScript = GameObject.Find("GameManager").GetComponent<EndlessGameManagerScript>();

        oldBackgroundTile = GameObject.Find("BackgroundTile");
        currentBackgroundTile = oldBackgroundTile;

        
        obstaclePrefabs = new List<GameObject>();
        obstaclePrefabs.Add(obstacle1Prefab);
        obstaclePrefabs.Add(obstacle2Prefab);
        obstaclePrefabs.Add(obstacle3Prefab);
        // Items are placed around this x, so it is read before the first cell spawns its items.
        playerDefaultXPos = playerObject.transform.position.x;
        GenerateCell();



        itemPrefabs = new List<GameObject>();
        itemPrefabs.Add(item1Prefab);
        itemPrefabs.Add(item2Prefab);
        itemPrefabs.Add(item3Prefab);
        itemPrefabs.Add(item4Prefab);
        itemPrefabs.Add(item5Prefab);
    }

    void Update()
    {
        // When the player reaches the newest checkpoint's height, the next cell spawns. With the
        // bottom trigger at y 0, the first checkpoint is at 40, and reaching 40 adds a checkpoint
        // at 60, so one cell is always ready above the player.
        if (playerObject.transform.position.y >= levelBottomTrigger.transform.position.y + (cellGapDistance * cellIteration))
        {
            GenerateCell();
        }

        // Crossing the newest tile's y stacks another tile above it.
        if (playerObject.transform.position.y >= currentBackgroundTile.transform.position.y)
        {
            GenerateBackground();
        }

        // The clock waits for the starting countdown and stops for good once it has run out.
        if (endlessGameManagerScript.countdownPhase == false && runTimer == true)
        {
            TimerHandler();
        }
    }

    void TimerHandler()
    {
        timer -= Time.deltaTime;
        // The display truncates, so 4.7 seconds shows as 4.
        timerText.text = "Time: " + ((int)timer).ToString();

        if (timer <= 0)
        {
            // Clearing runTimer first means GameOver is called once, not on every following frame.
            runTimer = false;

            // With both flags true, the run ends and the player falls.
            endlessGameManagerScript.GameOver(true, true);
        }
    }

    /// <summary>
    /// Called by a checkpoint trigger for each item that reaches it.
    /// </summary>
    public void AddTime()
    {
        timer += 5f;
        Debug.Log("Added time");
    }


    void GenerateBackground()
    {
        oldBackgroundTile = currentBackgroundTile;
        // The new tile keeps the old one's x and z and sits 16.5 units higher.
        currentBackgroundTile = Instantiate(backgroundPrefab, new Vector3(oldBackgroundTile.transform.position.x, oldBackgroundTile.transform.position.y + 16.5f, oldBackgroundTile.transform.position.z), transform.rotation);
    }

    void GenerateCell()
    {
        // Collects everything the cell spawns so its checkpoint can destroy them together.
        List<GameObject> cellObjects = new List<GameObject>();
        cellIteration += 1;

        GameObject checkpointTriggerObject = Instantiate(checkpointTriggerPrefab, new Vector3(levelBottomTrigger.transform.position.x, levelBottomTrigger.transform.position.y + (cellGapDistance * cellIteration), levelBottomTrigger.transform.position.z), transform.rotation);
        endlessCheckpointTriggerScript = checkpointTriggerObject.GetComponent<EndlessCheckpointTriggerScript>();
        checkpointTriggerObject.transform.parent = GameObject.Find("LevelObjects").transform;

        // With the 20 unit gap, the quarter is 5 and the fragment is 2.5. For a checkpoint at y
        // 40, the cell runs from 20 to 40, obstacles sit at 35, 30 and 25, and items sit at 37.5,
        // 32.5, 27.5 and 22.5, so items and obstacles alternate 2.5 apart.
        float cellQuarter = cellGapDistance / 4;
        float cellFragment = cellGapDistance / 8;

        cellTop = checkpointTriggerObject.transform.position.y;
        cellBottom = cellTop - cellGapDistance;
        cellMiddle = cellTop - (cellGapDistance/2);

        cellQuarterTop = cellTop - cellQuarter;
        cellQuarterBottom = cellBottom + cellQuarter;

        itemTopmostPos = cellTop - cellFragment;
        itemTopPos = itemTopmostPos - cellQuarter;
        itemBottommostPos = cellBottom + cellFragment;
        itemBottomPos = itemBottommostPos + cellQuarter;

        GenerateObstacles(cellObjects);
        GenerateItems(cellObjects);

        // Assigned after all spawns, so the trigger holds the full list of seven objects.
        endlessCheckpointTriggerScript.cellObjects = cellObjects;
    }

    void GenerateObstacles(List<GameObject> cellObjects)
    {
        GameObject obstacleTop = InstantiateRandomObstacle(cellQuarterTop);
        cellObjects.Add(obstacleTop);

        GameObject obstacleMiddle = InstantiateRandomObstacle(cellMiddle);
        cellObjects.Add(obstacleMiddle);

        GameObject obstacleBottom = InstantiateRandomObstacle(cellQuarterBottom);
        cellObjects.Add(obstacleBottom);
    }

    GameObject InstantiateRandomObstacle(float obstaclePos)
    {
        // Left obstacles spawn at an x between -7.82 and -6.82, and right ones between 2.37 and
        // 3.37.
        float leftAlteration = -7.32f;
        leftAlteration = UnityEngine.Random.Range(leftAlteration - 0.5f, leftAlteration + 0.5f);
        float rightAlteration = 2.87f;
        rightAlteration = UnityEngine.Random.Range(rightAlteration - 0.5f, rightAlteration + 0.5f);


        float obstaclePosX = 0;

        string obstacleTag = "";
        // Integer Random.Range excludes its upper bound, so this yields 0 or 1 with equal odds.
        // The obstacle pick below yields 0 to 2.
        int randomSide = UnityEngine.Random.Range(0, 2);
        if (randomSide == 0)
        {
            obstaclePosX = leftAlteration; // left side
            obstacleTag = "Left Obstacle";
        }
        else
        {
            obstaclePosX = rightAlteration; // right side
            obstacleTag = "Right Obstacle";
        }

        
        int randomizer = UnityEngine.Random.Range(0, 3);
        switch (randomizer)
        {
            case 0:
                randomizedObstacle = obstacle1Prefab;
                break;
            case 1:
                randomizedObstacle = obstacle2Prefab;
                break;
            case 2:
                randomizedObstacle = obstacle3Prefab;
                break;
            default:
                Debug.Log("InstantiateRandomObstacle out of bounds");
                break;
        }

        GameObject spawnedObstacle = Instantiate(randomizedObstacle, new Vector3(obstaclePosX, obstaclePos, transform.position.z), transform.rotation);
        // EndlessObstaclesControllerScript searches for this side tag to set the obstacle's
        // velocity.
        spawnedObstacle.tag = obstacleTag;

        return spawnedObstacle;

    }

    void GenerateItems(List<GameObject> cellObjects)
    {
        GameObject itemTopmost = InstantiateRandomItem(itemTopmostPos);
        cellObjects.Add(itemTopmost);

        GameObject itemTop = InstantiateRandomItem(itemTopPos);
        cellObjects.Add(itemTop);

        GameObject itemBottom = InstantiateRandomItem(itemBottomPos);
        cellObjects.Add(itemBottom);

        GameObject itemBottommost = InstantiateRandomItem(itemBottommostPos);
        cellObjects.Add(itemBottommost);
    }

    GameObject InstantiateRandomItem(float itemPos)
    {
        float itemOffset = 2f;
        // Items spread up to 2 units either side of the player's starting x, so with the player at
        // 0 they land between -2 and 2.
        float itemPosXMin = playerDefaultXPos - itemOffset;
        float itemPosXMax = playerDefaultXPos + itemOffset;
        
        int randomizer = UnityEngine.Random.Range(0, 5);
        switch (randomizer)
        {
            case 0:
                randomizedItem = item1Prefab;
                break;
            case 1:
                randomizedItem = item2Prefab;
                break;
            case 2:
                randomizedItem = item3Prefab;
                break;
            case 3:
                randomizedItem = item4Prefab;
                break;
            case 4:
                randomizedItem = item5Prefab;
                break;
            default:
                Debug.Log("InstantiateRandomItem randomizer out of bounds");
                break;
        }

        // Items and obstacles get no parent, unlike the checkpoint, which goes under LevelObjects.
        GameObject spawnedItem = Instantiate(randomizedItem, new Vector3(UnityEngine.Random.Range(itemPosXMin, itemPosXMax), itemPos, transform.position.z), transform.rotation);
        return spawnedItem;

    }
}
