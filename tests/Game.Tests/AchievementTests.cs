/*
 * Checks the achievement screen and how trophies build up, all through the game's own commands. A
 * heart purchase must mark trophies on the 24-row list. The sign-in and display calls may only
 * print refusals. Trophies saved under ES2 keys must add up until the all-trophies check fires,
 * once every other trophy is held.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AchievementTests : Play
{
    const string List = "ScreenCanvas/AchievementScreen/AchievementsList";

    [Fact]
    public void TheListMarksCompletedTrophiesAndTheServiceRefusesSignIn()
    {
        Assert.True(Find("ScreenCanvas/AchievementScreen/GoogleLoginButton").activeSelf);
        // Pack 0 is enough to earn the first heart trophy. The row #0 icon turns white below,
        // while row #1 keeps its other tint.
        BuyHearts(0);
        Click("GAMEMANAGER", "ShowAchievementScreen", "true");
        Frames(5);

        Assert.Equal(24, Find(List).transform.childCount);
        Assert.Equal("Earn 100 Hearts", TextOf(List + "/#0"));
        Assert.Equal("Collected All Trophies", TextOf(List + "/#23"));
        Assert.Equal(Color.white, Get<Image>(List + "/#0/Trophy").color);
        Assert.NotEqual(Color.white, Get<Image>(List + "/#1/Trophy").color);

        string printed = Printed(() =>
        {
            Click("GAMEMANAGER", "ShowAchievements");
            Click("GAMEMANAGER", "ShowLeaderboards");
            Click("GAMEMANAGER", "InitiateGooglePlay");
            Click("GAMEMANAGER", "SignOut");
        });
        // Printed captures console output only for the four clicks inside the lambda, so each
        // refusal line must come from them.
        Assert.Contains("the achievements can't be shown", printed);
        Assert.Contains("the leaderboards can't be shown", printed);
        Assert.Contains("FAILED TO LOGIN", printed);
        Assert.Contains("signed out", printed);
        Assert.True(Shown("ScreenCanvas/AchievementScreen/GoogleLoginButton"));
    }

    [Fact]
    public void HeartTrophiesUnlockTierByTierAndTheAllTrophiesCheckNeedsEveryOne()
    {
        // Two purchases of pack 4 are needed here. The first unlocks seven heart-trophy keys, and
        // the second adds two more, taking the saved count from 7 to 9.
        BuyHearts(4);
        Frames(20);
        foreach (string tier in new[] { "Ag", "Aw", "BA", "BQ", "Bg", "CQ", "Cg" }) Assert.True(ES2.Exists("CgkInZTQ-IIBEAIQ" + tier));
        Assert.False(ES2.Exists("CgkInZTQ-IIBEAIQCw"));
        Assert.Equal(7, Saved("AmountOfTrophiesCollected"));

        BuyHearts(4);
        Frames(40);
        Assert.True(ES2.Exists("CgkInZTQ-IIBEAIQCw"));
        Assert.True(ES2.Exists("CgkInZTQ-IIBEAIQDA"));
        Assert.Equal(9, Saved("AmountOfTrophiesCollected"));
        Assert.False(ES2.Exists("CgkInZTQ-IIBEAIQGw"));

        // The other trophies, the 20 collections last: its top tier runs the all-trophies check.
        ES2.Save(4, "ClawAmount");
        Click("GAMEMANAGER", "CheckClawAmountAchievement");
        Click("GAMEMANAGER", "CompletedNewMachine");
        // The loop runs i from 1 to 35, giving every minibear one catch so that
        // CheckMinibearCompletion passes.
        for (int i = 1; i < 36; i++) ES2.Save(1, "minibear" + i + "AmountOfCatches");
        Click("GAMEMANAGER", "CheckMinibearCompletion");
        ES2.Save(20, "FullCollectionsAmount");
        Click("GAMEMANAGER", "CheckFullCollections");
        Frames(80);
        // Holding every other trophy, including the top full-collections tier, is not yet enough.
        // The key appears only after CheckCollections runs with 20 collections.
        Assert.False(ES2.Exists("CgkInZTQ-IIBEAIQGw"));
        ES2.Save(20, "CollectionsAmount");
        Click("GAMEMANAGER", "CheckCollections");
        Frames(40);
        Assert.True(ES2.Exists("CgkInZTQ-IIBEAIQGw"));
        Assert.Equal(24, Saved("AmountOfTrophiesCollected"));
    }
}
