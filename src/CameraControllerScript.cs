using UnityEngine;

/// <summary>
/// Moves the camera to the player's height each frame while tracking is on.
/// </summary>
public class CameraControllerScript : MonoBehaviour
{
    GameObject playerObject;
    GameObject cameraObject;
    /// <summary>
    /// Set false when the player dies so the camera stays while the player falls.
    /// </summary>
    public bool cameraTrackPlayer;
    // Start is called before the first frame update
    void Start()
    {
        playerObject = GameObject.FindGameObjectWithTag("Player");
        cameraObject = GameObject.Find("Main Camera");
    }

    // Update is called once per frame
    void Update()
    {
        CameraTracker();

    }

    void CameraTracker()
    {
        if (cameraTrackPlayer)
        {
            cameraObject.transform.position = new Vector3(cameraObject.transform.position.x, playerObject.transform.position.y, cameraObject.transform.position.z);
        }
    }
}
