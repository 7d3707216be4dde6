/*
 * Drives endless mode from the main menu with typed commands and checks its generated layout,
 * timer, checkpoints and end states. The first test seeds the random generator so the first cell
 * repeats, then follows one run from the layout through banking an item, climbing into the next
 * cell and running out of time. The second test checks pausing, falling off the bottom and
 * reloading with R.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EndlessTests : GameTest
{
    static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

    [Fact]
    public void CellsTimerCheckpointsAndTimeOut()
    {
        Random.InitState(2);
        Enter("EndlessSelect", false);
        Run("wait 0.02");
        Assert.Equal("Endless", Scene);
        Assert.Equal(30, Pos("EndlessCheckpoint(Clone)").y);
        GameObject[] obstacles = Tagged("Left Obstacle").Concat(Tagged("Right Obstacle")).ToArray();
        // Obstacles sit 5 apart at 15, 20 and 25, below the checkpoint at 30, and items sit at the
        // midpoints from 12.5 to 27.5.
        Assert.Equal(new[] { 15f, 20f, 25f }, obstacles.Select(o => o.transform.position.y).OrderBy(y => y));
        GameObject[] items = Tagged("Item");
        Assert.Equal(new[] { 12.5f, 17.5f, 22.5f, 27.5f }, items.Select(o => o.transform.position.y).OrderBy(y => y));
        // Within 2 of the player's x (-2.2), not of 0.
        Assert.All(items, item => Assert.InRange(item.transform.position.x, -4.2f, -0.2f));
        Assert.Contains(items, item => item.transform.position.x < -2);

        float start = obstacles[0].transform.position.x;
        Run("wait 1");
        foreach (GameObject o in obstacles)
            Assert.Equal(o.tag == "Left Obstacle" ? 4 : -4, o.GetComponent<Rigidbody2D>().velocity.x);
        Run("wait 4.1");
        Assert.Equal("Time: 28", TextOf("TimerText"));
        // After another 4.1 seconds the first obstacle is back within 0.5 of where it started.
        Assert.Equal(start, obstacles[0].transform.position.x, 0.5f);

        // An item touching a barrier turns slippery in endless mode too.
        string itemName = items[0].name;
        Run($"touch {itemName} LeftBarrier", "wait 0.1");
        Assert.Same(Get<EndlessGameManagerScript>("GameManager").slipperyPhysMat, GameObject.Find(itemName).GetComponent<Rigidbody2D>().sharedMaterial);

        Run($"touch {itemName} EndlessCheckpoint(Clone)", "wait 0.1");
        Assert.False(items[0].activeSelf);
        // Banking the item raises the shown time from 28 to 33, though only 0.2 seconds have
        // passed.
        Assert.Equal("Time: 33", TextOf("TimerText"));
        Run("touch Player EndlessCheckpoint(Clone)", "wait 0.1");
        Assert.Equal("1", TextOf("ScoreText"));
        Assert.Equal(1, Obj("ParachutesGroup").transform.childCount);
        Assert.Null(Obj("EndlessCheckpoint(Clone)"));
        // Unity's == counts destroyed objects as null, which Assert.Null would not see, so this is
        // how the checkpoint's removal of the cell's obstacles and items is checked.
        Assert.All(obstacles.Concat(items), o => Assert.True(o == null));
        Run("wait 5");
        Assert.Equal(0, Obj("ParachutesGroup").transform.childCount);

        // Climbing to the next cell's height makes the cell after it; background tiles stack 16.5 apart.
        Run("axis Vertical 1", "wait 7");
        Assert.True(Pos("Player").y >= 30);
        Assert.Equal(50, Pos("EndlessCheckpoint(Clone)").y);
        Assert.Equal(new[] { 21.5f, 38f }, Engine.Objects.Where(o => o.name == "Background(Clone)").Select(o => o.transform.position.y));

        Run("axis Vertical 0", "wait 21");
        // The clock showed 33 when the item was banked; 33.1 seconds later the panel is still
        // hidden, and one second after that it shows.
        Assert.False(Active("GameOverPanel"));
        Run("wait 1");
        Assert.True(Active("GameOverPanel"));
        Assert.Equal(-5, Get<Rigidbody2D>("Player").velocity.y);
    }

    [Fact]
    public void BottomTriggerEndsTheRunSpacePausesRReloads()
    {
        Enter("EndlessSelect");
        Run("press Space");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("PausePanel"));
        Run("press Space");
        Assert.Equal(1, Time.timeScale);

        Run("touch Player LevelBottomTrigger", "wait 0.1");
        Assert.True(Active("GameOverPanel"));
        Assert.Equal(0, Player.lives);
        Run("click TransitionToTryAgain.TranstoTryPanel");
        Assert.True(Active("TryPanel"));

        // R reloads the scene, which starts again from the countdown with the try panel hidden.
        Run("press R", "wait 0.02");
        Assert.Equal("Endless", Scene);
        Assert.False(Active("TryPanel"));
        Assert.Equal("3", TextOf("CountdownText"));
    }
}
