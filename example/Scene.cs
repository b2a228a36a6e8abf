// The scene, as the game's designer laid it out in the editor: the objects, components and
// inspector values that the scripts look up or bind, with blank placeholders for art and sound.
// Where the game has an editor-time builder, that part is laid out by calling it.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each call to Build creates the whole scene again from nothing. It returns no handles; Host
/// reaches the objects later through root names and paths, so the names chosen here are part of
/// what the commands depend on.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Build works in three phases. It first creates every object, then assigns the inspector
    /// fields, and only then calls the designer's builders, so every field and template child is
    /// already in place before any builder runs.
    /// </summary>
    public static void Build()
    {
        // These two fonts are created from names alone and are handed to LanguageScript further
        // down.
        Font geometric = new Font("Geometric"), japanese = new Font("Japanese");

        // The game manager and the scripts that live beside it.
        GameObject manager = New("GAMEMANAGER", null, typeof(SoundEffectScript), typeof(CreditScript), typeof(GAMEMANAGER),
            typeof(StatisticsScript), typeof(SettingsScript), typeof(MusicScript), typeof(AudioSource), typeof(HeartScript),
            typeof(AchievementsScript), typeof(EggWinScript), typeof(AdvertisementScript), typeof(InAppPurchase),
            typeof(LanguageScript), typeof(TutorialScript));
        // The audio pool gets five inactive AudioSource children under an ObjectPoolCreator, and
        // the pool is given to SoundEffectScript.AudioPool further down. The manager's own
        // AudioSource is a separate one, used for music.
        GameObject audioPool = New("AudioPool", manager.transform, typeof(ObjectPoolCreator));
        for (int i = 0; i < 5; i++) New("AudioSource", audioPool.transform, typeof(AudioSource)).SetActive(false);

        // The camera is tagged MainCamera and placed at z = -10.
        GameObject camera = New("MainCamera", null, typeof(Camera), typeof(TouchParticles));
        camera.tag = "MainCamera";
        camera.transform.localPosition = new Vector3(0, 0, -10);
        // The TouchParticles script is given the ParticleSystem of its own child.
        camera.GetComponent<TouchParticles>().ParticleSystem = New("TouchParticles", camera.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();

        // The pool: the four claws, in the order of GAMEMANAGER.Claws, and the items.
        GameObject pool = New("POOL", null, typeof(GroupCollectionScript));
        GameObject clawPool = New("CLAW", pool.transform);
        for (int i = 0; i < 4; i++)
        {
            // The four claws are named "0" to "3". Every claw shares the manager's
            // AdvertisementScript and a MoveSpeed of 500.
            GameObject claw = New(i.ToString(), clawPool.transform, typeof(ClawScript));
            claw.GetComponent<ClawScript>().AdvertisementScript = manager.GetComponent<AdvertisementScript>();
            claw.GetComponent<ClawScript>().MoveSpeed = 500;
            // Cord, Body, ClawLeft and ClawRight carry Rigidbody2D; ClawMiddle has only a
            // RectTransform-free plain Transform.
            New("Cord", claw.transform, typeof(Rigidbody2D));
            GameObject body = New("Body", claw.transform, typeof(Rigidbody2D));
            New("ClawLeft", body.transform, typeof(Rigidbody2D));
            New("ClawRight", body.transform, typeof(Rigidbody2D));
            New("ClawMiddle", body.transform);
            // Every claw starts inactive.
            claw.SetActive(false);
        }
        GameObject itemPool = New("ItemPool", pool.transform, typeof(ItemPool));
        // Items get this material through SetPhysicsMaterialItems, which runs at the end of Build.
        itemPool.GetComponent<ItemPool>().PhysicsMaterial2D = new PhysicsMaterial2D { name = "ItemMaterial" };
        // This makes ten items in all. johnted1 to johnted5 fill Funland slots 1 to 5, and the Egg
        // takes Funland slot 6 and is marked Special. tropical1 and tropical2 take Seaworld slots
        // 1 and 2, and puppy1 and puppy2 take Pups slots 1 and 2.
        for (int i = 1; i < 6; i++) Item(itemPool, "johnted" + i, ItemScript.Collections.Funland, i);
        Item(itemPool, "Egg", ItemScript.Collections.Funland, 6).GetComponent<ItemScript>().Special = true;
        for (int i = 1; i < 3; i++) Item(itemPool, "tropical" + i, ItemScript.Collections.Seaworld, i);
        for (int i = 1; i < 3; i++) Item(itemPool, "puppy" + i, ItemScript.Collections.Pups, i);

        // The game canvas: the machine, its buttons and overlays.
        GameObject gameCanvas = Ui("GameCanvas", null);
        GameObject ui = Ui("UI", gameCanvas.transform);
        GameObject grabsFinished = Ui("GRABSFINISHEDBUTTONS", ui.transform);
        Ui("ShopButton", grabsFinished.transform, typeof(Button));
        // These two labels start empty. CreditScript.Start fills HeartsAmountText from the save,
        // which reads 0 when no "Hearts" key exists yet.
        Text grabsText = Label("GrabsAmountText", ui, "");
        Text heartsText = Label("HeartsAmountText", ui, "");
        GameObject homeButton = Ui("HomeButton", ui.transform, typeof(Button));
        GameObject refreshButton = Ui("RefreshButton", ui.transform, typeof(Button));
        // The StickScript sits on Stick, which is a child of Joystick rather than of UI.
        Ui("Stick", Ui("Joystick", ui.transform).transform, typeof(StickScript));
        GameObject panel = Ui("CollectionPanel", ui.transform, typeof(GroupCollectionsScript));
        ((RectTransform)panel.transform).sizeDelta = new Vector2(100, 500);
        panel.GetComponent<GroupCollectionsScript>().PanelShowUpSpeed = 10;
        // Collectable is the 100 by 100 child template inside the CollectionPanel; SetChildren on
        // the panel runs at the end of Build.
        GameObject collectable = Ui("Collectable", panel.transform, typeof(Image));
        ((RectTransform)collectable.transform).sizeDelta = new Vector2(100, 100);
        Ui("Checkmark", Ui("Check", collectable.transform).transform, typeof(Image));
        GameObject trophyNotification = Ui("TrophyNotification", ui.transform, typeof(TrophyNotificationScript));
        TrophyNotificationScript trophyScript = trophyNotification.GetComponent<TrophyNotificationScript>();
        // The notification script gets the Trophy and Confetti children directly, and the whole
        // notification then starts hidden.
        trophyScript.Trophy = Ui("Trophy", trophyNotification.transform, typeof(Image)).transform;
        Label("CollectionCompletedText", trophyNotification, "");
        trophyScript.ParticleSystem = Ui("Confetti", trophyNotification.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        trophyNotification.SetActive(false);
        // This pool holds three inactive "Level up!" labels and is handed to HeartScript as
        // LevelUpNotificationPool.
        GameObject levelUps = Ui("LevelUpNotifications", ui.transform, typeof(ObjectPoolCreator), typeof(ParticleSystem));
        for (int i = 0; i < 3; i++) Label("LevelUpText", levelUps, "Level up!").gameObject.SetActive(false);
        GameObject tutorialScreen = Ui("TutorialScreen", ui.transform);
        GameObject[] tutorials = new GameObject[3];
        // Tutorial1 to Tutorial3 each hold a label named Tutorial1Text to Tutorial3Text. The array
        // order is the order in which TutorialScript receives them below.
        for (int i = 0; i < 3; i++)
        {
            tutorials[i] = Ui("Tutorial" + (i + 1), tutorialScreen.transform);
            Label("Tutorial" + (i + 1) + "Text", tutorials[i], "");
        }
        Ui("Balloon", ui.transform, typeof(Image), typeof(BalloonFloatScript));
        GameObject collectedBanner = Ui("CollectedBanner", ui.transform);
        Label("CollectedText", collectedBanner, "");
        GameObject reporter = Ui("Reporter", ui.transform);
        // Reporter starts inactive and is passed to GAMEMANAGER.
        reporter.SetActive(false);

        // Host.Catch looks this object up by the fixed path "GameCanvas/MACHINE" and sends its
        // trigger contact here.
        GameObject machine = Ui("MACHINE", gameCanvas.transform, typeof(MachineScript));
        Ui("LOWER", machine.transform);
        // The three holders start inactive. Their names match the machine names used again for the
        // BuyMachineQuestion images and looked up among the chooser's buttons.
        foreach (string holder in new[] { "Funland", "Seaworld", "Pups" }) Ui(holder, machine.transform).SetActive(false);
        GameObject clawHolder = Ui("ClawHolder", machine.transform, typeof(ClawHolderScript));
        // The claw holder sits three units up inside the machine.
        clawHolder.transform.localPosition = new Vector3(0, 3, 0);
        GameObject catchParticles = Ui("CatchParticles", machine.transform, typeof(ParticleSystem), typeof(CatchParticleSystem));
        // The particle colours are white and (1, 0.8, 0.2).
        catchParticles.GetComponent<CatchParticleSystem>().Colors = new[] { Color.white, new Color(1, 0.8f, 0.2f) };
        GameObject loadingScreen = Ui("LOADINGSCREEN", gameCanvas.transform);

        // The menu canvas: the machine chooser and its buy question.
        GameObject menuCanvas = Ui("MenuCanvas", null);
        GameObject chooseScreen = Ui("ChooseScreen", menuCanvas.transform, typeof(ChooseScreenScript));
        // The cost label sits inside LOCKED, not directly under ChooseScreen.
        Text machineCost = Label("CostAmountText", Ui("LOCKED", chooseScreen.transform), "");
        GameObject machineButtons = Ui("Buttons", chooseScreen.transform, typeof(ChooseMenu));
        ((RectTransform)machineButtons.transform).sizeDelta = new Vector2(300, 300);
        // The Buttons object holds one "Button" template with a Text child. CreateButtons runs
        // later; all of Buttons' children, the template included, are then switched off.
        Label("Text", Ui("Button", machineButtons.transform, typeof(Button)), "");
        ((RectTransform)Label("ChooseText", chooseScreen, "", typeof(Gradient)).transform).sizeDelta = new Vector2(200, 40);
        // BuyMachineQuestion starts hidden and holds one Image per machine name under "machines".
        GameObject machineQuestion = Ui("BuyMachineQuestion", menuCanvas.transform, typeof(BuyClawMachineQuestionScript));
        Label("CostsText", machineQuestion, "");
        GameObject machineImages = Ui("machines", machineQuestion.transform);
        foreach (string name in new[] { "Funland", "Seaworld", "Pups" }) Ui(name, machineImages.transform, typeof(Image));
        machineQuestion.SetActive(false);
        Image flagIcon = Ui("FlagIcon", menuCanvas.transform, typeof(Image)).GetComponent<Image>();
        Text levelText = Label("LevelAmountText", menuCanvas, "");
        // OutOfHeartsScreen starts hidden. It is shared below by the machine question, the claw
        // button and the claw question.
        GameObject outOfHearts = Ui("OutOfHeartsScreen", menuCanvas.transform);
        Ui("Close", outOfHearts.transform, typeof(CloseScreenButton));
        outOfHearts.SetActive(false);

        // The screens.
        GameObject screens = Ui("ScreenCanvas", null);
        // Of the screens under ScreenCanvas, Build leaves BuyMenu, StatisticsScreen,
        // SettingsScreen, ContactScreen, HeartScreen and AchievementScreen active. It switches
        // LanguageScreen, PresentScreen, CollectionsScreen and EggScreen off.
        GameObject buyMenu = Ui("BuyMenu", screens.transform);
        GameObject clawStore = Ui("ClawStore", buyMenu.transform, typeof(ClawStoreScript));
        GameObject clawButton = Ui("ClawButton", clawStore.transform, typeof(ClawButtonScript), typeof(Button));
        // There is one Image child per GAMEMANAGER.Claws value, named after that value; the claw
        // question's images repeat the same pattern below.
        foreach (GAMEMANAGER.Claws claw in Enum.GetValues(typeof(GAMEMANAGER.Claws))) Ui(claw.ToString(), clawButton.transform, typeof(Image));
        GameObject lockScreen = Ui("LockScreen", clawButton.transform);
        Label("Text", Ui("Heart", lockScreen.transform, typeof(Image)), "");
        // The Checkmark image sits inside CheckHolder and is handed to ClawButtonScript along with
        // LockScreen.
        GameObject checkmark = Ui("Checkmark", Ui("CheckHolder", clawButton.transform).transform, typeof(Image));
        Label("ChooseClawText", buyMenu, "");
        GameObject clawQuestion = Ui("BuyClawQuestion", buyMenu.transform, typeof(BuyClawQuestionScript));
        Label("CostsText", clawQuestion, "");
        GameObject clawImages = Ui("Claws", clawQuestion.transform);
        foreach (GAMEMANAGER.Claws claw in Enum.GetValues(typeof(GAMEMANAGER.Claws))) Ui(claw.ToString(), clawImages.transform, typeof(Image));
        clawQuestion.SetActive(false);
        GameObject shop = Ui("Shop", buyMenu.transform, typeof(InAppPurchases));
        // Pack is the single template for an in-app offer. Its Offer child holds five heart icons,
        // Icon1 to Icon5, plus price and heart-amount labels, and Sold sits beside Offer.
        GameObject pack = Ui("Pack", shop.transform, typeof(InAppPurchaseScript), typeof(Button));
        GameObject offer = Ui("Offer", pack.transform);
        GameObject heartIcons = Ui("hearts", offer.transform, typeof(Image));
        for (int i = 0; i < 5; i++) Ui("Icon" + (i + 1), heartIcons.transform, typeof(Image));
        Label("Text", Ui("price", offer.transform), "");
        Label("Text", Ui("heartamount", offer.transform), "");
        Ui("Sold", pack.transform);
        GameObject removeAds = Ui("RemoveAds", buyMenu.transform, typeof(Button));
        Label("NotBoughtText", removeAds, "");
        Label("BoughtText", removeAds, "");
        Label("RestorePurchaseText", buyMenu, "");
        Label("MoreFunText", buyMenu, "");
        // Two ShopHearts are placed at x = -50 + 100 * i, giving -50 and 50. Each has Distance 100
        // and MoveSpeed 2.
        for (int i = 0; i < 2; i++)
        {
            GameObject shopHeart = Ui("ShopHeart", buyMenu.transform, typeof(Image), typeof(IAPHeart));
            shopHeart.transform.localPosition = new Vector3(-50 + 100 * i, 0, 0);
            shopHeart.GetComponent<IAPHeart>().Distance = 100;
            shopHeart.GetComponent<IAPHeart>().MoveSpeed = 2;
        }
        Ui("Close", buyMenu.transform, typeof(CloseScreenButton));

        GameObject statisticsScreen = Ui("StatisticsScreen", screens.transform);
        Label("StatisticsText", statisticsScreen, "");
        GameObject statisticsList = Ui("StatisticsList", statisticsScreen.transform, typeof(StatisticsList));
        // The template row is a "Row" label whose child "Amount" label starts at "0".
        Label("Amount", Label("Row", statisticsList, "").gameObject, "0");
        Transform funlandSlates = Ui("FunlandCollectionSlates", statisticsScreen.transform).transform;
        Transform minibearSlates = Ui("MinibearCollectionSlates", statisticsScreen.transform).transform;
        Transform johntedSlate = Ui("johnted", funlandSlates).transform, minibearSlate = Ui("minibears", minibearSlates).transform;
        // Five slates, johnted1 to johnted5, go under FunlandCollectionSlates/johnted. The loop
        // below runs i from 1 to 35, so it makes minibear1 to minibear35 under
        // MinibearCollectionSlates/minibears.
        for (int i = 1; i < 6; i++) Ui("johnted" + i, johntedSlate);
        for (int i = 1; i < 36; i++) Ui("minibear" + i, minibearSlate);
        Ui("Close", statisticsScreen.transform, typeof(CloseScreenButton));

        GameObject settingsScreen = Ui("SettingsScreen", screens.transform);
        Button[] settingButtons = new Button[3];
        string[] settingNames = { "MusicButton", "SoundButton", "VibrationButton" };
        // The button order Music, Sound, Vibration here is the index order SettingsScript receives
        // below. Each button has an "On" image child.
        for (int i = 0; i < 3; i++)
        {
            settingButtons[i] = Ui(settingNames[i], settingsScreen.transform, typeof(Button)).GetComponent<Button>();
            Ui("On", settingButtons[i].transform, typeof(Image));
        }
        Ui("Close", settingsScreen.transform, typeof(CloseScreenButton));
        GameObject contactScreen = Ui("ContactScreen", screens.transform);
        Label("ContactUsText", contactScreen, "");
        Label("NeedHelpText", contactScreen, "");
        Ui("Close", contactScreen.transform, typeof(CloseScreenButton));

        GameObject heartScreen = Ui("HeartScreen", screens.transform);
        Label("HeartLevelText", heartScreen, "");
        // The level slider is given to HeartScript, and Show prints its value.
        Slider levelSlider = Ui("LevelSlider", heartScreen.transform, typeof(Slider)).GetComponent<Slider>();
        Label("HeartsLeftText", heartScreen, "");
        Text heartsLeftAmount = Label("HeartsLeftAmountText", heartScreen, "");
        Ui("Close", heartScreen.transform, typeof(CloseScreenButton));

        GameObject achievementScreen = Ui("AchievementScreen", screens.transform);
        GameObject achievementsList = Ui("AchievementsList", achievementScreen.transform, typeof(AchievementsList));
        // The achievement template is an empty label with a Trophy image child coloured grey,
        // (0.5, 0.5, 0.5).
        Ui("Trophy", Label("Achievement", achievementsList, "").transform, typeof(Image)).GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        GameObject googleLogin = Ui("GoogleLoginButton", achievementScreen.transform, typeof(Button));
        GameObject iosLogin = Ui("IOSLoginButton", achievementScreen.transform, typeof(Button));
        Ui("Close", achievementScreen.transform, typeof(CloseScreenButton));

        GameObject languageScreen = Ui("LanguageScreen", screens.transform);
        GameObject languageList = Ui("LanguageList", languageScreen.transform, typeof(LanguageList));
        // The one Option template gets its Flag child wired as FlagImage. LanguageList.Setup runs
        // at the end of Build.
        GameObject option = Ui("Option", languageList.transform, typeof(LanguageOption), typeof(Button));
        option.GetComponent<LanguageOption>().FlagImage = Ui("Flag", option.transform, typeof(Image)).GetComponent<Image>();
        Ui("Close", languageScreen.transform, typeof(CloseScreenButton));
        languageScreen.SetActive(false);

        GameObject presentScreen = Ui("PresentScreen", screens.transform, typeof(SizePingPong));
        Ui("Close", presentScreen.transform, typeof(CloseScreenButton));
        presentScreen.SetActive(false);
        GameObject collectionsScreen = Ui("CollectionsScreen", screens.transform);
        GameObject slates = Ui("Slates", collectionsScreen.transform, typeof(GroupCollectionSlates));
        // The slates are given the item pool's transform, and unavailable items use the colour
        // (0.3, 0.3, 0.3, 1).
        slates.GetComponent<GroupCollectionSlates>().ItemPool = itemPool.transform;
        slates.GetComponent<GroupCollectionSlates>().UnavailableColor = new Color(0.3f, 0.3f, 0.3f, 1);
        GameObject slate = Ui("Slate", slates.transform, typeof(GroupCollectionSlate));
        ((RectTransform)slate.transform).sizeDelta = new Vector2(300, 200);
        // Every slate template refers to the PresentScreen made just above.
        slate.GetComponent<GroupCollectionSlate>().PresentScreen = presentScreen;
        // Each item slot is the "holder" template under itemholders. It has Icon and Check images
        // and an Amount image with a Text child, and SetHolders runs later.
        GameObject slot = Ui("holder", Ui("itemholders", slate.transform).transform, typeof(GroupCollectionItemScript), typeof(Button), typeof(Image));
        Ui("Icon", slot.transform, typeof(Image));
        Ui("Check", slot.transform, typeof(Image));
        Label("Text", Ui("Amount", slot.transform, typeof(Image)), "");
        Text title = Label("titletext", slate, "Ted");
        // The slate title starts as "Ted" and carries five Trophy images in (0.3, 0.3, 0.3).
        for (int i = 0; i < 5; i++) Ui("Trophy", title.transform, typeof(Image)).GetComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f);
        Ui("Close", collectionsScreen.transform, typeof(CloseScreenButton));
        collectionsScreen.SetActive(false);

        GameObject eggScreen = Ui("EggScreen", screens.transform);
        Label("EggReceiveText", eggScreen, "");
        // The Minibear image is handed to EggWinScript as MinibearImage.
        Image minibear = Ui("Minibear", eggScreen.transform, typeof(Image)).GetComponent<Image>();
        Ui("Close", eggScreen.transform, typeof(CloseScreenButton));
        eggScreen.SetActive(false);

        // Inspector values.
        GAMEMANAGER gm = manager.GetComponent<GAMEMANAGER>();
        // The inspector values are assigned only after every object exists, because many fields
        // point at objects made far apart in the tree.
        gm.GrabsAmountText = grabsText;
        gm.LOADINGSCREEN = loadingScreen;
        gm.GameCanvas = gameCanvas.transform;
        gm.MenuCanvas = menuCanvas.transform;
        gm.BuyMenu = buyMenu;
        gm.StatisticsScreen = statisticsScreen;
        gm.SettingsScreen = settingsScreen;
        gm.HomeButton = homeButton;
        gm.RefreshButton = refreshButton;
        gm.Reporter = reporter;

        SoundEffectScript sounds = manager.GetComponent<SoundEffectScript>();
        sounds.AudioPool = audioPool.GetComponent<ObjectPoolCreator>();
        // Each clip is an empty clip named after its sound, made by Clip.
        sounds.ReceiveHeartsClip = Clip("ReceiveHearts");
        sounds.CatchItemClip = Clip("CatchItem");
        sounds.OpenEggClip = Clip("OpenEgg");
        sounds.RemoveHeartsClip = Clip("RemoveHearts");
        sounds.ClickClip = Clip("Click");
        sounds.ClawClip = Clip("Claw");
        // CreditScript writes the saved heart count into this label in Start and again after each
        // save.
        manager.GetComponent<CreditScript>().HeartsAmountText = heartsText;
        manager.GetComponent<StatisticsScript>().FunlandCollectionSlates = funlandSlates;
        manager.GetComponent<StatisticsScript>().MinibearCollectionSlates = minibearSlates;
        // This cast works for the same reason as the others: Ui gave CollectedBanner a
        // RectTransform.
        manager.GetComponent<StatisticsScript>().CollectionCompletedText = (RectTransform)collectedBanner.transform;
        SettingsScript settings = manager.GetComponent<SettingsScript>();
        settings.MusicButton = settingButtons[0];
        settings.SoundButton = settingButtons[1];
        settings.VibrationButton = settingButtons[2];
        settings.ContactScreen = contactScreen;
        // GetComponent on the manager returns the manager's own AudioSource, not one of the pooled
        // children.
        manager.GetComponent<MusicScript>().AudioSource = manager.GetComponent<AudioSource>();
        HeartScript hearts = manager.GetComponent<HeartScript>();
        hearts.HeartScreen = heartScreen;
        hearts.LevelText = levelText;
        hearts.LevelSlider = levelSlider;
        hearts.HeartsLeftText = heartsLeftAmount;
        hearts.LevelUpNotificationPool = levelUps.GetComponent<ObjectPoolCreator>();
        // Level-up notifications are given an end position of (0, 100, 0) and a speed of 5.
        hearts.LevelUpNotificationEndPosition = new Vector3(0, 100, 0);
        hearts.LevelUpNotificationSpeed = 5;
        AchievementsScript achievements = manager.GetComponent<AchievementsScript>();
        achievements.AchievementScreen = achievementScreen;
        achievements.GoogleLoginButton = googleLogin;
        achievements.IOSLoginButton = iosLogin;
        manager.GetComponent<EggWinScript>().EggScreen = eggScreen;
        manager.GetComponent<EggWinScript>().MinibearImage = minibear;
        LanguageScript language = manager.GetComponent<LanguageScript>();
        // The language starts as English, and both fonts and the flag icon are handed over
        // together.
        language.Language = SystemLanguage.English;
        language.Geometric = geometric;
        language.Japanese = japanese;
        language.FlagIcon = flagIcon;
        language.AchievementsList = achievementsList.GetComponent<AchievementsList>();
        TutorialScript tutorial = manager.GetComponent<TutorialScript>();
        tutorial.TutorialScreen = tutorialScreen;
        tutorial.Tutorial1 = tutorials[0];
        tutorial.Tutorial2 = tutorials[1];
        tutorial.Tutorial3 = tutorials[2];

        // POOL is given its own transform.
        pool.GetComponent<GroupCollectionScript>().POOL = pool.transform;
        pool.GetComponent<GroupCollectionScript>().GroupCollectionsScript = panel.GetComponent<GroupCollectionsScript>();
        panel.GetComponent<GroupCollectionsScript>().TrophyNotificationScript = trophyScript;
        MachineScript machineScript = machine.GetComponent<MachineScript>();
        machineScript.ItemPool = itemPool.GetComponent<ItemPool>();
        machineScript.ClawHolderScript = clawHolder.GetComponent<ClawHolderScript>();
        machineScript.CatchParticleSystem = catchParticles.GetComponent<CatchParticleSystem>();
        machineScript.TutorialScript = tutorial;

        ChooseScreenScript chooser = chooseScreen.GetComponent<ChooseScreenScript>();
        // Both the machine cost array and the claw cost array below have four entries: {0, 0, 500,
        // 1000} for machines and {0, 250, 500, 1000} for claws.
        chooser.MachineCosts = new[] { 0, 0, 500, 1000 };
        chooser.CostAmountText = machineCost;
        chooser.BuyClawMachineQuestionScript = machineQuestion.GetComponent<BuyClawMachineQuestionScript>();
        // The chooser and the machine question refer to each other, so both assignments are
        // needed.
        machineQuestion.GetComponent<BuyClawMachineQuestionScript>().ChooseScreenScript = chooser;
        machineQuestion.GetComponent<BuyClawMachineQuestionScript>().OutOfHeartsScreen = outOfHearts;

        ClawStoreScript store = clawStore.GetComponent<ClawStoreScript>();
        store.MachineScript = machineScript;
        store.BuyClawQuestionScript = clawQuestion.GetComponent<BuyClawQuestionScript>();
        store.ClawCosts = new[] { 0, 250, 500, 1000 };
        ClawButtonScript button = clawButton.GetComponent<ClawButtonScript>();
        button.Checkmark = checkmark;
        button.LockScreen = lockScreen;
        button.CreditScript = manager.GetComponent<CreditScript>();
        button.OutOfHeartsScreen = outOfHearts;
        button.BuyMenu = buyMenu;
        // The claw question and the claw store also refer to each other.
        clawQuestion.GetComponent<BuyClawQuestionScript>().ClawStoreScript = store;
        clawQuestion.GetComponent<BuyClawQuestionScript>().OutOfHeartsScreen = outOfHearts;
        achievementsList.GetComponent<AchievementsList>().LanguageScript = language;
        languageList.GetComponent<LanguageList>().LanguageScript = language;

        // The designer's builders.
        machineButtons.GetComponent<ChooseMenu>().CreateButtons();
        // Every child of Buttons is switched off, both the template and those CreateButtons added.
        foreach (Transform machineButton in machineButtons.transform) machineButton.gameObject.SetActive(false);
        // Transform.Find returns null for a missing name, so if CreateButtons did not make
        // children named Funland, Seaworld and Pups, .gameObject throws here.
        chooser.FunlandButton = machineButtons.transform.Find("Funland").gameObject;
        chooser.SeaworldButton = machineButtons.transform.Find("Seaworld").gameObject;
        chooser.PupsButton = machineButtons.transform.Find("Pups").gameObject;
        // The builders are called in this order. SetItemsActive runs twice, once before and once
        // after SetPhysicsMaterialItems.
        store.SetClawButtons();
        slate.GetComponent<GroupCollectionSlate>().SetHolders();
        slates.GetComponent<GroupCollectionSlates>().SetSlates();
        panel.GetComponent<GroupCollectionsScript>().SetChildren();
        statisticsList.GetComponent<StatisticsList>().SetStatsList();
        achievementsList.GetComponent<AchievementsList>().SetAchievementList();
        shop.GetComponent<InAppPurchases>().SetInAppPurchases();
        shop.GetComponent<InAppPurchases>().OrderInAppPurchases();
        languageList.GetComponent<LanguageList>().Setup();
        itemPool.GetComponent<ItemPool>().SetBonesItems();
        itemPool.GetComponent<ItemPool>().SetItemsActive();
        itemPool.GetComponent<ItemPool>().SetPhysicsMaterialItems();
        itemPool.GetComponent<ItemPool>().SetItemsActive();
        itemPool.GetComponent<ItemPool>().SetItemLists();
        // This comes last, after every label has been created, including those the builders add.
        language.FindAllTextObjects();
    }

    static GameObject New(string name, Transform parent, params Type[] components)
    {
        // Passing the component types to the GameObject constructor adds them all when the object
        // is made.
        var go = new GameObject(name, components);
        // Passing false keeps the local values, so positions set afterwards are relative to the
        // parent. A null parent leaves the object as a root.
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// RectTransform is put first so the object gets a RectTransform in place of a plain Transform;
    /// the RectTransform casts in Build rely on this.
    /// </summary>
    static GameObject Ui(string name, Transform parent, params Type[] components) => New(name, parent, With(typeof(RectTransform), components));

    static Text Label(string name, GameObject parent, string text, params Type[] more)
    {
        // Text goes before any extra types, so a label is made of RectTransform, Text and then the
        // extras.
        Text label = Ui(name, parent.transform, With(typeof(Text), more)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    static Type[] With(Type first, Type[] rest)
    {
        // For example, With(typeof(Text), [Gradient]) gives [Text, Gradient]; Ui then turns that
        // into [RectTransform, Text, Gradient].
        var types = new Type[rest.Length + 1];
        types[0] = first;
        rest.CopyTo(types, 1);
        return types;
    }

    /// <summary>
    /// The clip has 11025 samples on one channel at 44100 Hz, which is 0.25 seconds, and is not
    /// streamed.
    /// </summary>
    static AudioClip Clip(string name) => AudioClip.Create(name, 11025, 1, 44100, false);

    // An item with a collider for the prize chute and two bones, as the items are rigged.
    static GameObject Item(GameObject itemPool, string name, ItemScript.Collections collection, int slot)
    {
        GameObject item = New(name, itemPool.transform, typeof(ItemScript), typeof(Rigidbody2D));
        item.GetComponent<ItemScript>().Collection = collection;
        // Items are placed at (slot - 3, -2): slot 1 is at x = -2 and the Egg's slot 6 is at x =
        // 3.
        item.transform.localPosition = new Vector3(slot - 3, -2, 0);
        // ItemCollider is created before Body and Head, so it is the first collider Host.Catch
        // finds.
        GameObject collider = New("ItemCollider", item.transform, typeof(BoxCollider2D));
        collider.tag = "Item";
        // Body and Head each carry a Bone2D, a Rigidbody2D and a collider, a box for Body and a
        // circle for Head.
        GameObject body = New("Body", item.transform, typeof(Anima2D.Bone2D), typeof(Rigidbody2D), typeof(BoxCollider2D));
        New("Head", body.transform, typeof(Anima2D.Bone2D), typeof(Rigidbody2D), typeof(CircleCollider2D));
        return item;
    }
}
