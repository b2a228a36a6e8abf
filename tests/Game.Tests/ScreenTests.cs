/*
 * Checks the menu screens and effects. It covers the statistics list and collected banner, the
 * settings toggles for music, sound and vibration, and the contact links. It also covers the
 * language choice with its fonts, flag, trophy names and saved fallback, plus pooled sound
 * sources, frame-driven animations and touch particles. The remaining tests check which screens
 * replace one another and the layout built for machines, collections, shop and item pool.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : Play
{
    [Fact]
    public void TheStatisticsScreenShowsTheSevenFigures()
    {
        StartFunland();
        Click("GameCanvas/MACHINE/ClawHolder", "CloseClaw");
        Catch("GameCanvas/MACHINE/Funland/johnted1");
        Catch("GameCanvas/MACHINE/Funland/Egg");
        BuyHearts(0);
        Click("GAMEMANAGER", "OpenStatisticsScreen", "true");

        var figures = new List<string>();
        foreach (Transform row in Find("ScreenCanvas/StatisticsScreen/StatisticsList").transform) figures.Add(row.GetChild(0).GetComponent<Text>().text);
        // Figures are read from each row's first child, in list order. Row #1 holds the 125 hearts
        // from pack 0, and row #6, ClawGrabsStatText, counts the single CloseClaw.
        Assert.Equal(new[] { "1", "125", "2", "1", "0", "1", "1" }, figures);

        Click("GAMEMANAGER", "ShowCollected", "Funland");
        // The banner shows caught over total: 1/5 for johnted1 among Funland's five set items, and
        // 1/35 for the egg's minibear.
        Assert.Equal("1/5", TextOf("GameCanvas/UI/CollectedBanner/CollectedText"));
        Click("GAMEMANAGER", "ShowCollected", "Minibears");
        Assert.Equal("1/35", TextOf("GameCanvas/UI/CollectedBanner/CollectedText"));
    }

    [Fact]
    public void SettingsToggleAndApplyMusicSoundAndVibrationAndOpenTheContactScreen()
    {
        Click("GAMEMANAGER", "OpenSettingsScreen", "true");
        Click("GAMEMANAGER", "MusicToggling");
        Click("GAMEMANAGER", "SoundToggling");
        // Turning music off sets the game manager's source to volume 0 and saves MusicOn as false.
        // Turning sound off hides the On mark, and a later click sound plays at volume 0 on the
        // first pooled source.
        Assert.Equal(0, Get<AudioSource>("GAMEMANAGER").volume);
        Assert.False(ES2.Load<bool>("MusicOn"));
        Assert.False(Shown("ScreenCanvas/SettingsScreen/SoundButton/On"));
        Click("GAMEMANAGER", "ClickSound");
        Assert.Equal(0, Get<AudioSource>("GAMEMANAGER/AudioPool/#0").volume);

        // Turning vibration off prints nothing, and the catch that follows does not vibrate
        // either. Turning it back on prints a vibration, which is why the third Printed must
        // contain the word.
        Assert.DoesNotContain("Vibrate", Printed(() => Click("GAMEMANAGER", "VibrationToggling")));
        StartFunland();
        Assert.DoesNotContain("Vibrate", Printed(() => Catch("GameCanvas/MACHINE/Funland/johnted1")));
        Assert.Contains("Vibrate", Printed(() => Click("GAMEMANAGER", "VibrationToggling")));
        Click("GAMEMANAGER", "SoundToggling");
        // Toggling sound a second time brings SoundVolume back to 1.
        Assert.Equal(1, Get<SoundEffectScript>("GAMEMANAGER").SoundVolume);

        Click("GAMEMANAGER", "OpenSettingsScreen", "true");
        // Opening the contact screen hides the settings screen. The two link commands only print
        // the address they would open.
        Click("GAMEMANAGER", "OpenContactScreen", "true");
        Assert.True(Shown("ScreenCanvas/ContactScreen"));
        Assert.False(Shown("ScreenCanvas/SettingsScreen"));
        Assert.Contains("would open http://studio.example/help.html", Printed(() => Click("GAMEMANAGER", "LinkToWebsiteMail")));
        Assert.Contains("would open http://www.studio.example/", Printed(() => Click("GAMEMANAGER", "LinkToWebsite")));
    }

    [Fact]
    public void AChosenLanguageChangesLabelsFontsFlagAndTrophyNamesAndIsKept()
    {
        Click("ScreenCanvas/LanguageScreen", "SetActive", "true");
        // The list holds nine languages: slot #2 is German, #6 is Japanese, and #7 carries the
        // Korean flag.
        Assert.Equal(9, Find("ScreenCanvas/LanguageScreen/LanguageList").transform.childCount);
        Assert.Equal("SPRITES/Languages/Korean", Get<Image>("ScreenCanvas/LanguageScreen/LanguageList/#7/Flag").sprite.name);

        Click("ScreenCanvas/LanguageScreen/LanguageList/#2", "Choose");
        Assert.Equal("Wähle deine Maschine!", TextOf("MenuCanvas/ChooseScreen/ChooseText"));
        Assert.Equal("Herzen Gesammelt", TextOf("ScreenCanvas/StatisticsScreen/StatisticsList/#1"));
        Assert.Equal("Verdiene 100 Herzen", TextOf("ScreenCanvas/AchievementScreen/AchievementsList/#0"));
        Assert.Equal("SPRITES/Languages/German", Get<Image>("MenuCanvas/FlagIcon").sprite.name);
        // Choosing German changes the menu, statistics and trophy labels, the flag, and the font
        // to Geometric. Japanese switches HeartLevelText and the trophy rows to the Japanese font
        // as well.
        Assert.Equal("Geometric", Get<Text>("ScreenCanvas/HeartScreen/HeartLevelText").font.name);

        Click("ScreenCanvas/LanguageScreen/LanguageList/#6", "Choose");
        Assert.Equal("あなたのマシンを選択してください！", TextOf("MenuCanvas/ChooseScreen/ChooseText"));
        Assert.Equal("Japanese", Get<Text>("ScreenCanvas/HeartScreen/HeartLevelText").font.name);
        Assert.Equal("Japanese", Get<Text>("ScreenCanvas/AchievementScreen/AchievementsList/#23").font.name);
        // The choice is saved as the language name, which Restart loads back before the labels are
        // set.
        Assert.Equal("Japanese", ES2.Load<string>("Language"));

        Restart();
        Assert.Equal(SystemLanguage.Japanese, Get<LanguageScript>("GAMEMANAGER").Language);
        Assert.Equal("新しい爪", TextOf("ScreenCanvas/AchievementScreen/AchievementsList/#20"));

        ES2.Save("Klingon", "Language");
        Restart();
        // A saved name that is not a known language falls back to English on the next start.
        Assert.Equal(SystemLanguage.English, Get<LanguageScript>("GAMEMANAGER").Language);
        Assert.Equal("Choose Your Machine!", TextOf("MenuCanvas/ChooseScreen/ChooseText"));
    }

    [Fact]
    public void SoundsPlayOnPooledSourcesAtTheSettingsVolume()
    {
        // Six claw sounds fill every pooled source, each playing Claw at volume 1. Fifteen frames
        // later none is still active, since GetComponentsInChildren skips inactive objects by
        // default.
        for (int i = 0; i < 6; i++) Host.Click("GAMEMANAGER", "ClawSound");
        foreach (Transform source in Find("GAMEMANAGER/AudioPool").transform)
        {
            Assert.True(source.gameObject.activeSelf);
            Assert.Equal("Claw", source.GetComponent<AudioSource>().clip.name);
            Assert.Equal(1, source.GetComponent<AudioSource>().volume);
        }
        Frames(15);
        Assert.Empty(Find("GAMEMANAGER/AudioPool").GetComponentsInChildren<AudioSource>());
    }

    [Fact]
    public void TheEffectsMove()
    {
        Transform balloon = Find("GameCanvas/UI/Balloon").transform;
        float lowest = 0, highest = 0;
        Transform present = Find("ScreenCanvas/PresentScreen").transform;
        Click("ScreenCanvas/PresentScreen", "SetActive", "true");
        float largest = 0;
        float shopHeart = 0;
        Click("GAMEMANAGER", "OpenBuyMenu", "true");
        // Over 600 single frames the loop keeps the lowest and highest balloon heights and the
        // largest present and shop-heart scales. The balloon must swing past ±0.5, the present
        // must peak at scale 2, and the shop heart at 1.
        for (int i = 0; i < 600; i++)
        {
            Frames(1);
            lowest = System.Math.Min(lowest, balloon.position.y);
            highest = System.Math.Max(highest, balloon.position.y);
            largest = System.Math.Max(largest, present.localScale.x);
            shopHeart = System.Math.Max(shopHeart, Find("ScreenCanvas/BuyMenu/ShopHeart").transform.localScale.x);
        }
        Assert.True(highest > 0.5f && lowest < -0.5f);
        Assert.Equal(2, largest, 3);
        Assert.Equal(1, shopHeart, 3);

        Input.Touch(300, 200);
        Frames(1);
        ParticleSystem touch = Get<ParticleSystem>("MainCamera/TouchParticles");
        Assert.True(touch.isPlaying);
        // A touch at screen point (300, 200) puts the particles at (3, 2, 80), and releasing it
        // stops them on the next frame.
        Assert.Equal(new Vector3(3, 2, 80), touch.transform.position);
        Input.Release();
        Frames(1);
        Assert.False(touch.isPlaying);

        List<UIVertex> mesh = Get<Text>("MenuCanvas/ChooseScreen/ChooseText").BuildMesh();
        Assert.Equal(Color.white, (Color)mesh[1].color);
        Assert.Equal(Color.black, (Color)mesh[0].color);

        StartFunland();
        for (int i = 1; i < 6; i++) Catch("GameCanvas/MACHINE/Funland/johnted" + i);
        Transform trophy = Find("GameCanvas/UI/TrophyNotification/Trophy").transform;
        // The trophy pops in. Five frames in, its scale is between 0 and 1.2; after 30 frames it
        // rests at 1; after 250 frames in all the notification is hidden.
        Frames(5);
        Assert.True(trophy.localScale.x > 0 && trophy.localScale.x < 1.2f);
        Frames(25);
        Assert.Equal(new Vector3(1, 1, 1), trophy.localScale);
        Frames(220);
        Assert.False(Shown("GameCanvas/UI/TrophyNotification"));
    }

    [Fact]
    public void ScreensOpenAndClose()
    {
        Click("GAMEMANAGER", "OpenBuyMenu", "true");
        Assert.True(Shown("ScreenCanvas/BuyMenu"));
        Click("ScreenCanvas/BuyMenu/Close", "CloseScreen");
        Assert.False(Shown("ScreenCanvas/BuyMenu"));

        Click("GAMEMANAGER", "OpenSettingsScreen", "true");
        // Opening statistics from settings hides settings, and passing false closes statistics.
        Click("GAMEMANAGER", "OpenStatisticsScreen", "true");
        Assert.True(Shown("ScreenCanvas/StatisticsScreen"));
        Assert.False(Shown("ScreenCanvas/SettingsScreen"));
        Click("GAMEMANAGER", "OpenStatisticsScreen", "false");
        Assert.False(Shown("ScreenCanvas/StatisticsScreen"));

        Click("GAMEMANAGER", "ShowHeartScreen", "true");
        Assert.True(Shown("ScreenCanvas/HeartScreen"));
        Click("ScreenCanvas/HeartScreen/Close", "CloseScreen");
        Assert.False(Shown("ScreenCanvas/HeartScreen"));
        Click("GAMEMANAGER", "ShowAchievementScreen", "true");
        Assert.True(Shown("ScreenCanvas/AchievementScreen"));
        Click("GAMEMANAGER", "ShowAchievementScreen", "false");
        Assert.False(Shown("ScreenCanvas/AchievementScreen"));

        // SetReporter toggles the Reporter panel: the first call shows it and the second hides it.
        Click("GAMEMANAGER", "SetReporter");
        Assert.True(Shown("GameCanvas/UI/Reporter"));
        Click("GAMEMANAGER", "SetReporter");
        Assert.False(Shown("GameCanvas/UI/Reporter"));
    }

    [Fact]
    public void TheDesignersBuildersLayOutTheirParts()
    {
        Transform machines = Find("MenuCanvas/ChooseScreen/Buttons").transform;
        // The chooser keeps Menu as child 0, ahead of the three machines, which the cycling in
        // MachineTests must skip.
        Assert.Equal(new[] { "Menu", "Funland", "Seaworld", "Pups" }, new[] { machines.GetChild(0).name, machines.GetChild(1).name, machines.GetChild(2).name, machines.GetChild(3).name });
        Assert.Equal(new Vector3(-50, -40, 0), machines.GetChild(2).localPosition);
        Assert.Equal("Pups", machines.GetChild(3).GetChild(0).GetComponent<Text>().text);

        Assert.Equal(GAMEMANAGER.Claws.DiamondClaw, Get<ClawButtonScript>("ScreenCanvas/BuyMenu/ClawStore/#3").Claw);
        Assert.Equal(new Vector3(80, 50, 0), Find("ScreenCanvas/BuyMenu/ClawStore/#3").transform.localPosition);

        Transform slates = Find("ScreenCanvas/CollectionsScreen/Slates").transform;
        // There are 21 collection slates, the last one named dog. The lap slate has six
        // itemholders, and the third shows lap3.
        Assert.Equal(21, slates.childCount);
        Assert.Equal("dog", slates.GetChild(20).name);
        Assert.Equal("Lap Dog", slates.Find("lap/titletext").GetComponent<Text>().text);
        Assert.Equal(6, slates.Find("lap/itemholders").childCount);
        Assert.Equal("SPRITES/ITEMS/lap/lap3", slates.Find("lap/itemholders").GetChild(2).GetChild(0).GetComponent<Image>().sprite.name);
        Assert.Equal(new Vector3(10, -210, 0), slates.GetChild(20).localPosition);

        Assert.Equal(new Vector3(-50, -450, 0), Find("GameCanvas/UI/CollectionPanel/#4").transform.localPosition);
        Assert.Equal("ClawGrabsStatText", Find("ScreenCanvas/StatisticsScreen/StatisticsList/#6").name);
        Assert.Equal(InAppPurchaseScript.InAppPurchases.Option5, Get<InAppPurchaseScript>("ScreenCanvas/BuyMenu/Shop/#4").InAppPurchase);
        Assert.Equal(new Vector3(50, 0, 0), Find("ScreenCanvas/BuyMenu/Shop/#4").transform.localPosition);
        Assert.Equal(SystemLanguage.Chinese, Get<LanguageOption>("ScreenCanvas/LanguageScreen/LanguageList/#8").Language);

        ItemPool pool = Get<ItemPool>("POOL/ItemPool");
        Assert.Equal(6, pool.FunlandItems.Count);
        Assert.Equal(2, pool.PupsItems.Count);
        // In puppy1's bone chain, the inner bone sits on layer 8. It has a hinge to its parent's
        // rigidbody with a limit of 5, angular drag 100 and the pool's shared material. Its parent
        // has no hinge, and the item collider on layer 9 has no material.
        Transform head = pool.transform.Find("puppy1/bone/bone");
        Assert.Equal(8, head.gameObject.layer);
        Assert.Equal(5, head.GetComponent<HingeJoint2D>().limits.max);
        Assert.Same(head.parent.GetComponent<Rigidbody2D>(), head.GetComponent<HingeJoint2D>().connectedBody);
        Assert.Null(head.parent.GetComponent<HingeJoint2D>());
        Assert.Equal(100, head.GetComponent<Rigidbody2D>().angularDrag);
        Assert.Same(pool.PhysicsMaterial2D, head.GetComponent<CircleCollider2D>().sharedMaterial);
        Assert.Null(pool.transform.Find("puppy1/ItemCollider").GetComponent<BoxCollider2D>().sharedMaterial);
        Assert.Equal(9, pool.transform.Find("puppy1/ItemCollider").gameObject.layer);
        // LanguageScript's StatisticsText must be the same Text component found at the statistics
        // screen path.
        Assert.Same(Find("ScreenCanvas/StatisticsScreen/StatisticsText").GetComponent<Text>(), Get<LanguageScript>("GAMEMANAGER").StatisticsText);
    }
}
