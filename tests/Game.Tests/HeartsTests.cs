/*
 * Buys heart pack 1 and checks how the 550 hearts received are shown, levelled and saved. It also
 * checks that they survive a restart, read back through HeartScript's getters.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeartsTests : Play
{
    [Fact]
    public void ReceivedHeartsPassSeveralLevelsAtOnceAreSavedAndEarnTrophies()
    {
        BuyHearts(1);
        Frames(5);

        Assert.Equal("550", TextOf("GameCanvas/UI/HeartsAmountText"));
        Assert.Contains(Find("GAMEMANAGER/AudioPool").GetComponentsInChildren<AudioSource>(), source => source.clip.name == "ReceiveHearts");
        // 100, 110, 120 and 130 hearts pass levels 0 to 3; 90 of level 4's 140 are collected.
        Assert.Equal("4", TextOf("MenuCanvas/LevelAmountText"));
        Assert.Equal("50", TextOf("ScreenCanvas/HeartScreen/HeartsLeftAmountText"));
        // The slider value is the negative of hearts left, divided by level 4's need. 550 minus
        // 460 leaves 90 collected, and 140 minus 90 is 50, so the value is -50/140, about -0.357.
        Assert.Equal(-50f / 140, Get<Slider>("ScreenCanvas/HeartScreen/LevelSlider").value, 4);
        Assert.True(Shown("GameCanvas/UI/LevelUpNotifications/#0"));
        Assert.True(Get<Text>("GameCanvas/UI/LevelUpNotifications/#0").color.a > 0);
        // At this total only the first of these two trophy keys is written.
        Assert.True(ES2.Exists("CgkInZTQ-IIBEAIQAw"));
        Assert.False(ES2.Exists("CgkInZTQ-IIBEAIQBA"));
        Frames(40);
        Assert.False(Shown("GameCanvas/UI/LevelUpNotifications/#0"));

        Restart();
        Assert.Equal("550", TextOf("GameCanvas/UI/HeartsAmountText"));
        Assert.Equal(4, Get<HeartScript>("GAMEMANAGER").GetLevel());
        Assert.Equal(50, Get<HeartScript>("GAMEMANAGER").GetHeartsLeft());
        Assert.Equal(550, Get<HeartScript>("GAMEMANAGER").GetTotalAmountOfHeartsCollected());
    }
}
