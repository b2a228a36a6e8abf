/*
 * Covers the machine chooser on the menu and the lifetime of a machine. Left and Right cycle the
 * three machines, skip the Menu entry and show a price for locked ones. Pressed starts the chosen
 * machine or asks to buy it, and GoToMenu hides it and empties its item holder. Hearts are taken
 * for a purchase only when enough are held. Tutorial pages show on the first start only, kept
 * across restarts by the saved ShowTutorial flag.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MachineTests : Play
{
    const string Chooser = "MenuCanvas/ChooseScreen";

    [Fact]
    public void LeftAndRightCycleTheMachinesSkippingMenuAndShowLocks()
    {
        // Funland is chosen at start and is not locked, so no lock is shown.
        Assert.False(Shown(Chooser + "/LOCKED"));

        // Right goes from Funland to Seaworld at 500 hearts, then to Pups at 1000, then wraps back
        // to Funland without showing Menu. Left from Funland wraps the other way, to Pups.
        Click(Chooser, "Right");
        Assert.True(Shown(Chooser + "/Buttons/Seaworld"));
        Assert.False(Shown(Chooser + "/Buttons/Funland"));
        Assert.True(Shown(Chooser + "/LOCKED"));
        Assert.Equal("500", TextOf(Chooser + "/LOCKED/CostAmountText"));

        Click(Chooser, "Right");
        Assert.True(Shown(Chooser + "/Buttons/Pups"));
        Assert.Equal("1000", TextOf(Chooser + "/LOCKED/CostAmountText"));

        Click(Chooser, "Right");
        Assert.True(Shown(Chooser + "/Buttons/Funland"));
        Assert.False(Shown(Chooser + "/LOCKED"));
        Assert.False(Shown(Chooser + "/Buttons/Menu"));

        Click(Chooser, "Left");
        Assert.True(Shown(Chooser + "/Buttons/Pups"));
        Assert.False(Shown(Chooser + "/Buttons/Funland"));
    }

    [Fact]
    public void PressedStartsTheMachineRefillRefillsAndHomeClearsIt()
    {
        StartFunland();

        Assert.False(Shown("MenuCanvas"));
        Assert.True(Shown("GameCanvas/UI/HomeButton"));
        Assert.True(Shown("GameCanvas/UI/RefreshButton"));
        Transform holder = Find("GameCanvas/MACHINE/Funland").transform;
        // Starting the machine fills the holder with six children, and a refill brings a caught
        // and destroyed item back, restoring six.
        Assert.Equal(6, holder.childCount);
        Assert.True(holder.Find("johnted3").gameObject.activeInHierarchy);
        Assert.Equal(GroupCollectionScript.GroupCollections.johnted, holder.Find("johnted3").GetComponent<ItemScript>().GroupCollection);
        Assert.False(Shown("GameCanvas/MACHINE/Seaworld"));
        Assert.True(Shown("GameCanvas/MACHINE/ClawHolder/0"));

        Catch("GameCanvas/MACHINE/Funland/johnted1");
        Frames(1);
        Assert.Null(holder.Find("johnted1"));
        Click("GameCanvas/MACHINE", "PrepareMachine");
        Assert.Equal(6, holder.childCount);
        Assert.NotNull(holder.Find("johnted1"));

        Click("GAMEMANAGER", "GoToMenu");
        Assert.True(Shown("MenuCanvas"));
        Assert.False(Shown("GameCanvas/UI/HomeButton"));
        Assert.False(Shown("GameCanvas/MACHINE/Funland"));
        // Going to the menu removes every item from the holder.
        Assert.Equal(0, holder.childCount);
    }

    [Fact]
    public void ALockedMachineIsBoughtWithHeartsWhenThereAreEnough()
    {
        BuyHearts(1);
        Assert.Equal(550, Hearts);
        Click(Chooser, "Right");
        Click(Chooser, "Pressed");

        Assert.True(Shown("MenuCanvas/BuyMachineQuestion"));
        Assert.False(Shown("GameCanvas/MACHINE/Seaworld"));
        Assert.Equal("500", TextOf("MenuCanvas/BuyMachineQuestion/CostsText"));
        Assert.True(Shown("MenuCanvas/BuyMachineQuestion/machines/Seaworld"));
        Assert.False(Shown("MenuCanvas/BuyMachineQuestion/machines/Funland"));

        Click("MenuCanvas/BuyMachineQuestion", "Buy", "true");
        // 550 minus the 500 price leaves 50. The unlock is saved as SeaworldLocked false, and the
        // purchase writes a trophy key.
        Assert.Equal(50, Hearts);
        Assert.False(ES2.Load<bool>("SeaworldLocked"));
        Assert.True(ES2.Exists("CgkInZTQ-IIBEAIQGg"));
        Assert.False(Shown("MenuCanvas/BuyMachineQuestion"));
        Assert.False(Shown(Chooser + "/LOCKED"));

        Click(Chooser, "Pressed");
        // The bought Seaworld machine then starts with two items.
        Assert.Equal(2, Find("GameCanvas/MACHINE/Seaworld").transform.childCount);
        Assert.True(Shown("GameCanvas/MACHINE/Seaworld/tropical2"));
    }

    [Fact]
    public void AMachineIsNotBoughtWithTooFewHeartsOrWhenDeclined()
    {
        // Left from Funland selects Pups. With no hearts, Buy opens OutOfHeartsScreen, closes the
        // question and saves nothing.
        Click(Chooser, "Left");
        Click(Chooser, "Pressed");
        Click("MenuCanvas/BuyMachineQuestion", "Buy", "true");
        Assert.True(Shown("MenuCanvas/OutOfHeartsScreen"));
        Assert.False(ES2.Exists("PupsLocked"));
        Assert.False(Shown("MenuCanvas/BuyMachineQuestion"));

        Click("MenuCanvas/OutOfHeartsScreen/Close", "CloseScreen");
        BuyHearts(3);
        Click(Chooser, "Pressed");
        // Passing "false" declines the purchase: the 10000 hearts stay, nothing is saved, and the
        // chooser still shows the lock.
        Click("MenuCanvas/BuyMachineQuestion", "Buy", "false");
        Assert.Equal(10000, Hearts);
        Assert.False(ES2.Exists("PupsLocked"));
        Assert.False(Shown("MenuCanvas/OutOfHeartsScreen"));
        Assert.True(Shown(Chooser + "/LOCKED"));
        Assert.True(Shown("MenuCanvas"));
    }

    [Fact]
    public void TheTutorialShowsThreePagesOnTheFirstStartOnly()
    {
        Click(Chooser, "Pressed");
        Assert.True(Shown("GameCanvas/UI/TutorialScreen/Tutorial1"));
        Click("GAMEMANAGER", "ShowNextTutorial");
        Assert.True(Shown("GameCanvas/UI/TutorialScreen/Tutorial2"));
        Assert.False(Shown("GameCanvas/UI/TutorialScreen/Tutorial1"));
        Click("GAMEMANAGER", "ShowNextTutorial");
        Assert.True(Shown("GameCanvas/UI/TutorialScreen/Tutorial3"));
        Click("GAMEMANAGER", "ShowNextTutorial");
        Assert.False(Shown("GameCanvas/UI/TutorialScreen"));
        Assert.False(ES2.Load<bool>("ShowTutorial"));

        // Neither a second start in the same session nor a start after Restart shows the tutorial
        // again.
        Click("GAMEMANAGER", "GoToMenu");
        Click(Chooser, "Pressed");
        Assert.False(Shown("GameCanvas/UI/TutorialScreen"));
        Restart();
        Click(Chooser, "Pressed");
        Assert.False(Shown("GameCanvas/UI/TutorialScreen"));
    }
}
