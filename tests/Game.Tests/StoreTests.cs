/*
 * Drives the buy menu through its claw store, its heart packs, the ad-free purchase and restoring
 * purchases. Claws are bought with hearts, chosen, and expected to stay chosen after a restart.
 * Paid items are credited only once the test's purchasing stand answers that a payment went
 * through. Restoring purchases is checked once on Android and once on iPhone.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : Play
{
    /// <summary>
    /// Path prefix for the claw store; each "#n" after it picks the claw card at that child index.
    /// </summary>
    const string Store = "ScreenCanvas/BuyMenu/ClawStore";

    [Fact]
    public void LockedClawsAreBoughtWithHeartsSelectedAndRestored()
    {
        BuyHearts(1);
        Click("GAMEMANAGER", "OpenBuyMenu", "true");
        // Claw #0 starts out owned and selected, and claw #1 is locked behind a cost of 250
        // hearts.
        Assert.True(Shown(Store + "/#0/CheckHolder/Checkmark"));
        Assert.True(Shown(Store + "/#1/LockScreen"));
        Assert.Equal("250", TextOf(Store + "/#1/LockScreen/Heart/Text"));

        Click(Store + "/#1", "Press");
        Assert.True(Shown("ScreenCanvas/BuyMenu/BuyClawQuestion"));
        Assert.Equal("250", TextOf("ScreenCanvas/BuyMenu/BuyClawQuestion/CostsText"));
        Assert.True(Shown("ScreenCanvas/BuyMenu/BuyClawQuestion/Claws/RobotClaw"));
        Assert.False(Shown("ScreenCanvas/BuyMenu/BuyClawQuestion/Claws/BasicClaw"));
        Click("ScreenCanvas/BuyMenu/BuyClawQuestion", "Buy", "true");
        // Buying claw #1 takes its 250 hearts, leaves 300, raises the owned count to two and saves
        // that key.
        Assert.Equal(300, Hearts);
        Assert.Equal(2, Saved("ClawAmount"));
        Assert.True(ES2.Exists("CgkInZTQ-IIBEAIQGA"));
        Assert.False(Shown(Store + "/#1/LockScreen"));

        // Pressing a claw that is already owned selects it instead of asking to buy it. The check
        // moves to #1, the choice is saved, and the matching claw replaces pool claw #0.
        Click(Store + "/#1", "Press");
        Assert.True(Shown(Store + "/#1/CheckHolder/Checkmark"));
        Assert.False(Shown(Store + "/#0/CheckHolder/Checkmark"));
        Assert.Equal(1, Saved("ClawSelected"));
        Assert.True(Shown("GameCanvas/MACHINE/ClawHolder/1"));
        Assert.False(Find("POOL/CLAW/#0").activeSelf);

        // With only 300 hearts left, claw #2 opens the out-of-hearts screen and closes the buy
        // menu and the question.
        Click(Store + "/#2", "Press");
        Assert.True(Shown("MenuCanvas/OutOfHeartsScreen"));
        Assert.False(Shown("ScreenCanvas/BuyMenu"));
        Assert.False(Shown("ScreenCanvas/BuyMenu/BuyClawQuestion"));

        BuyHearts(2);
        Click("GAMEMANAGER", "OpenBuyMenu", "true");
        Click(Store + "/#2", "Press");
        Click("ScreenCanvas/BuyMenu/BuyClawQuestion", "Buy", "true");
        // This key is still missing after three claws are owned and only shows up once the fourth
        // is bought.
        Assert.False(ES2.Exists("CgkInZTQ-IIBEAIQGQ"));
        Click(Store + "/#3", "Press");
        Click("ScreenCanvas/BuyMenu/BuyClawQuestion", "Buy", "true");
        Assert.Equal(4, Saved("ClawAmount"));
        Assert.True(ES2.Exists("CgkInZTQ-IIBEAIQGQ"));
        Assert.Equal(2800, Hearts);

        Restart();
        // The selected claw survives a restart and appears once the machine is chosen.
        Assert.Equal(GAMEMANAGER.Claws.RobotClaw, Get<GAMEMANAGER>("GAMEMANAGER").Claw);
        Click("MenuCanvas/ChooseScreen", "Pressed");
        Assert.True(Shown("GameCanvas/MACHINE/ClawHolder/1"));
    }

    [Fact]
    public void HeartPacksShowPriceAndAmountAndAreCreditedOnlyWhenPaid()
    {
        Click("GAMEMANAGER", "OpenBuyMenu", "true");
        // Each pack card shows its price, its heart amount and an icon matching its size, so pack
        // #2 shows Icon3 and not Icon1.
        Assert.Equal("$ 0.99", TextOf("ScreenCanvas/BuyMenu/Shop/#0/Offer/price/Text"));
        Assert.Equal("25000\nhearts", TextOf("ScreenCanvas/BuyMenu/Shop/#4/Offer/heartamount/Text"));
        Assert.True(Shown("ScreenCanvas/BuyMenu/Shop/#2/Offer/hearts/Icon3"));
        Assert.False(Shown("ScreenCanvas/BuyMenu/Shop/#2/Offer/hearts/Icon1"));

        // If the purchasing stand does not report the pack as paid, a message is printed and no
        // hearts are added.
        string printed = Printed(() => Click("ScreenCanvas/BuyMenu/Shop/#2", "Buy"));
        Assert.Contains("clawking_heart4000 was not paid", printed);
        Assert.Equal(0, Hearts);

        // Once payments are answered as paid, pack #2 adds its 4000 hearts.
        UnityPurchasing.AnswerPaid(true);
        Click("ScreenCanvas/BuyMenu/Shop/#2", "Buy");
        Assert.Equal(4000, Hearts);
    }

    [Fact]
    public void RemovingAdsStopsTheAdsAndRestoringRestoresNothingHere()
    {
        // Without a paid answer the ad-free purchase saves nothing.
        Click("GAMEMANAGER", "BuyAdFreeGame");
        Assert.False(ES2.Exists("ShowAds"));

        UnityPurchasing.AnswerPaid(true);
        Click("GAMEMANAGER", "OpenBuyMenu", "true");
        Click("GAMEMANAGER", "BuyAdFreeGame");
        Assert.False(ES2.Load<bool>("ShowAds"));
        Assert.False(Shown("ScreenCanvas/BuyMenu"));
        // After ads are removed, nineteen grabs in a row print no ad message.
        StartFunland();
        string printed = Printed(() =>
        {
            for (int i = 0; i < 19; i++) Click("GameCanvas/MACHINE/ClawHolder", "CloseClaw");
        });
        Assert.DoesNotContain("an ad was shown", printed);

        // Restoring purchases prints that it is not supported on Android and goes ahead once the
        // platform is iPhone.
        Assert.Contains("Not supported on this platform. Current = Android", Printed(() => Click("GAMEMANAGER", "RestorePurchases")));
        Application.platform = RuntimePlatform.IPhonePlayer;
        Assert.Contains("RestorePurchases continuing: True", Printed(() => Click("GAMEMANAGER", "RestorePurchases")));
    }
}
