using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Engine state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program afresh on the main menu, with nothing saved, and feeds it the user's commands.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        GlobalScript.SaveSettings(true, true);
        Host.Start();
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines) Host.Execute(line);
    }

    /// <summary>From the main menu through a SceneTransition button, then past the countdown when asked.</summary>
    protected static void Enter(string transition, bool pastCountdown = true)
    {
        Run("click SceneTransition." + transition, "wait 1.5");
        if (pastCountdown) Run("wait 4");
    }

    protected static GameObject Obj(string name) => Engine.FindAny(name);
    protected static T Get<T>(string name) => Obj(name).GetComponent<T>();
    protected static string TextOf(string name) => Get<Text>(name).text;
    protected static bool Active(string name) => Obj(name).activeSelf;
    protected static Vector3 Pos(string name) => Obj(name).transform.position;
    protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    protected static GameManagerScript Game => Get<GameManagerScript>("GameManager");
    protected static PlayerControllerScript Player => Get<PlayerControllerScript>("Player");

    protected static void Near(float expected, float actual, float tolerance = 0.01f) =>
        Assert.True(Math.Abs(expected - actual) <= tolerance, $"expected {expected}, got {actual}");
}
