/*
 * Checks what a fresh game shows and what survives a restart. The first test reads the
 * first-launch state, changes the settings and language, restarts, and expects those choices back.
 * The second plays one grab, toggles sound, then resets the save and expects the first-launch
 * values again.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void FirstLaunchGivesTenGrabsAndALaterLaunchRestoresTheChoices()
    {
        // On a first launch the grab counter on screen and its saved value both start at ten, and
        // only the machine choice menu is open.
        Assert.Equal("10", TextOf("GameCanvas/UI/GrabsAmountText"));
        Assert.Equal(10, Saved("AmountOfGrabsLeft"));
        Assert.True(Shown("MenuCanvas/ChooseScreen/Buttons/Funland"));
        Assert.False(Shown("ScreenCanvas/BuyMenu"));
        Assert.False(Shown("ScreenCanvas/SettingsScreen"));
        Assert.False(Shown("GameCanvas/UI/HomeButton"));
        Assert.False(Shown("GameCanvas/UI/GRABSFINISHEDBUTTONS"));

        // Each toggle is pressed once, turning music and vibration off, while sound is left alone
        // so it should still read as on after the restart.
        Click("GAMEMANAGER", "MusicToggling");
        Click("GAMEMANAGER", "VibrationToggling");
        Click("ScreenCanvas/LanguageScreen", "SetActive", "true");
        Click("ScreenCanvas/LanguageScreen/LanguageList/#3", "Choose");
        Restart();

        // Music being off shows up as zero volume and a hidden On marker, and the chosen
        // language's heading text comes back after the restart.
        Assert.Equal(0, Get<AudioSource>("GAMEMANAGER").volume);
        Assert.False(Shown("ScreenCanvas/SettingsScreen/MusicButton/On"));
        Assert.True(Find("ScreenCanvas/SettingsScreen/SoundButton/On").activeSelf);
        Assert.False(Get<SettingsScript>("GAMEMANAGER").VibrationOn);
        Assert.Equal("Choisissez Votre Machine!", TextOf("MenuCanvas/ChooseScreen/ChooseText"));
        Assert.Equal(GAMEMANAGER.Claws.BasicClaw, Get<GAMEMANAGER>("GAMEMANAGER").Claw);
    }

    [Fact]
    public void ResetSaveBringsEverythingBackToFirstLaunch()
    {
        StartFunland();
        Click("GameCanvas/MACHINE/ClawHolder", "CloseClaw");
        Catch("GameCanvas/MACHINE/Funland/johnted1");
        Click("GAMEMANAGER", "SoundToggling");
        // One closed claw with a catch uses up one grab, so ten becomes nine.
        Assert.Equal("9", TextOf("GameCanvas/UI/GrabsAmountText"));

        Click("GAMEMANAGER", "ResetSave");
        // The reset is only checked after one frame has passed.
        Frames(1);

        Assert.Equal("10", TextOf("GameCanvas/UI/GrabsAmountText"));
        Assert.True(Shown("MenuCanvas"));
        Assert.False(Shown("GameCanvas/MACHINE/Funland"));
        Assert.Equal(0, Saved("TotalAmountOfCatches"));
        // The reset clears the tutorial flag and brings sound back on at full volume, undoing the
        // toggle made before it.
        Assert.False(ES2.Exists("ShowTutorial"));
        Assert.True(ES2.Load<bool>("SoundOn"));
        Assert.Equal(1f, Get<SoundEffectScript>("GAMEMANAGER").SoundVolume);
    }
}
