/*
 * Animates the main menu backdrop each frame and offers a key that wipes saved data. Start finds
 * the moon and five rock images by name and records each rock's starting local y. Update then
 * spins the moon and bobs each rock between bounds set around that start, with its own up and down
 * speeds. Each rock keeps three pieces of state: a running y, its fixed original y and a direction
 * flag.
 */
using UnityEngine;

public class MainMenuGUIScript : MonoBehaviour
{
    /// <summary>
    /// Found by GameObject name in Start, so the scene needs MoonImage and rock1 to rock5; if one
    /// is absent, Find returns null and the GetComponent call throws.
    /// </summary>
    private RectTransform moonImageTransform;
    private RectTransform rock1Transform;
    private RectTransform rock2Transform;
    private RectTransform rock3Transform;
    private RectTransform rock4Transform;
    private RectTransform rock5Transform;

    /// <summary>
    /// Accumulated z angle in degrees, kept here and lowered each frame, so the spin never reads
    /// its angle back from the transform.
    /// </summary>
    private float moonRotationZ;
    /// <summary>
    /// Running y values written to each rock's localPosition every frame; they start at the rock's
    /// placed position.
    /// </summary>
    private float rock1PosY;
    private float rock2PosY;
    private float rock3PosY;
    private float rock4PosY;
    private float rock5PosY;

    /// <summary>
    /// Fixed starting y values; each rock's bounds are offsets from these, so the range never
    /// shifts as the running y changes.
    /// </summary>
    private float rock1PosYOrig;
    private float rock2PosYOrig;
    private float rock3PosYOrig;
    private float rock4PosYOrig;
    private float rock5PosYOrig;

    /// <summary>
    /// Direction flags, true while a rock is rising.
    /// </summary>
    private bool rock1MoveUp;
    private bool rock2MoveUp;
    private bool rock3MoveUp;
    private bool rock4MoveUp;
    private bool rock5MoveUp;

    // Start is called before the first frame update
    void Start()
    {
        //MOON
        moonImageTransform = GameObject.Find("MoonImage").GetComponent<RectTransform>();
        // Starting angle for the spin; SpinMoon lowers it from here.
        moonRotationZ = -91.71f;

        //ROCKS
        rock1Transform = GameObject.Find("rock1").GetComponent<RectTransform>();
        rock2Transform = GameObject.Find("rock2").GetComponent<RectTransform>();
        rock3Transform = GameObject.Find("rock3").GetComponent<RectTransform>();
        rock4Transform = GameObject.Find("rock4").GetComponent<RectTransform>();
        rock5Transform = GameObject.Find("rock5").GetComponent<RectTransform>();

        rock1PosY = rock1Transform.localPosition.y;
        rock2PosY = rock2Transform.localPosition.y;
        rock3PosY = rock3Transform.localPosition.y;
        rock4PosY = rock4Transform.localPosition.y;
        rock5PosY = rock5Transform.localPosition.y;

        // Taken once here; the running values change every frame, but these stay fixed as the
        // reference for the bounds.
        rock1PosYOrig = rock1PosY;
        rock2PosYOrig = rock2PosY;
        rock3PosYOrig = rock3PosY;
        rock4PosYOrig = rock4PosY;
        rock5PosYOrig = rock5PosY;

        // Rocks 1 and 4 start rising and the other three start falling.
        rock1MoveUp = true;
        rock2MoveUp = false;
        rock3MoveUp = false;
        rock4MoveUp = true;
        rock5MoveUp = false;

    }

    // Update is called once per frame
    void Update()
    {
        // Both animations scale each step by Time.deltaTime, so their speed does not depend on
        // frame rate.
        SpinMoon();
        BobRocks();
        if (Input.GetKeyDown(KeyCode.L)) //press L to clear saved preferences 
        {
            // Deletes every PlayerPrefs key, including the levelAt progress that the level top
            // trigger stores.
            PlayerPrefs.DeleteAll();
        }
    }

    private void SpinMoon()
    {
        // Turns at 10 degrees per second, clockwise on screen because z decreases; at 60 fps that
        // is about 0.167 degrees per frame.
        moonRotationZ -= 10f * Time.deltaTime;
        moonImageTransform.rotation = Quaternion.Euler(moonImageTransform.rotation.x, moonImageTransform.rotation.y, moonRotationZ);
    }

