/*
 * Build rebuilds the map scene from nothing. It empties the root list, creates four inactive
 * roots, hangs objects and components under them with Node and Add, and wires each component's
 * fields directly, or with Set for non-public ones. Only the final loop activates the roots, in
 * creation order, so the GameControll root wakes before Camera, Canvas and Map. Find then searches
 * this hierarchy for the command loop, including inactive objects.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's map scene as the Unity editor would hold it: every script of src/ on its objects, wired
/// as the inspector would, then activated root by root (Awake, OnEnable).
/// </summary>
public static class Scene
{
    public static readonly List<GameObject> roots = new List<GameObject>();

    public static void Build()
    {
        // Build may run again; Host.Unload comes first, and the old roots are then dropped from
        // the list, so Find never sees two scenes.
        Host.Unload();
        roots.Clear();
        // The scene name is set before any component is added or wakes.
        SceneManager.activeSceneName = "Map";
        // The roots are made in this order, and the final loop activates them in the same order.
        Transform game = Root("GameControll"), camera = Root("Camera"), canvas = Root("Canvas"), map = Root("Map");

        GameControll control = game.gameObject.AddComponent<GameControll>();
        // The level is set before activation, so GameControll's Awake already sees 1.
        control.level = 1;
        // These five are added bare, with no fields wired.
        foreach (Type type in new[] { typeof(QuickSDKTools), typeof(EventHandleQSDK), typeof(SellItemIAP_Promo), typeof(ReloadEvent), typeof(Reset) })
            game.gameObject.AddComponent(type);
        // Sound and CameraControll hang under the GameControll root, but GameHuds and its panel
        // hang under the canvas, linked only through these fields.
        control.soundControll = Add<SoundControll>(game, "Sound");
        control.soundControll.cameraShuter = new AudioClip { name = "CameraShutter" };
        control.cameraControll = Add<CameraControll>(game, "CameraControll");
        control.cameraControll.gameHuds = Add<GameHuds>(canvas, "GameHuds");
        control.cameraControll.gameHuds.conditionsBackPanel = Add<Image>(canvas, "ConditionsBackPanel");

        // The tag and the Camera component are on the same root whose Camera ScreenBottom reads
        // later with GetComponent.
        camera.gameObject.tag = "MainCamera";
        camera.position = new Vector3(0f, 0f, -10f);
        camera.gameObject.AddComponent<Camera>();
        ScreenShoot screenShoot = camera.gameObject.AddComponent<ScreenShoot>();
        // ShareItems starts inactive, so its components stay asleep after the canvas activates.
        screenShoot.enableItems = new[] { Node(canvas, "ShareItems", false) };
        screenShoot.disableItems = new[] { Node(canvas, "PhotoButton") };

        // Passing RectTransform makes Node build the object with it from the start instead of
        // adding it later.
        Node(canvas, "Background", true, typeof(RectTransform), typeof(Image), typeof(RemoveBackground));
        GiftsManager gifts = Add<GiftsManager>(canvas, "Gifts");
        gifts.coinsText = Add<Text>(canvas, "Coins");
        // Resources.Load gives null when no such prefab exists, and the field then stays null.
        gifts.particulePrefab = Resources.Load<GameObject>("Particles/CatParticle");

        // Lives counter, its refill timer and the lives window.
        ReadLifes lifes = Add<ReadLifes>(canvas, "Lifes");
        lifes.gameObject.tag = "Lifes";
        lifes.lifes = Add<Text>(lifes.transform, "LifesCount");
        lifes.UnlimitedImage = Node(lifes.transform, "Unlimited");
        // The refill timer object carries a UIObjectShaker and the "Timer" tag.
        lifes.timer = Node(lifes.transform, "LifesTimer", true, typeof(UIObjectShaker));
        lifes.timer.tag = "Timer";
        lifes.timerPrincipal = Add<Text>(lifes.timer.transform, "LifesTimerText");
        UIUVShineController shine = Add<UIUVShineController>(lifes.transform, "Shine");
        shine.shine = Node(shine.transform, "ShineEffect", false);
        // shineController is non-public, so it is set through reflection.
        Set(lifes, "shineController", shine);
        LifeShowGet lifeWindow = Add<LifeShowGet>(canvas, "LifesWindow", typeof(BuyLife), typeof(WindowAnimation));
        // Windows start at scale zero, so WindowAnimation.ShowWindow, which scales to 1, is what
        // opens them.
        lifeWindow.transform.localScale = Vector3.zero;
        lifeWindow.btnBuyLifes = Node(lifeWindow.transform, "BuyLifes", false, typeof(Button));
        Add<Text>(lifeWindow.btnBuyLifes.transform, "BuyLifesLabel");
        lifeWindow.btnVideoAd = Add<Button>(lifeWindow.transform, "VideoAd");
        Add<Text>(lifeWindow.btnVideoAd.transform, "VideoAdLabel");
        // The refill timer text sits inside the lives window but is driven through the lives
        // counter.
        lifes.timerRefilWindow = Add<Text>(lifeWindow.transform, "RefillTimer");
        lifeWindow.Highligth = lifes;

        // Album, shop and the map cat window.
        AlbumController album = Add<AlbumController>(canvas, "Album");
        album.UINotifications = Add<UINotifications>(album.transform, "AlbumButton");
        album.UINotifications.badge = Node(album.UINotifications.transform, "Badge", false);
        album.CatParticuleObject = Node(album.transform, "CatParticles", false);
        album.CatPickUp = Add<CatPickUp>(album.transform, "ClaimPanel");
        // The claim panel is switched off after it is made, so CatPickUp stays asleep until
        // ClaimCat activates it.
        album.CatPickUp.gameObject.SetActive(false);
        album.CatPickUp.catPhoto = Add<Image>(album.CatPickUp.transform, "ClaimPhoto");
        album.CatPickUp.catName = Add<Text>(album.CatPickUp.transform, "ClaimName");
        album.items = new ItemObject[3];
        // Three entries named Item1 to Item3; for i = 0 the parts are Item1Background, Item1Active
        // and so on. AlbumController fills only as many as there are cats.
        for (int i = 0; i < 3; i++)
        {
            ItemObject item = album.items[i] = Add<ItemObject>(album.transform, "Item" + (i + 1));
            item.Background = Add<Image>(item.transform, "Item" + (i + 1) + "Background");
            item.ActiveElements = Node(item.transform, "Item" + (i + 1) + "Active");
            item.InactiveElements = Node(item.transform, "Item" + (i + 1) + "Inactive");
            item.ItemImage = Add<Image>(item.transform, "Item" + (i + 1) + "Image");
            item.IndicadorOne = Add<Image>(item.transform, "Item" + (i + 1) + "New");
            item.IndicadorTwo = Add<Image>(item.transform, "Item" + (i + 1) + "Seen");
        }
        album.descriptionText = Add<Text>(album.transform, "AlbumDescription");
        WindowAnimation shop = Add<WindowAnimation>(canvas, "Shop");
        shop.transform.localScale = Vector3.zero;
        // The cat window carries its own WindowAnimation and also references the shop and album,
        // both built above.
        InMapCatPurchase catWindow = Add<InMapCatPurchase>(canvas, "CatWindow", typeof(WindowAnimation));
        catWindow.transform.localScale = Vector3.zero;
        catWindow.catImage = Add<Image>(catWindow.transform, "CatImage");
        catWindow.priceText = Add<Text>(catWindow.transform, "CatPrice");
        catWindow.LevelUnlockNumber = Add<Text>(catWindow.transform, "UnlockNumber");
        catWindow.LevelUnlockText = Add<Text>(catWindow.transform, "UnlockText");
        catWindow.unlockElements = Node(catWindow.transform, "UnlockElements");
        catWindow.prizeElemnts = Node(catWindow.transform, "PriceElements");
        catWindow.buttonsLayounts = Node(catWindow.transform, "BuyButtons");
        catWindow.shopWindow = shop;
        catWindow.albumWindow = album;

        // Languages list, with the button prefab kept under an inactive holder.
        LanguagesController languages = Add<LanguagesController>(canvas, "Languages");
        // The template button lives under an inactive Prefabs holder, so its own components stay
        // asleep while it serves as SelectButton.
        LanguagesButton button = Add<LanguagesButton>(Node(canvas, "Prefabs", false).transform, "LanguageButton");
        button.lengText = Add<Text>(button.transform, "LanguageName");
        button.selectedElement = Node(button.transform, "LanguageSelected", false);
        languages.SelectButton = button.gameObject;
        languages.scrollView = Node(languages.transform, "LanguageList");
        languages.loadingwin = Node(languages.transform, "Loading", false, typeof(Loading));
        languages.areyouSureWindoiw = Add<WindowAnimation>(languages.transform, "AreYouSure");
        languages.areyouSureWindoiw.transform.localScale = Vector3.zero;

        InfoDailyText daily = Add<InfoDailyText>(canvas, "DailyInfo");
        daily.LoyalText = Add<Text>(daily.transform, "LoyalText");
        daily.InfoOne = Add<Text>(daily.transform, "LoyalInfo");
        // MedalImages and ObscureMaterial are non-public, hence Set; the medals are three Images
        // under DailyInfo.
        Set(daily, "MedalImages", new[] { Add<Image>(daily.transform, "Medal1"), Add<Image>(daily.transform, "Medal2"), Add<Image>(daily.transform, "Medal3") });
        Set(daily, "ObscureMaterial", new Material { name = "Obscure" });

        InfoSpecialEvent eventInfo = Add<InfoSpecialEvent>(canvas, "EventInfo");
        eventInfo.GiftsPanel = Node(eventInfo.transform, "GiftsPanel", false);
        eventInfo.DesText = Add<Text>(eventInfo.GiftsPanel.transform, "GiftText");
        eventInfo.CoinsText = Add<Text>(eventInfo.GiftsPanel.transform, "GiftCoins");
        // Each of these three arrays holds two objects under the hidden GiftsPanel.
        eventInfo.GifsIcons = new[] { Node(eventInfo.GiftsPanel.transform, "GiftIconA"), Node(eventInfo.GiftsPanel.transform, "GiftIconB") };
        eventInfo.RewardsIcons = new[] { Node(eventInfo.GiftsPanel.transform, "RewardIconA"), Node(eventInfo.GiftsPanel.transform, "RewardIconB") };
        eventInfo.HowManyTest = new[] { Node(eventInfo.GiftsPanel.transform, "HowManyA"), Node(eventInfo.GiftsPanel.transform, "HowManyB") };

        TimerSpecialEvent timer = Add<TimerSpecialEvent>(canvas, "TimerDirector");
        // The event timer object starts inactive; TimerSpecialEvent.showTimer is what turns it on.
        timer.gameObject.tag = "TimerDirector";
        timer.timerObject = Node(timer.transform, "EventTimer", false);
        timer.timerText = Add<Text>(timer.timerObject.transform, "EventTimerText");

        // Holiday decorations; the second copy destroys itself on Awake.
        GameObject top = Node(canvas, "TopDecoration"), bottom = Node(canvas, "BottomDecoration", true, typeof(Image));
        bottom.transform.localPosition = new Vector3(0f, -4f, 0f);
        foreach (string name in new[] { "Holiday", "Holiday2" })
        {
            HolidayController holiday = Add<HolidayController>(canvas, name);
            Set(holiday, "topWindowElement", top);
            Set(holiday, "bottomWindowElement", bottom);
            Set(holiday, "holidaySprites", new[] { new Sprite { name = "Christmas" }, new Sprite { name = "Halloween" } });
            Set(holiday, "TimeCurve", AnimationCurve.Linear(0f, 0f, 1f, 1f));
        }

        Add<OpenURL>(canvas, "Privacy");
        RewardClaim claim = Add<RewardClaim>(canvas, "RewardClaim");
        claim.windowRew = Node(claim.transform, "RewardWindow");
        claim.blockPanel = Node(claim.transform, "BlockPanel");
        RewardReader reward = Add<RewardReader>(canvas, "Reward");
        reward.rewardPivot = Node(reward.transform, "RewardPivot").transform;
        reward.rewardImage = Add<Image>(reward.rewardPivot, "RewardImage");
        reward.rewardText = Add<Text>(reward.transform, "RewardText");
        reward.rewardImageTarget = Node(reward.transform, "RewardTarget").transform;
        // The reward target sits at (200, 400) and the sample's out position at y -1000, away from
        // the origin where other objects start.
        reward.rewardImageTarget.localPosition = new Vector3(200f, 400f, 0f);
        // Stars starts both inactive and at scale zero.
        Node(canvas, "Stars", false, typeof(ScaleRewardStars)).transform.localScale = Vector3.zero;
        Sample sample = Add<Sample>(canvas, "Sample");
        sample.window = Node(sample.transform, "SampleWindow").transform;
        sample.windowIn = Node(sample.transform, "SampleIn").transform;
        sample.windowOut = Node(sample.transform, "SampleOut").transform;
        sample.windowOut.localPosition = new Vector3(0f, -1000f, 0f);

        // The map: levels, objects that face the camera, jail, ring, signs and the cat pivot.
        foreach (int level in new[] { 1, 3 })
        {
            RunLevel run = Add<RunLevel>(map, "Level" + level);
            run.level = level;
            run.typeLevel = "Level";
            run.runGame = true;
            run.mapa = map.gameObject;
        }
        LookAtCameraMapObject look = Add<LookAtCameraMapObject>(map, "MapObjects");
        // Tree and House are moved below and to either side and get a child with a Renderer; Rock
        // stays at the origin with no child.
        look.MovingObjects = new[] { Node(look.transform, "Tree"), Node(look.transform, "House"), Node(look.transform, "Rock") };
        look.MovingObjects[0].transform.localPosition = new Vector3(-5f, -5f, 0f);
        look.MovingObjects[1].transform.localPosition = new Vector3(5f, -5f, 0f);
        Node(look.MovingObjects[0].transform, "TreeSprite", true, typeof(Renderer));
        Node(look.MovingObjects[1].transform, "HouseSprite", true, typeof(Renderer));
        RotationJail jail = Add<RotationJail>(map, "Jail");
        jail.jaula1 = Node(jail.transform, "Cage1").transform;
        jail.jaula2 = Node(jail.transform, "Cage2").transform;
        jail.jaula3 = Node(jail.transform, "Cage3").transform;
        jail.myCamera = camera;
        // Ring carries both RotationPingPong and RingSwapper, and only initialDir is wired.
        Add<RotationPingPong>(map, "Ring", typeof(RingSwapper)).initialDir = true;
        LastWorldSignal signal = Add<LastWorldSignal>(map, "LastWorld");
        Set(signal, "EndlessSign", Node(signal.transform, "EndlessSign"));
        Set(signal, "DlcSign", Node(signal.transform, "DlcSign"));
        MapCatGiftController gift = Add<MapCatGiftController>(map, "CatGift");
        gift.index = 1;
        // CatPivot is a direct child of the map, not of CatGift.
        gift.pivotSpawn = Node(map, "CatPivot").transform;
        ScreenBottom bottomOfScreen = Add<ScreenBottom>(map, "ScreenBottom", typeof(ReadReward));
        // This finds the Camera added to the camera root earlier.
        bottomOfScreen.cam = camera.GetComponent<Camera>();
        bottomOfScreen.world = map.gameObject;

        // Objects created inactive stay inactive here, so their components do not wake with their
        // root.
        foreach (GameObject root in roots) root.SetActive(true);
    }

    /// <summary>
    /// The first object of that name, active or not, in scene order.
    /// </summary>
    public static GameObject Find(string name)
    {
        // Depth-first preorder: roots are pushed in reverse so the first root pops first, and
        // children likewise. With roots A (children a1, a2) and B, the order is A, a1 and its
        // subtree, a2, B. Duplicate names resolve to the earliest in that order.
        Stack<Transform> open = new Stack<Transform>();
        for (int i = roots.Count - 1; i >= 0; i--) open.Push(roots[i].transform);
        while (open.Count > 0)
        {
            Transform node = open.Pop();
            if (node.gameObject.name == name) return node.gameObject;
            for (int i = node.childCount - 1; i >= 0; i--) open.Push(node.GetChild(i));
        }
        // No match gives null; Program.Find turns that into an error.
        return null;
    }

    static Transform Root(string name)
    {
        GameObject root = new GameObject(name);
        // The root is switched off before anything is added beneath it, so nothing under it wakes
        // until Build's last loop.
        root.SetActive(false);
        roots.Add(root);
        return root.transform;
    }

    // Makes an object under parent with the components added; they wake when the scene is activated.
    static GameObject Node(Transform parent, string name, bool active = true, params Type[] components)
    {
        // Only RectTransform goes to the constructor, so the object starts with it in place of a
        // plain Transform; every other type is added afterwards.
        GameObject node = new GameObject(name, Array.FindAll(components, t => t == typeof(RectTransform)));
        // An object made inactive here stays asleep even after its root activates.
        node.SetActive(active);
        node.transform.parent = parent;
        foreach (Type type in components)
            if (type != typeof(RectTransform)) node.AddComponent(type);
        return node;
    }

    static T Add<T>(Transform parent, string name, params Type[] more) where T : Component
    {
        GameObject node = Node(parent, name);
        T made = node.AddComponent<T>();
        // The extra types go on the same object, after T.
        foreach (Type type in more) node.AddComponent(type);
        return made;
    }

    /// <summary>
    /// Only non-public instance fields declared on the runtime type are found. A wrong name makes
    /// GetField return null, and the call then throws NullReferenceException.
    /// </summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
