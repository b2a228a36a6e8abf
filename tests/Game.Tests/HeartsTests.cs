using UnityEngine;
using Xunit;

public class HeartsTests : Play
{
    [Fact]
    public void ReceivedHeartsRaiseTheLevelAndAreSaved()
    {
        Get<InAppPurchase>("GAMEMANAGER").HeartsReceived(250);
        Engine.Frames(5);

        Assert.Equal("250", TextOf("GameCanvas/UI/HeartsAmountText"));
        // 100 hearts reach level 1, 110 more level 2, and 40 of level 2's 120 are collected.
        Assert.Equal("2", TextOf("MenuCanvas/LevelAmountText"));
        Assert.Equal("80", TextOf("ScreenCanvas/HeartScreen/HeartsLeftAmountText"));
        Assert.True(Shown("GameCanvas/UI/LevelUpNotifications/LevelUpText"));
        Assert.True(ES2.Exists("CgkInZTQ-IIBEAIQAg"));
        Assert.False(ES2.Exists("CgkInZTQ-IIBEAIQAw"));

        Restart();
        Assert.Equal(250, Get<CreditScript>("GAMEMANAGER").GetHearts());
        Assert.Equal(2, Get<HeartScript>("GAMEMANAGER").GetLevel());
        Assert.Equal(250, Get<HeartScript>("GAMEMANAGER").GetTotalAmountOfHeartsCollected());
    }
}
