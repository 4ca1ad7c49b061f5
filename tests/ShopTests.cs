/*
 * Covers the product catalogue, sign-in and payment logging, texts by selected language, running
 * levels against the char counts stored in the database, and one-time database setup. Most tests
 * start from a fresh install and read results from PlayerPrefs, the database, the requested scene
 * or logged text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ShopTests
{
    [Fact]
    public void CatalogueFindsProductsById()
    {
        // The catalogue is static, so no scene is needed. An unknown id gives null, and a random
        // product is the same instance that a lookup by its id returns.
        Assert.Equal(6.0d, CListProduct.getProdutById("coins_2").Price);
        Assert.Null(CListProduct.getProdutById("coins_99"));
        CProduct random = CListProduct.getProdutRandom();
        Assert.Same(random, CListProduct.getProdutById(random.Id));
    }

    [Fact]
    public void LoginSignsInALocalUser()
    {
        Play.Start();
        Assert.False(QuickSDKTools.getUsrLogin());
        QuickSDKTools.Instance.onLogin();
        Assert.True(QuickSDKTools.getUsrLogin());
        Assert.Equal("local", QuickSDKTools.Instance.UserInf.uid);
    }

    [Fact]
    public void BuyingSignsInFirstAndTheUnpaidOrderIsLogged()
    {
        Play.Start();
        // Buying without a session signs in first. Because payment is unpaid after Start, the
        // order is logged as failed, and an unknown product id logs no payment at all.
        string log = Play.Log(() => QuickSDKTools.Instance.buyItem("coins_1"));
        Assert.Contains("onLoginSuccess", log);
        Assert.Contains("onPayFailed : quicksdk.PayResult : local;coins_1", log);
        Assert.DoesNotContain("onPay", Play.Log(() => QuickSDKTools.Instance.buyItem("coins_99")));
        Assert.Contains(": cporderidzzw", Play.Log(QuickSDKTools.Instance.onBuyItem));
        Assert.False(PlayerPrefs.HasKey("coins1"));
    }

    [Fact]
    public void APaidPromoIsRecordedAndResetPromosClearsIt()
    {
        Play.Start();
        // With payment answered as paid, buying the promo records it under promo1 until
        // resetPromos removes the key.
        quicksdk.QuickSDK.getInstance().answersPaid = true;
        QuickSDKTools.Instance.buyItem("promo_1");
        Assert.Equal(1, PlayerPrefs.GetInt("promo1"));
        Play.Get<Reset>("GameControll").resetPromos();
        Assert.False(PlayerPrefs.HasKey("promo1"));
    }

    [Fact]
    public void TextsFollowTheSelectedLanguageAndFallBackToEnglish()
    {
        Play.Start();
        // Language 1 gives the Spanish text. Language 2 has no text for this key, so it falls back
        // to English.
        PlayerPrefs.SetInt("SelectedLanguage", 1);
        Play.Start(fresh: false);
        Assert.Equal("Ranking de lealtad", Play.Text("LoyalText"));
        PlayerPrefs.SetInt("SelectedLanguage", 2);
        Play.Start(fresh: false);
        Assert.Equal("Loyalty ranking", Play.Text("LoyalText"));
    }

    [Fact]
    public void RunningALevelSpendsItsCharsAndLoadsIt()
    {
        Play.Start();
        // Running level 1 leaves 7 Red and 3 Blue chars, marks the game as in progress with a
        // start time, and requests the Level scene.
        Play.Get<RunLevel>("Level1").runLevel();
        Dictionary<string, CharClass> chars = SQLiteQueriesClass.getChars();
        Assert.Equal(7, chars["Red"].Cant);
        Assert.Equal(3, chars["Blue"].Cant);
        Assert.Equal(1, PlayerPrefs.GetInt("inGame"));
        Assert.NotEqual("", PlayerPrefs.GetString("tiempoJuego"));
        Assert.Equal("Level", SceneManager.requestedScene);
    }

    [Fact]
    public void ALevelNeedingMoreCharsThanOwnedDoesNotRun()
    {
        Play.Start();
        // The level is set beforehand to show that a refused run leaves it at 2. With only 2 Green
        // owned, level 3 must not run or spend anything.
        GameControll.instance.level = 2;
        Play.Get<RunLevel>("Level3").runLevel();
        Assert.Equal(2, SQLiteQueriesClass.getChars()["Green"].Cant);
        Assert.Equal(0, PlayerPrefs.GetInt("inGame"));
        Assert.Equal(2, GameControll.instance.level);
    }

    [Fact]
    public void TheSpecialEventTableIsEmptiedOnceOnly()
    {
        Play.Start();
        // The first start empties the table and sets SegundoEvento. A row inserted afterwards
        // survives a relaunch, so the emptying runs only once.
        Assert.Empty(DataBase.Query("SELECT * FROM SpecialEvent"));
        Assert.Equal(1, PlayerPrefs.GetInt("SegundoEvento"));
        DataBase.Query("INSERT INTO SpecialEvent VALUES (1, 0)");
        Play.Start(fresh: false);
        Assert.Single(DataBase.Query("SELECT * FROM SpecialEvent"));
    }

    [Fact]
    public void ACatIsForSaleOnceTheHighestLevelReachesItsUnlockLevel()
    {
        Play.Start();
        InMapCatPurchase window = Play.Get<InMapCatPurchase>("CatWindow");
        window.SetUpWindow(3, Play.At("CatPivot"));
        Assert.False(Play.Active("BuyButtons"));
        Assert.True(Play.Active("UnlockElements"));
        // Inserting a level-5 row raises the highest level reached to cat 3's unlock level, so the
        // same setup now shows the price and buy buttons.
        DataBase.Query("INSERT INTO Levels VALUES (5)");
        window.SetUpWindow(3, Play.At("CatPivot"));
        Assert.True(Play.Active("BuyButtons"));
        Assert.True(Play.Active("PriceElements"));
        Assert.False(Play.Active("UnlockElements"));
    }
}
