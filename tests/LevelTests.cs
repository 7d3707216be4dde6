/*
 * Plays the Moon and Mars levels through typed commands and checks what is shown and what the game
 * state holds after each step. The tests cover the countdown, thrust, item stacking under a weight
 * limit, banking at checkpoints, obstacles and lives, camera tracking, game over with crown
 * grading, and the scene and pause buttons. A name ending in /Bottom is an item's child whose
 * contact stacks the item on what it touches. Touch and leave start and end a contact, and a wait
 * lets the game react to it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void CountdownHoldsThePlayerThenReleasesIt()
    {
        // Stops after the scene switch so each number can be timed: 3 shows 2.0 seconds after the
        // click, and then 2, 1 and 0 follow a second apart.
        Enter("PlayGame", false);
        Run("axis Vertical 1");
        foreach (string shown in new[] { "3", "2", "1", "0" })
        {
            Run(shown == "3" ? "wait 0.5" : "wait 1");
            Assert.Equal(shown, TextOf("CountdownText"));
            // Up thrust is held the whole time, yet the player stays at its start until the panel
            // goes.
            Assert.Equal(new Vector3(-2.2f, 0, 0), Pos("Player"));
        }
        Run("wait 1");
        Assert.False(Active("CountdownPanel"));
        Assert.True(Pos("Player").y > 1);
    }

    [Fact]
    public void ArrowKeysThrustWithinTheLimitAndMoreWithEachItem()
    {
        Enter("PlayGame");
        Run("axis Vertical 1", "wait 2");
        Rigidbody2D body = Get<Rigidbody2D>("Player");
        // Two seconds of full thrust leave the upward speed between 5 and 5.3, within the limit
        // the test name refers to.
        Assert.InRange(body.velocity.y, 5f, 5.3f);
        Assert.True(Get<ParticleSystem>("PlayerParticles").isPlaying);
        Assert.True(Get<AudioSource>("ThrusterSound").isPlaying);
        Assert.True(Get<Animator>("Player").GetBool("floatM"));
        Assert.True(Get<Animator>("UpArrowKey").GetBool("UpArrow"));

        Run("axis Vertical 0", "axis Horizontal 1", "wait 1");
        Assert.True(body.velocity.x > 0.9f);
        Assert.True(Get<Animator>("RightArrowKey").GetBool("RightArrow"));
        Assert.True(Get<Animator>("Player").GetBool("FallR"));
        Assert.False(Get<Animator>("UpArrowKey").GetBool("UpArrow"));

        Run("axis Horizontal -1", "wait 0.1");
        Assert.True(Get<Animator>("LeftArrowKey").GetBool("LeftArrow"));
        Run("axis Horizontal 0", "axis Vertical -1", "wait 0.1");
        Assert.True(Get<Animator>("DownArrowKey").GetBool("DownArrow"));
        Assert.False(Get<ParticleSystem>("PlayerParticles").isPlaying);
        Assert.False(Get<AudioSource>("ThrusterSound").isPlaying);

        // With one item stacked, thrustUpSpeed reads 20 once thrust is applied.
        Run("axis Vertical 0", "touch WaterBottle/Bottom Player", "wait 0.1", "axis Vertical 1", "wait 0.1");
        Assert.Equal(20, Player.thrustUpSpeed);
    }

    [Fact]
    public void ItemsStackWithTheirWeightsAndHeavyOnesAreBlocked()
    {
        Enter("PlayGame");
        Assert.Equal(4, Get<ItemWeightandValueScript>("Gear").weight);
        Assert.Equal(10, Get<ItemWeightandValueScript>("Gear").value);
        Run("touch WaterBottle/Bottom Player", "wait 0.1");
        Assert.Equal("ItemInStack", Obj("WaterBottle").tag);
        // WaterBottle adds weight 3 and value 8 to the empty stack.
        Assert.Equal((1, 3, 8), (Game.stackCount, Game.totalWeight, Game.totalValue));
        Assert.Equal("3", TextOf("WeightText"));
        Assert.Equal("8", TextOf("ValueText"));

        // On a stacked item it stacks too: 7 stacked leaves room for 5, so the Hammer (7) is blocked.
        Run("touch Gear/Bottom WaterBottle", "wait 0.1");
        // Gear adds weight 4 and value 10: 3 + 4 = 7 and 8 + 10 = 18.
        Assert.Equal((2, 7, 18), (Game.stackCount, Game.totalWeight, Game.totalValue));
        Assert.False(Get<BoxCollider2D>("Hammer").enabled);
        Assert.Equal(Game.transparentColor, Get<SpriteRenderer>("Hammer").color);
        Assert.False(Active("Hammer/Bottom"));
        // Only the Hammer is blocked; Chips keeps its collider.
        Assert.True(Get<BoxCollider2D>("Chips").enabled);

        Run("leave Gear/Bottom WaterBottle", "wait 0.1");
        Assert.Equal("Item", Obj("Gear").tag);
        // Blocking is undone as soon as there is room again: 3 stacked leaves 9 of the 12, which
        // is enough for the Hammer's 7.
        Assert.Equal((1, 3, 8), (Game.stackCount, Game.totalWeight, Game.totalValue));
        Assert.True(Get<BoxCollider2D>("Hammer").enabled);
        Assert.Equal(Color.white, Get<SpriteRenderer>("Hammer").color);
        Assert.True(Active("Hammer/Bottom"));
        Assert.Equal(RigidbodyConstraints2D.FreezeRotation, Get<Rigidbody2D>("Hammer").constraints);

        Run("touch Wrench/Bottom Player", "wait 0.1");
        Assert.Equal(11, Game.totalWeight);
        // Wrench takes the weight from 3 to 11, one short of the maximum of 12, which shows the
        // warning; reaching 12 replaces it with the reached text.
        Assert.True(Active("MaxWeightWarningText"));
        Run("touch Underwear/Bottom Wrench", "wait 0.1");
        Assert.Equal(12, Game.totalWeight);
        Assert.True(Active("MaxWeightReached"));
        Assert.False(Active("MaxWeightWarningText"));
        // The Wrench leaves and the Underwear with it: at 3 neither text stays.
        Run("leave Wrench/Bottom Player", "wait 0.1");
        Assert.Equal(3, Game.totalWeight);
        Assert.False(Active("MaxWeightReached"));
        Assert.False(Active("MaxWeightWarningText"));

        Run("touch Gear LeftBarrier", "wait 0.1");
        // Touching a barrier switches an item to the slippery material, and leaving it restores
        // the sticky one.
        Assert.Same(Game.slipperyPhysMat, Get<Rigidbody2D>("Gear").sharedMaterial);
        Run("leave Gear LeftBarrier", "wait 0.02");
        Assert.Same(Game.stickyPhysMat, Get<Rigidbody2D>("Gear").sharedMaterial);
    }

    [Fact]
    public void MarsItemsTakeTheMarsWeights()
    {
        Enter("MarsPlanetSelect", false);
        Run("wait 0.02");
        // Entered without waiting out the countdown, so the Mars weights are shown to be set 0.02
        // seconds after the scene loads.
        Assert.Equal(7, Get<ItemWeightandValueScript>("Gas2").weight);
        Assert.Equal(6, Get<ItemWeightandValueScript>("Gas2").value);
        Assert.Equal(8, Get<ItemWeightandValueScript>("Wrench2").weight);
    }

    /// <summary>Banks WaterBottle and WaterBottle2: score 2, value 16, final score 32.</summary>
    static void BankTwoBottles()
    {
        // The bottles touch the checkpoint before the player does, and the player's touch then
        // banks them.
        Run("touch WaterBottle/Bottom Player", "touch WaterBottle2/Bottom WaterBottle", "wait 0.1",
            "touch WaterBottle CheckpointTrigger", "touch WaterBottle2 CheckpointTrigger", "wait 0.1",
            "touch Player CheckpointTrigger", "wait 0.1");
    }

    [Fact]
    public void CheckpointBanksTheItemsAndEachParachuteGoesAfterFiveSeconds()
    {
        Enter("PlayGame");
        BankTwoBottles();
        Assert.False(Active("WaterBottle"));
        Assert.Equal("Dump", Obj("WaterBottle2").tag);
        Assert.Equal((2, 32), (Game.playerScore, Game.finalScore));
        Assert.Equal("2", TextOf("ScoreText"));
        Assert.Equal("32", TextOf("ShowScoreText"));
        Assert.Equal((0, 0), (Game.stackCount, Game.totalWeight));
        Assert.False(Active("Checkpoint1"));
        Assert.Equal(2, Obj("ParachutesGroup").transform.childCount);
        Run("wait 5");
        Assert.Equal(0, Obj("ParachutesGroup").transform.childCount);
    }

    [Fact]
    public void ObstaclesMoveAndGoBackAndHitsCostLives()
    {
        Enter("PlayGame", false);
        Run("wait 1");
        // One second in, Obstacle1 is near -7.92 and Obstacle2 near 3.92, each within 0.1; 4.1
        // seconds later Obstacle1 is back within 0.5 of -4.
        Near(-4 - 3.92f, Pos("Obstacle1").x, 0.1f);
        Near(3.92f, Pos("Obstacle2").x, 0.1f);
        Run("wait 4.1");
        Near(-4, Pos("Obstacle1").x, 0.5f);

        Run("touch Obstacle1 LeftBarrier", "wait 0.02");
        // After they touch, Obstacle1 and the left barrier ignore collisions with each other.
        Assert.True(Physics2D.GetIgnoreCollision(Get<Collider2D>("Obstacle1"), Get<Collider2D>("LeftBarrier")));
        Run("axis Vertical 1", "wait 1");
        Assert.Equal(Pos("Player").y, Pos("BarriersGroup").y);

        Run("touch Obstacle1 Player", "wait 0.1");
        Assert.Equal(2, Player.lives);
        Assert.Equal("EmptyHeart", Get<Image>("Life3").sprite.name);
        Assert.Equal("FullHeart", Get<Image>("Life2").sprite.name);
        Assert.True(Get<AudioSource>("BonkSound").isPlaying);
        Assert.Equal(Player.transparentColor, Get<SpriteRenderer>("Player").color);
        Run("leave Obstacle1 Player", "touch Obstacle2 Player", "wait 0.1");
        Assert.Equal(2, Player.lives);
        // The contact is ended and started again so that a new hit registers; after 3 more seconds
        // a hit costs a life again, taking lives from 2 to 1.
        Run("wait 3", "leave Obstacle2 Player", "touch Obstacle2 Player", "wait 0.1");
        Assert.Equal(1, Player.lives);
        Assert.False(Active("GameOverPanel"));
        Run("wait 3", "leave Obstacle2 Player", "touch Obstacle2 Player", "wait 0.1");
        Assert.Equal(0, Player.lives);
        // The panel appears only when the last life goes.
        Assert.True(Active("GameOverPanel"));
    }

    [Fact]
    public void CameraFollowsOnlyAboveItsTrigger()
    {
        Enter("PlayGame");
        // Touching CameraTrigger turns tracking on, and the camera then follows the player's
        // height.
        Run("touch Player CameraTrigger", "axis Vertical 1", "wait 1");
        Assert.True(Pos("Player").y > 2);
        Assert.Equal(Pos("Player").y, Pos("Main Camera").y);
        Run("axis Vertical -1", "wait 5");
        Assert.True(Pos("Player").y < -1);
        Assert.False(Get<CameraControllerScript>("CameraController").cameraTrackPlayer);
        // Falling below it turns tracking off and leaves the camera more than 1 above the player.
        Assert.True(Pos("Main Camera").y > Pos("Player").y + 1);
    }

    [Fact]
    public void FallingIntoTheBottomIsGameOverGradedOnTheShownScore()
    {
        Enter("PlayGame");
        BankTwoBottles();
        // After banking, the stack is empty, so Gear (4) and then Hammer (7) fit within 12, unlike
        // the blocked Hammer in the stacking test; together they take the value from 16 to 31.
        Run("touch Gear/Bottom Player", "touch Hammer/Bottom Gear", "wait 0.1", "touch Player LevelBottomTrigger", "wait 0.1");
        Assert.True(Active("GameOverPanel"));
        Assert.True(Get<AudioSource>("GameoverSound").isPlaying);
        Assert.Equal(0, Player.lives);
        Assert.All(Player.Life, heart => Assert.Equal("EmptyHeart", heart.sprite.name));
        Assert.True(Get<Rigidbody2D>("Player").velocity.y < 0);
        Assert.False(Get<CameraControllerScript>("CameraController").cameraTrackPlayer);
        Assert.True(Get<Animator>("GameOverDrop").GetBool("GameOverDrop"));

        // Value 31 times score 2: 62 is shown, and the crowns are graded on it (thresholds 20, 60, 120).
        Assert.Equal("62", TextOf("ShowScoreText"));
        Assert.Equal(Color.white, Get<Image>("Crown2").color);
        Assert.Equal(Color.grey, Get<Image>("Crown3").color);

        Run("click TransitionToTryAgain.TranstoTryPanel");
        Assert.True(Active("TryPanel"));
        Assert.False(Active("GameOverPanel"));
    }

    [Fact]
    public void TopTriggerPassesTheLevelAndRaisesLevelAt()
    {
        Enter("PlayGame");
        Run("touch Player LevelTopTrigger", "wait 0.1");
        Assert.True(Active("VictoryPanel"));
        Assert.True(Active("NextLevelButton"));
        // Nothing is banked, so the score is 0, below the first threshold of 20, and Crown1 stays
        // grey.
        Assert.Equal(Color.grey, Get<Image>("Crown1").color);
        Assert.Equal(3, PlayerPrefs.GetInt("levelAt"));
        // Host.Start restarts the program but keeps PlayerPrefs, so the saved levelAt of 3 shows
        // Mars as unlocked on the choose screen.
        Host.Start();
        Run("click ChooseScreenScript.ShowChooseScreen");
        Assert.True(Active("MarsUnlockedText"));

        PlayerPrefs.SetInt("levelAt", 5);
        Host.Start();
        Enter("PlayGame");
        Run("touch Player LevelTopTrigger", "wait 0.1");
        // A higher saved levelAt is kept: passing the Moon again leaves it at 5, not 3.
        Assert.Equal(5, PlayerPrefs.GetInt("levelAt"));
    }

    [Fact]
    public void SpacePausesAndResumesRReloadsLClears()
    {
        Enter("PlayGame");
        Run("press Space");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("PausePanel"));
        Assert.False(Active("PauseButton"));
        Vector3 obstacle = Pos("Obstacle1");
        Run("wait 1");
        // With timeScale at 0, a second of waiting leaves Obstacle1 where it was.
        Assert.Equal(obstacle, Pos("Obstacle1"));
        Run("press Space");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("PausePanel"));

        Run("axis Vertical 1", "wait 0.5", "press R", "wait 0.02");
        Assert.Equal("Moon", Scene);
        // R reloads the Moon: the player is back at its start and the countdown shows 3 again.
        Assert.Equal(new Vector3(-2.2f, 0, 0), Pos("Player"));
        Assert.Equal("3", TextOf("CountdownText"));

        PlayerPrefs.SetInt("levelAt", 3);
        Run("press L");
        Assert.Equal(0, PlayerPrefs.GetInt("levelAt"));
    }

    [Fact]
    public void LevelButtonsGoToTheNextLevelTheMenuOrTheSameLevel()
    {
        Enter("PlayGame");
        Run("touch Player LevelTopTrigger", "wait 0.1", "click SceneTransition.ChooseLevelTransition", "wait 1.6");
        // After passing the Moon, the level transition loads Mars.
        Assert.Equal("Mars", Scene);

        Run("wait 4", "touch Player LevelBottomTrigger", "wait 0.1", "click TransitionToTryAgain.TranstoTryPanel");
        // timeScale is forced to 0 first so the check below shows that reloading sets it back to
        // 1.
        Time.timeScale = 0;
        Run("click RestartTransition.ReloadScene");
        Assert.Equal("Mars", Scene);
        Assert.False(Active("TryPanel"));
        Assert.Equal(1, Time.timeScale);

        Run("wait 4", "touch Player LevelTopTrigger", "wait 0.1", "click SceneTransition.ChooseScreenReturn", "wait 1.5");
        Assert.Equal("Moon", Scene);

        GameObject music = Obj("Music");
        Run("wait 4", "touch Player LevelBottomTrigger", "wait 0.1", "click TransitionToTryAgain.TranstoTryPanel", "click ExitTransition.ExitButton");
        Assert.Equal("MainMenu", Scene);
        // The old Music object has been destroyed, which Unity's == shows as null, and a Music
        // object is still found in the main menu.
        Assert.True(music == null);
        Assert.NotNull(Obj("Music"));
    }
}
