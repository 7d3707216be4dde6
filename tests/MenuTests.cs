/*
 * Drives the main menu through a scripted test host. Each test issues clicks, key presses and time
 * steps as string commands, then checks rotations, positions, active panels, audio state, stored
 * preferences or the loaded scene. Several tests call Host.Start again to show that settings and
 * level progress stored earlier carry into a fresh menu load.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MoonSpinsRocksBobAndLClearsPreferences()
    {
        // The level is raised first so that reading 0 after L shows a reset rather than the
        // default.
        PlayerPrefs.SetInt("levelAt", 3);
        Run("wait 1");
        Quaternion moon = Obj("MoonImage").transform.rotation;
        // For a rotation about z alone the quaternion is (0, 0, sin(θ/2), cos(θ/2)), so 2·atan2(z,
        // w) recovers θ, here converted to degrees.
        Near(-101.71f, (float)(2 * Math.Atan2(moon.z, moon.w) * 180 / Math.PI), 0.05f);
        Near(-130, Obj("rock1").transform.localPosition.y, 0.5f);
        Near(-116, Obj("rock2").transform.localPosition.y, 0.5f); // down 25 a second to its bound at -120, then up

        Run("press L");
        Assert.Equal(0, PlayerPrefs.GetInt("levelAt"));
    }

    [Fact]
    public void MenuScreensSwitchTheirPanels()
    {
        // Each click names a script and method, and the walk goes out and back so each return path
        // is checked against the panel it restores.
        Run("click ChooseScreenScript.ShowChooseScreen");
        Assert.False(Active("MainMenuScreen"));
        Assert.True(Active("ChooseScreen"));
        Run("click ChooseLevelScript.showChooseLevel");
        Assert.True(Active("ChooseLevel"));
        Assert.False(Active("ChooseScreen"));
        Assert.False(Active("Background"));
        Run("click ChooseLevelScript.ReturnChooseScreen");
        Assert.True(Active("Background"));
        Assert.True(Active("ChooseScreen"));
        Run("click ChooseScreenScript.ReturnMenuScreen");
        Assert.True(Active("MainMenuScreen"));
        Assert.False(Active("ChooseScreen"));

        // Two commands in one Run open the instructions and move straight to the second panel.
        Run("click InstructionsTransitionScript.ShowInstructionsScreen", "click InstructionsTransitionScript.NextInstructionScreen");
        Assert.False(Active("InstructionsScreen"));
        Assert.True(Active("InstructionsPanel2"));
        Run("click InstructionsTransitionScript.BackIntructionScreen");
        Assert.True(Active("InstructionsScreen"));
        Assert.False(Active("InstructionsPanel2"));
        Run("click InstructionsTransitionScript.ExitInstructionsScreen");
        Assert.False(Active("InstructionsScreen"));
        Assert.True(Active("MainMenuScreen"));

        Run("click SettingsTransitionScript.ShowSettingsScreen");
        Assert.True(Active("SettingsScreen"));
        Assert.False(Active("MainMenuScreen"));
        Run("click SettingsTransitionScript.ExitSettingsScreen");
        Assert.False(Active("SettingsScreen"));
        Assert.True(Active("MainMenuScreen"));
    }

    [Fact]
    public void SettingsMuteMusicGreyTheOtherChoiceAndSilenceSounds()
    {
        // Choosing Off turns its own label white and greys the On label, and sounds follow the
        // same pattern.
        Run("click SettingsTransitionScript.ShowSettingsScreen", "click SettingsScript.TurnMusicOff");
        Assert.True(Get<AudioSource>("Music").mute);
        Assert.Equal(Color.white, Get<Text>("OffMusicText").color);
        Assert.Equal(Color.grey, Get<Text>("OnMusicText").color);
        Run("click SettingsScript.TurnSoundsOff");
        Assert.False(GlobalScript.keepSoundsOn);
        Assert.Equal(Color.white, Get<Text>("OffSoundsText").color);
        Assert.Equal(Color.grey, Get<Text>("OnSoundsText").color);

        // A scene started with music off starts muted: the menu, and a level with its own "Music".
        Host.Start();
        Run("wait 0.02");
        Assert.True(Get<AudioSource>("Music").mute);
        Enter("Mars");
        Assert.True(Get<AudioSource>("Music").mute);
        // Pushing the vertical axis for 0.2 seconds would drive the thruster, yet with sounds off
        // its source stays silent.
        Run("axis Vertical 1", "wait 0.2");
        Assert.False(Get<AudioSource>("ThrusterSound").isPlaying);

        Host.Start();
        Run("click SettingsTransitionScript.ShowSettingsScreen", "click SettingsScript.TurnMusicOn", "click SettingsScript.TurnSoundsOn");
        Assert.False(Get<AudioSource>("Music").mute);
        // Turning music back on must also leave it playing, not only unmuted.
        Assert.True(Get<AudioSource>("Music").isPlaying);
        Assert.True(GlobalScript.keepSoundsOn);
        Assert.Equal(Color.white, Get<Text>("OnMusicText").color);
        Assert.Equal(Color.grey, Get<Text>("OffSoundsText").color);
    }

    [Fact]
    public void MusicLivesOnAndLaterCopiesGo()
    {
        GameObject menuMusic = Obj("Music");
        Enter("PlayGame", false);
        // Loading PlayGame keeps the menu's Music object itself, and exactly one object named
        // Music remains afterwards.
        Assert.Same(menuMusic, Obj("Music"));
        Assert.Single(Engine.Objects, o => o.name == "Music");

        Host.Start();
        menuMusic = Obj("Music");
        Run("click SceneTransition.Mars");
        // Unity overloads == so that a destroyed object compares equal to null, which is why this
        // is not Assert.Null.
        Assert.True(menuMusic == null);
        Run("wait 1.6");
        // 1.6 seconds matches the fade plus load in the transition test below, so the level is
        // loaded here.
        Assert.True(GameMusicControllerScript.Instance != null);
        Assert.Same(Obj("Music"), GameMusicControllerScript.Instance.gameObject);
    }

    [Fact]
    public void LevelSelectUnlocksMarsFromLevelAt()
    {
        // With no stored level only the Moon is open, and Mars shows its locked text.
        Run("click ChooseScreenScript.ShowChooseScreen");
        Assert.True(Get<Button>("MoonButton").interactable);
        Assert.False(Get<Button>("MarsButton").interactable);
        Assert.False(Get<Button>("EndlessButton").interactable);
        Assert.True(Active("MarsLockedText"));
        Assert.False(Active("MarsPlanetUnlocked"));

        // levelAt 3 is enough to open Mars, while Endless is left unchecked here.
        PlayerPrefs.SetInt("levelAt", 3);
        Host.Start();
        Run("click ChooseScreenScript.ShowChooseScreen");
        Assert.True(Get<Button>("MarsButton").interactable);
        Assert.False(Active("MarsLockedText"));
        Assert.True(Active("MarsUnlockedText"));
        Assert.False(Active("MarsPlanetLocked"));
        Assert.True(Active("MarsPlanetUnlocked"));
    }

    [Theory]
    [InlineData("PlayGame", 1)]
    [InlineData("Mars", 1)]
    [InlineData("MarsPlanetSelect", 2)]
    [InlineData("EndlessSelect", 4)]
    public void TransitionsFadeThenLoadByIndex(string transition, int index)
    {
        // At 1.4 seconds the fade animation has started but the menu is still loaded, and 0.2
        // seconds later the target index is active; PlayGame and Mars both lead to index 1.
        Run("click SceneTransition." + transition, "wait 1.4");
        Assert.Equal("MainMenu", Scene);
        Assert.True(Get<Animator>("Transition").GetBool("Start"));
        Run("wait 0.2");
        Assert.Equal(index, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ExitButtonQuits()
    {
        // Quitting is checked at once, with no wait after the click.
        Run("click ExitButton.ExitTransition");
        Assert.True(Host.Quit);
    }
}
