/*
 * Drives the map screen's game logic through the built scene: cat buying, the album, language
 * change, lives, medals, event info, decorations, timers and objects facing the camera. Each test
 * starts from a fresh install unless it passes fresh: false. That option rebuilds the scene over
 * the saved PlayerPrefs and database, the way a relaunch would. Results are read back from
 * PlayerPrefs, GameControll.instance and named scene objects, so a test can check both what was
 * stored and what is shown.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    [Fact]
    public void AMapCatNotOwnedOpensItsWindowWithPriceAndUnlockLevel()
    {
        Play.Start();
        Play.Get<InMapCatPurchase>("CatWindow").SetUpWindow(1, Play.At("CatPivot"));
        // The window grows from zero, so its full scale is checked only after 0.5 seconds.
        Play.Seconds(0.5f);
        Assert.Equal(Vector3.one, Play.At("CatWindow").localScale);
        Assert.Equal("Cat_1", Play.Get<Image>("CatImage").sprite.name);
        // On a fresh install cat 1 is expected to cost 50 and to unlock at level 1.
        Assert.Equal("50", Play.Text("CatPrice"));
        Assert.Equal("1", Play.Text("UnlockNumber"));
        Assert.Equal("Unlocks at level", Play.Text("UnlockText"));
        Assert.True(Play.Active("BuyButtons"));
    }

    [Fact]
    public void BuyingAMapCatTakesThePriceAndShowsTheCatEverywhere()
    {
        Play.Start();
        InMapCatPurchase window = Play.Get<InMapCatPurchase>("CatWindow");
        window.SetUpWindow(1, Play.At("CatPivot"));
        window.BuyCatFromMap();
        // One frame lets the purchase reach the UI. A fresh install holds 100 coins, so buying at
        // 50 leaves 50 and sets the cat's status to 2.
        Host.Frame();
        Assert.Equal(50, PlayerPrefs.GetInt("coins"));
        Assert.Equal("50", Play.Text("Coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("CatStatus_1"));
        Assert.True(Play.Active("Badge"));
        Assert.True(Play.Active("ClaimPanel"));
        Assert.Equal("Mittens", Play.Text("ClaimName"));
        Assert.True(Play.Active("Item1Active"));
        // The spawned cat sits at child index 1 of the pivot and plays an animation picked from
        // this set, so membership is asserted rather than one name.
        Assert.Contains(Play.At("CatPivot").GetChild(1).GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName,
            new[] { "ButtLicking", "Greeting", "Hunting", "LickingHand", "Sitting", "Sleeping", "Standing", "YarnBall" });
        Play.Seconds(0.5f);
        Assert.Equal(Vector3.zero, Play.At("CatWindow").localScale);

        // Setting up an owned cat again must not spawn a second copy or reopen the window, so the
        // child count stays at 2 and the scale at zero.
        window.SetUpWindow(1, Play.At("CatPivot"));
        Host.Frame();
        Assert.Equal(2, Play.At("CatPivot").childCount);
        Assert.Equal(Vector3.zero, Play.At("CatWindow").localScale);
    }

    [Fact]
    public void BuyingAMapCatWithoutEnoughCoinsOpensTheShop()
    {
        Play.Start();
        // With 49 coins, one short of the price, the shop opens instead. Coins, the first cat
        // entry's status and the pivot's children all stay unchanged.
        PlayerPrefs.SetInt("coins", 49);
        InMapCatPurchase window = Play.Get<InMapCatPurchase>("CatWindow");
        window.SetUpWindow(1, Play.At("CatPivot"));
        window.BuyCatFromMap();
        Play.Seconds(0.5f);
        Assert.Equal(Vector3.one, Play.At("Shop").localScale);
        Assert.Equal(49, PlayerPrefs.GetInt("coins"));
        Assert.Equal(0, GameControll.instance.Cats[0].Status);
        Assert.Equal(0, Play.At("CatPivot").childCount);
    }

    [Fact]
    public void SelectingAnAlbumEntryShowsItsDescription()
    {
        Play.Start();
        // Cat 2 is marked owned and the scene is relaunched so the album is rebuilt from the saved
        // status. Item 1 is not owned, so selecting it clears the description.
        PlayerPrefs.SetInt("CatStatus_2", 2);
        Play.Start(fresh: false);
        Play.Get<ItemObject>("Item2").SelectItem();
        Assert.Equal("Sleeps all day.", Play.Text("AlbumDescription"));
        Play.Get<ItemObject>("Item1").SelectItem();
        Assert.Equal("", Play.Text("AlbumDescription"));
    }

    [Fact]
    public void ChangingTheLanguageAsksFirstThenSavesItAndReloads()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        // The UI culture is set to Spanish for this test and restored in finally, so later tests
        // run under the original culture even if an assertion fails.
        CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
        try
        {
            Play.Start();
            LanguagesController languages = Play.Get<LanguagesController>("Languages");
            languages.setWindow();
            // Opening the window twice must still give 13 entries, so a second call must not
            // duplicate the buttons.
            languages.setWindow();
            Transform list = Play.At("LanguageList");
            Assert.Equal(13, list.childCount);
            // Under the Spanish culture, entry 1 rather than entry 0 is marked as selected.
            Assert.True(list.GetChild(1).GetComponent<LanguagesButton>().selectedElement.activeSelf);
            Assert.False(list.GetChild(0).GetComponent<LanguagesButton>().selectedElement.activeSelf);

            list.GetChild(1).GetComponent<LanguagesButton>().changeLanguage();
            Play.Seconds(0.5f);
            Assert.Equal(Vector3.one, Play.At("AreYouSure").localScale);
            // Choosing a language only opens the confirmation. Nothing is saved until
            // yesChangeLanguage, which stores both keys, switches texts at once and requests the
            // Map scene.
            Assert.False(PlayerPrefs.HasKey("SelectedLanguage"));
            languages.yesChangeLanguage();
            Assert.Equal(1, PlayerPrefs.GetInt("SelectedLanguage"));
            Assert.Equal(1, PlayerPrefs.GetInt("DefaultLanguage"));
            Assert.Equal("Llenas", GameControll.instance.dataBase.getInGameText("Full_b"));
            Assert.Equal("Map", SceneManager.requestedScene);
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void LivesShowTheCountAndFullLivesShineAndShakeTheTimer()
    {
        Play.Start();
        // A fresh install has 5 lives, shown as the count with "Full" on the timer.
        Assert.Equal("5", Play.Text("LifesCount"));
        Assert.Equal("Full", Play.Text("LifesTimerText"));
        PlayerPrefs.SetInt("Lifes", 3);
        ReadLifes lifes = Play.Get<ReadLifes>("Lifes");
        lifes.setLifes();
        Assert.Equal("3", Play.Text("LifesCount"));
        // The timer is expected off its place at 0.2 seconds and back at zero by 0.7 seconds.
        lifes.OnFullLifes();
        Assert.True(Play.Active("ShineEffect"));
        Play.Seconds(0.2f);
        Assert.NotEqual(Vector3.zero, Play.At("LifesTimer").localPosition);
        Play.Seconds(0.5f);
        Assert.Equal(Vector3.zero, Play.At("LifesTimer").localPosition);
    }

    [Fact]
    public void TheLivesWindowOpensOnlyUnderFiveLives()
    {
        Play.Start();
        LifeShowGet window = Play.Get<LifeShowGet>("LifesWindow");
        // At 5 lives the call only triggers the shine and leaves the buy option hidden. At 4 lives
        // the window opens.
        window.ShowWindow();
        Assert.True(Play.Active("ShineEffect"));
        Assert.False(Play.Active("BuyLifes"));
        PlayerPrefs.SetInt("Lifes", 4);
        window.ShowWindow();
        Play.Seconds(0.5f);
        Assert.Equal(Vector3.one, Play.At("LifesWindow").localScale);
        Assert.True(Play.Active("BuyLifes"));

        // With the daily ad already used, the video button is disabled and its label drops to half
        // alpha.
        PlayerPrefs.SetInt("dailyad", 1);
        window.activeVideoAd();
        Assert.False(Play.Get<Button>("VideoAd").interactable);
        Assert.Equal(0.5f, Play.Get<Text>("VideoAdLabel").color.a);
    }

    [Fact]
    public void NeedLifeOpensTheLivesWindowAtStart()
    {
        Play.Start();
        // The flag is set before a relaunch. Start must open the lives window with the video ad
        // available, then clear the flag to 0.
        PlayerPrefs.SetInt("NeedLife", 1);
        PlayerPrefs.SetInt("Lifes", 2);
        Play.Start(fresh: false);
        Play.Seconds(0.5f);
        Assert.Equal(Vector3.one, Play.At("LifesWindow").localScale);
        Assert.True(Play.Get<Button>("VideoAd").interactable);
        Assert.Equal(0, PlayerPrefs.GetInt("NeedLife"));
    }

    [Fact]
    public void MedalsBelowTheDailyLevelShineAndTheRestAreGrey()
    {
        // Prefs are cleared by hand so DailyLevel can be set before the first start; fresh: false
        // then keeps it and leaves the database file in place.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("DailyLevel", 2);
        Play.Start(fresh: false);
        // At DailyLevel 2, Medal2 counts as earned (white, no material) and Medal3 does not (the
        // Obscure material).
        Assert.Equal(Color.white, Play.Get<Image>("Medal2").color);
        Assert.Null(Play.Get<Image>("Medal2").material);
        Assert.Equal("Obscure", Play.Get<Image>("Medal3").material.name);
        Assert.Equal("Play every day to earn your medals", Play.Text("LoyalInfo"));
    }

    [Fact]
    public void SpecialEventInfoShowsTheGiftAndCloses()
    {
        Play.Start();
        InfoSpecialEvent info = Play.Get<InfoSpecialEvent>("EventInfo");
        // Index 0 shows 25 coins and icon A. Index 1 shows 50 coins, its own text and icon B,
        // hiding icon A.
        info.ShowInfoWindow(0);
        Assert.Equal("X25", Play.Text("GiftCoins"));
        Assert.True(Play.Active("GiftIconA"));
        info.ShowInfoWindow(1);
        Assert.Equal("X50", Play.Text("GiftCoins"));
        Assert.Equal("Collect the gifts to win 50 coins", Play.Text("GiftText"));
        Assert.False(Play.Active("GiftIconA"));
        Assert.True(Play.Active("GiftIconB"));
        info.CloseInfoWindow();
        Assert.False(Play.Active("GiftsPanel"));
    }

    [Fact]
    public void HolidayDecorationsSlideInAndOutAndASecondCopyGoes()
    {
        Play.Start();
        // Right after start no object named Holiday2 exists, so the second copy is gone by then.
        Assert.Null(Scene.Find("Holiday2"));
        HolidayController holiday = Play.Get<HolidayController>("Holiday");
        // Showing slides the top decoration to -2 and the bottom one to 0 within 0.6 seconds.
        // Hiding returns them to 0 and -4.
        holiday.setUpWindowDecorations(true);
        Play.Seconds(0.6f);
        Assert.Equal(-2f, Play.At("TopDecoration").localPosition.y);
        Assert.Equal(0f, Play.At("BottomDecoration").localPosition.y);
        Assert.NotNull(Play.Get<Image>("BottomDecoration").sprite);
        holiday.setUpWindowDecorations(false);
        Play.Seconds(0.6f);
        Assert.Equal(0f, Play.At("TopDecoration").localPosition.y);
        Assert.Equal(-4f, Play.At("BottomDecoration").localPosition.y);
    }

    [Fact]
    public void OnASquareScreenTheTopDecorationIsRaisedAndStillEndsInPlace()
    {
        // On a 1536 by 2048 screen the top decoration starts raised to 35 and scaled to 1.27.
        // Showing must still land it at -2.
        Play.Start(1536, 2048);
        Assert.Equal(35f, Play.At("TopDecoration").localPosition.y);
        Assert.Equal(1.27f, Play.At("TopDecoration").localScale.x, 3);
        Play.Get<HolidayController>("Holiday").setUpWindowDecorations(true);
        Play.Seconds(0.6f);
        Assert.Equal(-2f, Play.At("TopDecoration").localPosition.y, 3);
    }

    [Fact]
    public void LastWorldSignsAlternateEveryFiveSeconds()
    {
        Play.Start();
        // The DLC sign is shown first and the two signs swap at each 5 second mark.
        Assert.True(Play.Active("DlcSign"));
        Assert.False(Play.Active("EndlessSign"));
        Play.Seconds(5f);
        Assert.False(Play.Active("DlcSign"));
        Assert.True(Play.Active("EndlessSign"));
        Play.Seconds(5f);
        Assert.True(Play.Active("DlcSign"));
    }

    [Fact]
    public void TheJailTurnsAndSlowsToAStop()
    {
        Play.Start();
        float before = Play.Z("Jail");
        Play.Seconds(0.5f);
        Assert.NotEqual(before, Play.Z("Jail"));
        // After stop, 12 seconds give the slowdown time to end. A further second must leave the
        // angle unchanged.
        Play.Get<RotationJail>("Jail").stop();
        Play.Seconds(12f);
        float stopped = Play.Z("Jail");
        Play.Seconds(1f);
        Assert.Equal(stopped, Play.Z("Jail"));
    }

    [Fact]
    public void BackgroundColourAndExtraLargeOffsets()
    {
        Play.Start();
        Assert.Equal(Color.white, Play.Get<Image>("Background").color);
        PlayerPrefs.SetInt("hideBackground", 1);
        // The flag takes effect on a relaunch at 1080 by 2400. One more frame is run before the
        // black colour and the 45 unit offsets are checked.
        Play.Start(1080, 2400, fresh: false);
        Host.Frame();
        Assert.Equal(Color.black, Play.Get<Image>("Background").color);
        Assert.Equal(45f, Play.Get<RectTransform>("Background").offsetMax.y);
        Assert.Equal(-45f, Play.Get<RectTransform>("Background").offsetMin.y);
    }

    [Fact]
    public void PrivacyOpensThePolicyAddress()
    {
        Play.Start();
        Assert.Contains("OpenURL http://www.game-portal.example/privacy", Play.Log(Play.Get<OpenURL>("Privacy").open));
    }

    [Fact]
    public void FirstStartGivesLivesAndCoinsAndResetsClearThem()
    {
        // The first start grants 5 lives and 100 coins. A relaunch with fresh: false must not
        // grant them again, so 30 coins stay.
        Play.Start();
        Assert.Equal(5, PlayerPrefs.GetInt("Lifes"));
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
        PlayerPrefs.SetInt("coins", 30);
        Play.Start(fresh: false);
        Assert.Equal(30, PlayerPrefs.GetInt("coins"));
        Reset reset = Play.Get<Reset>("GameControll");
        // reset zeroes the coins and the first-time flag. resetAll goes further and removes the
        // lives key.
        reset.reset();
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("FirstTime"));
        reset.resetAll();
        Assert.False(PlayerPrefs.HasKey("Lifes"));
    }

    [Fact]
    public void TheSpecialEventTimerCountsDownAndEndsTheEvent()
    {
        Play.Start();
        Reset reset = Play.Get<Reset>("GameControll");
        // runSE(2) starts a two-second countdown that is also saved in PlayerPrefs. When it
        // reaches zero the event is marked ended and the timer is hidden.
        reset.runSE(2);
        Assert.True(Play.Active("EventTimer"));
        Assert.Equal("00:02", Play.Text("EventTimerText"));
        Play.Seconds(1f);
        Assert.Equal("00:01", Play.Text("EventTimerText"));
        Assert.Equal(1, PlayerPrefs.GetInt("segundosRelojSE"));
        Play.Seconds(1f);
        Assert.Equal(1, PlayerPrefs.GetInt("EventEnded"));
        Assert.False(Play.Active("EventTimer"));

        // resetSE resets the display to one minute. After hideSE, two seconds pass without
        // counting down and the ended flag reads 0.
        reset.resetSE();
        Assert.Equal("01:00", Play.Text("EventTimerText"));
        reset.hideSE();
        Play.Seconds(2f);
        Assert.False(Play.Active("EventTimer"));
        Assert.Equal("01:00", Play.Text("EventTimerText"));
        Assert.Equal(0, PlayerPrefs.GetInt("EventEnded"));
    }

    [Fact]
    public void VisibleMapObjectsTurnTowardTheCamera()
    {
        Play.Start();
        // The tree starts at 45 degrees. With the camera moved to (-5, 5, -10) and the house
        // sprite hidden, turning gives tree 90, house 135 and rock 0.
        Assert.Equal(45f, Play.Z("Tree"), 2);
        Play.At("Camera").position = new Vector3(-5f, 5f, -10f);
        Scene.Find("HouseSprite").SetActive(false);
        Play.Get<LookAtCameraMapObject>("MapObjects").MakeObjectsLook();
        Assert.Equal(90f, Play.Z("Tree"), 2);
        Assert.Equal(135f, Play.Z("House"), 2);
        Assert.Equal(0f, Play.Z("Rock"), 2);
    }

    [Fact]
    public void EvenPlacedMapObjectsAreMirrored()
    {
        // Only the scene is built, without a prefs reset or a startup frame, so isEven is set
        // before the first frame runs. The tree is then mirrored on y while keeping its 45 degree
        // angle.
        Scene.Build();
        Play.Get<LookAtCameraMapObject>("MapObjects").isEven = true;
        Host.Frame();
        Assert.Equal(-1f, Play.At("Tree").localScale.y);
        Assert.Equal(45f, Play.Z("Tree"), 2);
    }
}
