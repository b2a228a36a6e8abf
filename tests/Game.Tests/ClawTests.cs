/*
 * Exercises claw control. Joystick axes move the claw's cord along one axis at a time through its
 * rigidbody constraints, and tilt or shift the on-screen stick. CloseClaw toggles the claw and
 * spends a grab only when it closes. When grabs run out an ad is shown once, and later ten hearts
 * are turned into ten grabs if the player has them.
 */
using UnityEngine;
using Xunit;

public class ClawTests : Play
{
    const string Claw = "GameCanvas/MACHINE/ClawHolder/0";

    [Fact]
    public void TheJoystickMovesTheClawOnOneAxisAndTiltsTheStick()
    {
        StartFunland();
        Rigidbody2D cord = Get<Rigidbody2D>(Claw + "/Cord");

        Input.SetAxis("Horizontal", 1);
        Frames(20);
        Assert.True(cord.transform.localPosition.x > 0.2f);
        Assert.Equal(0, cord.transform.localPosition.y);
        Assert.Equal(RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation, cord.constraints);
        // eulerAngles reports angles in the 0 to 360 range, so 345 is a tilt of minus 15 degrees.
        Assert.Equal(345, Find("GameCanvas/UI/Joystick/Stick").transform.eulerAngles.z, 3);

        Input.SetAxis("Horizontal", 0);
        Frames(1);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, cord.constraints);
        Assert.Equal(0, Find("GameCanvas/UI/Joystick/Stick").transform.eulerAngles.z, 3);

        Input.SetAxis("Vertical", -1);
        Frames(20);
        Assert.True(cord.transform.localPosition.y < -0.05f);
        Assert.Equal(RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation, cord.constraints);
        Assert.Equal(-3f, Find("GameCanvas/UI/Joystick/Stick").transform.localPosition.y, 3);

        // With both axes non-zero, neither position is frozen, only rotation.
        Input.SetAxis("Horizontal", 1);
        Frames(1);
        Assert.Equal(RigidbodyConstraints2D.FreezeRotation, cord.constraints);
    }

    [Fact]
    public void AClosingGrabUsesAGrabAndAnEmptyCounterShowsAnAdThenRefills()
    {
        StartFunland();
        Click("GameCanvas/MACHINE/ClawHolder", "CloseClaw");
        Assert.True(Get<ClawScript>(Claw).ClawClosed);
        Assert.Equal("9", TextOf("GameCanvas/UI/GrabsAmountText"));
        Assert.Equal(1, Saved("AmountOfClawGrabs"));
        Frames(30);
        Assert.True(Get<Rigidbody2D>(Claw + "/Body/ClawLeft").angularVelocity > 0);

        // This second CloseClaw opens the claw again and leaves the count at 9, so only closing
        // spends a grab.
        Click("GameCanvas/MACHINE/ClawHolder", "CloseClaw");
        Assert.False(Get<ClawScript>(Claw).ClawClosed);
        Assert.Equal("9", TextOf("GameCanvas/UI/GrabsAmountText"));

        string printed = Printed(() =>
        {
            // Starting from open, these 17 clicks close the claw 9 times and open it 8 times.
            // Together with the first close that makes 10 grabs and a count of 0. The ad message
            // appears exactly once, which gives a split length of 2.
            for (int i = 0; i < 17; i++) Click("GameCanvas/MACHINE/ClawHolder", "CloseClaw");
        });
        Assert.Equal("0", TextOf("GameCanvas/UI/GrabsAmountText"));
        Assert.Equal(10, Saved("AmountOfClawGrabs"));
        Assert.Equal(2, printed.Split("an ad was shown").Length);
    }

    [Fact]
    public void AtZeroGrabsTenHeartsBecomeTenGrabsElseTheGrabsFinishedButtonsShow()
    {
        StartFunland();
        // From open, 19 clicks are 10 closes and 9 opens, which uses up the ten starting grabs.
        for (int i = 0; i < 19; i++) Click("GameCanvas/MACHINE/ClawHolder", "CloseClaw");
        Assert.Equal(0, Saved("AmountOfGrabsLeft"));

        Restart();
        Assert.True(Shown("GameCanvas/UI/GRABSFINISHEDBUTTONS"));
        BuyHearts(0);
        // The restart turns 10 hearts into 10 grabs, leaving 115. Emptying the grabs again refills
        // them straight away without a restart, leaving 105 hearts and 20 grabs used in all.
        Restart();
        Assert.False(Shown("GameCanvas/UI/GRABSFINISHEDBUTTONS"));
        Assert.Equal("10", TextOf("GameCanvas/UI/GrabsAmountText"));
        Assert.Equal(115, Hearts);

        Click("MenuCanvas/ChooseScreen", "Pressed");
        for (int i = 0; i < 19; i++) Click("GameCanvas/MACHINE/ClawHolder", "CloseClaw");
        Assert.Equal(10, Saved("AmountOfGrabsLeft"));
        Assert.Equal(105, Hearts);
        Assert.Equal(20, Saved("AmountOfClawGrabs"));
    }
}