    /// <summary>
    /// Each rock follows the same steps: move the running y by speed times deltaTime, flip
    /// direction once the transform's y passes a bound, then write the running y back. The bound
    /// test reads the y written on the previous frame, so the turn comes a frame late and a rock
    /// can pass its bound by up to two frames' movement.
    /// </summary>
    private void BobRocks()
    {
        //Basic ROCK MOVEMENT
        if (rock1MoveUp)
        {
            rock1PosY += 20f * Time.deltaTime;
            // Rock 1 rises at 20 units/s to 30 above its origin and falls at 40 units/s to 50
            // below: an 80-unit span taking 4 s up and 2 s down.
            if (rock1Transform.localPosition.y >= rock1PosYOrig + 30)
            {
                rock1MoveUp = false;
            }
        }
        else
        {
            //MOVE DOWN
            rock1PosY -= 40f * Time.deltaTime;
            if (rock1Transform.localPosition.y <= rock1PosYOrig - 50)
            {
                rock1MoveUp = true;
            }
        }
        // Only y is replaced; x and z are read back from the transform, so those axes keep their
        // layout values.
        rock1Transform.localPosition = new Vector3(rock1Transform.localPosition.x, rock1PosY,
                                                        rock1Transform.localPosition.z);

        if (rock2MoveUp)
        {
            rock2PosY += 25f * Time.deltaTime;
            // Rock 2 moves at 25 units/s both ways between 50 above and 20 below its origin, a
            // 70-unit span taking 2.8 s each way.
            if (rock2Transform.localPosition.y >= rock2PosYOrig + 50)
            {
                rock2MoveUp = false;
            }
        }
        else
        {
            //MOVE DOWN
            rock2PosY -= 25f * Time.deltaTime;
            if (rock2Transform.localPosition.y <= rock2PosYOrig - 20)
            {
                rock2MoveUp = true;
            }
        }
        rock2Transform.localPosition = new Vector3(rock2Transform.localPosition.x, rock2PosY,
                                                        rock2Transform.localPosition.z);

        if (rock3MoveUp)
        {
            rock3PosY += 25f * Time.deltaTime;
            // Rock 3 spans the same 70 units as rock 2 but falls faster: 2.8 s up at 25 units/s,
            // about 2.33 s down at 30 units/s.
            if (rock3Transform.localPosition.y >= rock3PosYOrig + 50)
            {
                rock3MoveUp = false;
            }
        }
        else
        {
            //MOVE DOWN
            rock3PosY -= 30f * Time.deltaTime;
            if (rock3Transform.localPosition.y <= rock3PosYOrig - 20)
            {
                rock3MoveUp = true;
            }
        }
        rock3Transform.localPosition = new Vector3(rock3Transform.localPosition.x, rock3PosY,
                                                        rock3Transform.localPosition.z);

        if (rock4MoveUp)
        {
            rock4PosY += 30f * Time.deltaTime;
            // Rock 4 ranges from 30 above to 70 below its origin: 100 units, about 3.33 s up at 30
            // units/s and 5 s down at 20 units/s.
            if (rock4Transform.localPosition.y >= rock4PosYOrig + 30)
            {
                rock4MoveUp = false;
            }
        }
        else
        {
            //MOVE DOWN
            rock4PosY -= 20f * Time.deltaTime;
            if (rock4Transform.localPosition.y <= rock4PosYOrig - 70)
            {
                rock4MoveUp = true;
            }
        }
        rock4Transform.localPosition = new Vector3(rock4Transform.localPosition.x, rock4PosY,
                                                        rock4Transform.localPosition.z);

        if (rock5MoveUp)
        {
            rock5PosY += 40f * Time.deltaTime;
            // Rock 5 ranges from 50 above to 40 below its origin: 90 units, 2.25 s up at 40
            // units/s and 1.8 s down at 50 units/s.
            if (rock5Transform.localPosition.y >= rock5PosYOrig + 50)
            {
                rock5MoveUp = false;
            }
        }
        else
        {
            //MOVE DOWN
            rock5PosY -= 50f * Time.deltaTime;
            if (rock5Transform.localPosition.y <= rock5PosYOrig - 40)
            {
                rock5MoveUp = true;
            }
        }
        rock5Transform.localPosition = new Vector3(rock5Transform.localPosition.x, rock5PosY,
                                                        rock5Transform.localPosition.z);

    }

}
