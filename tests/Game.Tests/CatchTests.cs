/*
 * Drives catches in the Funland machine and reads back what they leave behind. That includes saved
 * per-item and total counts, sounds, particles, and the slide-out collection panel with its check
 * marks. It also covers set-completion trophies, eggs that hatch minibears, the rate counter and
 * the collections screen. Several tests rely on frame counts, because the panel opens, marks an
 * item and closes again over a few hundred frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CatchTests : Play
{
    const string Panel = "GameCanvas/UI/CollectionPanel";

    [Fact]
    public void ACaughtItemIsCountedAndShownInItsSetWithACheckMark()
    {
        StartFunland();
        string printed = Printed(() => Catch("GameCanvas/MACHINE/Funland/johnted2"));

        // Vibration can only be seen as console output, so Printed wraps the catch.
        Assert.Contains("Handheld.Vibrate", printed);
        Assert.Equal(1, Saved("johnted2Amount"));
        Assert.Equal(1, Saved("johnted2AmountOfCatches"));
        Assert.Equal(1, Saved("TotalAmountOfCatches"));
        Assert.Contains(Find("GAMEMANAGER/AudioPool").GetComponentsInChildren<AudioSource>(), source => source.clip.name == "CatchItem");
        Assert.True(Get<ParticleSystem>("GameCanvas/MACHINE/CatchParticles").particleCount > 0);
        Assert.Equal("SPRITES/ITEMS/johnted/johnted5", Get<Image>(Panel + "/#4").sprite.name);

        // After 70 frames the panel is fully open at width 100, but the mark for johnted2 (slot
        // #1) is still off. It turns on within the next 60 frames, for that slot only. Within 300
        // more frames the panel has closed back to width 0.
        Frames(70);
        Assert.Equal(100, ((RectTransform)Find(Panel).transform).sizeDelta.x);
        Assert.False(Find(Panel + "/#1/Check/Checkmark").activeSelf);
        Frames(60);
        Assert.True(Find(Panel + "/#1/Check/Checkmark").activeSelf);
        Assert.False(Find(Panel + "/#0/Check/Checkmark").activeSelf);
        Frames(300);
        Assert.Equal(0, ((RectTransform)Find(Panel).transform).sizeDelta.x);
    }

    [Fact]
    public void ARepeatCatchAndTheOtherCaughtItemsShowTheirCheckMarksAtOnce()
    {
        StartFunland();
        Catch("GameCanvas/MACHINE/Funland/johnted1");
        Frames(500);
        Click("GameCanvas/MACHINE", "PrepareMachine");
        Catch("GameCanvas/MACHINE/Funland/johnted1");
        // A second catch of an already-marked item shows its check mark at once, at full scale,
        // without waiting for the panel animation.
        Assert.True(Find(Panel + "/#0/Check/Checkmark").activeSelf);
        Assert.Equal(new Vector3(1, 1, 1), Find(Panel + "/#0/Check/Checkmark").transform.localScale);

        // johnted3's mark, hidden by the johnted1 display, shows with johnted2 queued before it.
        Catch("GameCanvas/MACHINE/Funland/johnted2");
        Catch("GameCanvas/MACHINE/Funland/johnted3");
        Frames(500);
        Assert.True(Find(Panel + "/#2/Check/Checkmark").activeSelf);

        // A refill destroys an item still waiting in the queue; later catches are shown all the same.
        Frames(500);
        Catch("GameCanvas/MACHINE/Funland/johnted4");
        Catch("GameCanvas/MACHINE/Funland/johnted5");
        Click("GameCanvas/MACHINE", "PrepareMachine");
        Frames(500);
        Catch("GameCanvas/MACHINE/Funland/johnted1");
        Frames(70);
        Assert.Equal(100, ((RectTransform)Find(Panel).transform).sizeDelta.x);
    }

    [Fact]
    public void ASetIsCompleteWhenEveryItemIsCaughtAsOftenAsTheOneJustCaughtUpToFiveTrophies()
    {
        StartFunland();
        // Catching johnted1 to johnted5 once each completes the set, since every item has then
        // been caught as often as the last one.
        for (int i = 1; i < 6; i++) Catch("GameCanvas/MACHINE/Funland/johnted" + i);
        Assert.Equal(1, Saved("johntedCompleted"));
        Assert.True(Shown("GameCanvas/UI/TrophyNotification"));
        Assert.Equal(1, Saved("AmountOfCollectionsCompleted"));
        Frames(40);
        Assert.Equal(1, Saved("CollectionsAmount"));
        Assert.True(ES2.Exists("CgkInZTQ-IIBEAIQDg"));

        Click("GameCanvas/MACHINE", "PrepareMachine");
        // With johnted1 to johnted4 caught a second time, the set stays at 1 completion. Only the
        // second johnted5 catch brings all five to two catches each, raising it to 2.
        for (int i = 1; i < 5; i++) Catch("GameCanvas/MACHINE/Funland/johnted" + i);
        Assert.Equal(1, Saved("johntedCompleted"));
        Catch("GameCanvas/MACHINE/Funland/johnted5");
        Assert.Equal(2, Saved("johntedCompleted"));

        for (int round = 0; round < 4; round++)
        {
            Click("GameCanvas/MACHINE", "PrepareMachine");
            for (int i = 1; i < 6; i++) Catch("GameCanvas/MACHINE/Funland/johnted" + i);
        }
        // Six rounds in all give johnted1Amount 6, yet johntedCompleted stops at 5, as does
        // AmountOfCollectionsCompleted.
        Assert.Equal(6, Saved("johnted1Amount"));
        Assert.Equal(5, Saved("johntedCompleted"));
        Assert.Equal(5, Saved("AmountOfCollectionsCompleted"));
        // The full-collections count and its key appear only after 40 frames, so that check runs
        // later than the catch itself.
        Frames(40);
        Assert.Equal(1, Saved("FullCollectionsAmount"));
        Assert.True(ES2.Exists("CgkInZTQ-IIBEAIQEw"));
        Assert.Equal(7, Saved("AmountOfTrophiesCollected"));
    }

    [Fact]
    public void TheEggOpensToMinibearsAndAllThirtyFiveEarnTheTrophy()
    {
        StartFunland();
        Catch("GameCanvas/MACHINE/Funland/Egg");
        Assert.True(Shown("ScreenCanvas/EggScreen"));
        Assert.Equal(1, Saved("AmountOfEggs"));
        // The hatched minibear is read from the last path segment of the sprite name, which
        // matches the prefix of its saved catch key.
        string minibear = Get<Image>("ScreenCanvas/EggScreen/Minibear").sprite.name.Split('/').Last();
        Assert.Equal(1, Saved(minibear + "AmountOfCatches"));
        Assert.Equal(1, Saved("TotalAmountOfCatches"));
        Assert.Contains(Find("GAMEMANAGER/AudioPool").GetComponentsInChildren<AudioSource>(), source => source.clip.name == "OpenEgg");
        Frames(1);
        Assert.Null(Find("GameCanvas/MACHINE/Funland").transform.Find("Egg"));

        int eggs = 1;
        // Eggs are caught until all 35 minibears have at least one catch, and the loop does not
        // assume how many that takes. The trophy key must stay absent on every pass before then,
        // and the saved egg total must equal the eggs counted here.
        while (Enumerable.Range(1, 35).Any(n => Saved("minibear" + n + "AmountOfCatches") == 0))
        {
            Assert.False(ES2.Exists("CgkInZTQ-IIBEAIQDQ"));
            Click("ScreenCanvas/EggScreen/Close", "CloseScreen");
            Click("GameCanvas/MACHINE", "PrepareMachine");
            Catch("GameCanvas/MACHINE/Funland/Egg");
            eggs++;
        }
        Frames(40);
        Assert.Equal(eggs, Saved("AmountOfEggs"));
        Assert.True(ES2.Exists("CgkInZTQ-IIBEAIQDQ"));
    }

    [Fact]
    public void EachCatchCountsForTheRateScreenUntilRated()
    {
        StartFunland();
        Catch("GameCanvas/MACHINE/Funland/johnted1");
        Catch("GameCanvas/MACHINE/Funland/johnted2");
        Assert.Equal(2, Saved("RateCounter"));
        // Once Rated is saved as true, later catches stop raising RateCounter, while
        // TotalAmountOfCatches still rises to 3.
        ES2.Save(true, "Rated");
        Catch("GameCanvas/MACHINE/Funland/johnted3");
        Assert.Equal(2, Saved("RateCounter"));
        Assert.Equal(3, Saved("TotalAmountOfCatches"));
    }

    [Fact]
    public void TheCollectionsScreenShowsCountsLocksTrophiesAndThePresent()
    {
        StartFunland();
        for (int i = 1; i < 6; i++) Catch("GameCanvas/MACHINE/Funland/johnted" + i);
        Catch("GameCanvas/MACHINE/Funland/Egg");
        Click("ScreenCanvas/CollectionsScreen", "SetActive", "true");
        Frames(150);

        const string Card = "ScreenCanvas/CollectionsScreen/Slates/johnted/";
        Assert.Equal("1", TextOf(Card + "itemholders/#2/Amount/Text"));
        Assert.Equal(Color.white, Get<Image>(Card + "titletext/#0").color);
        Assert.NotEqual(Color.white, Get<Image>(Card + "titletext/#1").color);
        Assert.Equal(Color.white, Get<Image>(Card + "itemholders/#0/Icon").color);
        // An item never caught, such as the first tropical one, has its icon dimmed to 0.3 grey.
        // An uncaught set such as smallted hides its amount.
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f, 1), Get<Image>("ScreenCanvas/CollectionsScreen/Slates/tropical/itemholders/#0/Icon").color);
        Assert.False(Shown("ScreenCanvas/CollectionsScreen/Slates/smallted/itemholders/#0/Amount"));
        // Slot #5 is interactable after the johnted set was completed above. Pressing it opens
        // PresentScreen and leaves johnted3Amount at 0. A few frames later that amount label is
        // hidden and the button is disabled.
        Assert.True(Get<Button>(Card + "itemholders/#5").interactable);

        Click(Card + "itemholders/#5", "Pressed");
        Assert.True(Shown("ScreenCanvas/PresentScreen"));
        Assert.Equal(0, Saved("johnted3Amount"));
        Frames(5);
        Assert.False(Shown(Card + "itemholders/#2/Amount"));
        Assert.False(Get<Button>(Card + "itemholders/#5").interactable);
    }
}
