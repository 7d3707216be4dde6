/*
 * Keeps the first instance alive across scene loads and destroys any later copy in Awake, so only
 * one survives reloads.
 */
using UnityEngine;

public class GameMusicControllerScript : MonoBehaviour
{
    public static GameMusicControllerScript Instance { get; private set; }
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

}
