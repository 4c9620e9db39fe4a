/*
 * Each test starts a GameHost and builds one object holding Text, Image and Button through
 * MakeWidgetObject. It adds a widget, points the widget's Text at that object's Text where the
 * widget has such a field, and fires Button.onClick by hand, since nothing here dispatches input.
 * It then checks the profile, the widget's text and colour, and the context on top of
 * ContextManager. The asserts show a fresh profile starting with 2 ad credits and 500 coins, and
 * every sum below is traced from those.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZendaRa;

/// <summary>
/// Ad credits, coins and purchases: each widget through its Init and a click on the
/// Button on its own object, as the screens join them.
/// </summary>
public class AdsAndCoinsTests
{
    [Fact]
    public void WatchAdsButtonClickAddsOneCreditAndCallsBack()
    {
        using (GameHost host = new GameHost().Start())
        {
            GameObject go = MakeWidgetObject(host, "WatchAds");
            int calls = 0;
            go.AddComponent<ButtonWatchAds>().Init("19", () => calls++);

            go.GetComponent<Button>().onClick.Invoke();

            Assert.Equal(3, host.Player.Ads);
            Assert.Equal(1, calls);
        }
    }

    [Fact]
    public void AdsButtonClickSpendsAdsNeedAndCallsBack()
    {
        using (GameHost host = new GameHost().Start())
        {
            GameObject go = MakeWidgetObject(host, "Ads");
            ButtonAds widget = go.AddComponent<ButtonAds>();
            // The Text is wired before Init, and the asserts after Init show Init writing AdsNeed
            // into it and colouring it.
            widget.adsCoinText = go.GetComponent<Text>();
            int calls = 0;
            widget.Init(new ZendaRaObject { AdsNeed = 2 }, () => calls++);
            Assert.Equal("2", widget.adsCoinText.text);
            // Green because the 2 credits meet AdsNeed 2.
            Assert.Equal(Color.green, widget.adsCoinText.color);

            go.GetComponent<Button>().onClick.Invoke();

            // 2 credits less AdsNeed 2 leaves 0.
            Assert.Equal(0, host.Player.Ads);
            Assert.Equal(1, calls);
        }
    }

    [Fact]
    public void AdsButtonShortOfCreditsPushesTip20SpendsNothingAndItsColourFollowsRefreshAds()
    {
        using (GameHost host = new GameHost().Start())
        {
            GameObject go = MakeWidgetObject(host, "Ads");
            ButtonAds widget = go.AddComponent<ButtonAds>();
            widget.adsCoinText = go.GetComponent<Text>();
            int calls = 0;
            widget.Init(new ZendaRaObject { AdsNeed = 3 }, () => calls++);
            // Red because 2 credits fall short of AdsNeed 3.
            Assert.Equal(Color.red, widget.adsCoinText.color);
            // The top context is kept so AssertTipPushed can tell a newly pushed tip from one
            // already on top.
            BaseContext before = Singleton<ContextManager>.Instance.PeekOrNull();

            go.GetComponent<Button>().onClick.Invoke();

            // Refused: the credits stay at 2 and the callback never runs.
            Assert.Equal(2, host.Player.Ads);
            Assert.Equal(0, calls);
            AssertTipPushed(before, "20");

            // The colour changes when Ads is set on the profile, without another Init: 3 meets
            // AdsNeed 3 and gives green, 1 falls short and gives red.
            host.Player.Ads = 3;
            Assert.Equal(Color.green, widget.adsCoinText.color);
            host.Player.Ads = 1;
            Assert.Equal(Color.red, widget.adsCoinText.color);
        }
    }

    [Fact]
    public void CoinButtonClickSpendsGoldNeedAndCallsBack()
    {
        using (GameHost host = new GameHost().Start())
        {
            GameObject go = MakeWidgetObject(host, "Coin");
            ButtonCoin widget = go.AddComponent<ButtonCoin>();
            widget.coinText = go.GetComponent<Text>();
            int calls = 0;
            widget.Init(new ZendaRaObject { GoldNeed = 200 }, () => calls++);
            Assert.Equal("200", widget.coinText.text);

            go.GetComponent<Button>().onClick.Invoke();

            // 500 coins less GoldNeed 200 leaves 300.
            Assert.Equal(300, host.Player.Coins);
            Assert.Equal(1, calls);
        }
    }

    [Fact]
    public void CoinButtonTurnsRedBelowGoldNeedThenPushesTip14AndSpendsNothing()
    {
        using (GameHost host = new GameHost().Start())
        {
            GameObject go = MakeWidgetObject(host, "Coin");
            ButtonCoin widget = go.AddComponent<ButtonCoin>();
            widget.coinText = go.GetComponent<Text>();
            int calls = 0;
            // 500 coins cover GoldNeed 300, so the text starts green.
            widget.Init(new ZendaRaObject { GoldNeed = 300 }, () => calls++);
            Assert.Equal(Color.green, widget.coinText.color);
            Button button = go.GetComponent<Button>();

            button.onClick.Invoke();
            // 500 - 300 = 200, now below GoldNeed 300, so the text turns red.
            Assert.Equal(200, host.Player.Coins);
            Assert.Equal(Color.red, widget.coinText.color);

            BaseContext before = Singleton<ContextManager>.Instance.PeekOrNull();
            button.onClick.Invoke();

            // The second click is refused with tip "14": coins stay at 200 and the callback count
            // stays at 1.
            Assert.Equal(200, host.Player.Coins);
            Assert.Equal(1, calls);
            AssertTipPushed(before, "14");
        }
    }

    [Fact]
    public void ButtonsEnabledWithoutInitLetCreditsAndCoinsChangeAndBeSaved()
    {
        // The folder outlives the first host so that a second host can load what the first one
        // saved.
        string folder;
        using (GameHost host = new GameHost().Start())
        {
            folder = host.SaveFolder;
            GameObject go = MakeWidgetObject(host, "Unbound");
            // Both widgets are enabled without Init; setting Ads and Coins afterwards must still
            // work.
            go.AddComponent<ButtonAds>();
            go.AddComponent<ButtonCoin>();

            host.Player.Ads = 5;
            host.Player.Coins = 42;
        }
        // Pointing the new host at the old folder makes it load the first run's saved profile
        // instead of a fresh one.
        using (GameHost host = new GameHost(folder).Start())
        {
            Assert.Equal(5, host.Player.Ads);
            Assert.Equal(42, host.Player.Coins);
        }
    }

    [Fact]
    public void IapButtonShowsPriceTagAndUnpaidClickGrantsNothing()
    {
        using (GameHost host = new GameHost().Start())
        {
            GameObject go = MakeWidgetObject(host, "Iap");
            ButtonIap widget = go.AddComponent<ButtonIap>();
            widget.priceText = go.GetComponent<Text>();
            // Product "2" from the game data carries the price tag "$4.99".
            widget.Init(GameData.Instance.iapProductDictionary["2"]);
            Assert.Equal("$4.99", widget.priceText.text);

            go.GetComponent<Button>().onClick.Invoke();

            // Without AnswerPaid(true) the store does not report payment, so the coins stay at
            // 500.
            Assert.Equal(500, host.Player.Coins);
        }
    }

    [Fact]
    public void PaidPurchaseAddsTheRechargeDiamondCountToCoins()
    {
        using (GameHost host = new GameHost().Start())
        {
            GameObject go = MakeWidgetObject(host, "Iap");
            ButtonIap widget = go.AddComponent<ButtonIap>();
            widget.priceText = go.GetComponent<Text>();
            IapProduct product = GameData.Instance.iapProductDictionary["3"];
            widget.Init(product);
            // Payment is switched on only around the click. It is reset in finally because Store
            // is reached through the type and outlives this test.
            StorePlugin.Store.AnswerPaid(true);
            try
            {
                go.GetComponent<Button>().onClick.Invoke();
            }
            finally
            {
                StorePlugin.Store.AnswerPaid(false);
            }

            // The coins granted come from the recharge entry keyed by the product's ObjectId: 500
            // + 1200 = 1700.
            int diamonds = GameData.Instance.rechargeDataDictionary[product.ObjectId].diamondCount;
            Assert.Equal(1200, diamonds);
            Assert.Equal(500 + diamonds, host.Player.Coins);
        }
    }

    [Fact]
    public void AdsDisplayButtonAddsOneCreditAndShowsItButNotUnderTheShop()
    {
        using (GameHost host = new GameHost().Start())
        {
            GameObject go = MakeWidgetObject(host, "AdsDisplay");
            // The object stays inactive while coinText and watchAdsBtn are wired, then is
            // activated and given one frame before its text is read.
            go.SetActive(false);
            AdsDisplay display = go.AddComponent<AdsDisplay>();
            display.coinText = go.GetComponent<Text>();
            display.watchAdsBtn = go.GetComponent<Button>();
            go.SetActive(true);
            GameHost.Frames(1);
            // The display shows the fresh profile's 2 credits.
            Assert.Equal("2", display.coinText.text);

            display.watchAdsBtn.onClick.Invoke();
            Assert.Equal(3, host.Player.Ads);
            // One click adds a credit, 2 + 1 = 3, and the text follows.
            Assert.Equal("3", display.coinText.text);

            // With the shop context on top, the same click adds nothing, so the credits stay at 3.
            Singleton<ContextManager>.Instance.Push(new BuyCoinContext());
            try
            {
                display.watchAdsBtn.onClick.Invoke();
                Assert.Equal(3, host.Player.Ads);
            }
            finally
            {
                // ContextManager has no Pop and outlives the test: take the shop off the top.
                Singleton<ContextManager>.Instance.Push(new CommonTipContext("0", false, false, false));
            }
        }
    }

    /// <summary>
    /// The object is made through the host, so it is destroyed when the host is disposed.
    /// </summary>
    private static GameObject MakeWidgetObject(GameHost host, string name)
    {
        GameObject go = host.Make(name);
        go.AddComponent<Text>();
        go.AddComponent<Image>();
        go.AddComponent<Button>();
        return go;
    }

    private static void AssertTipPushed(BaseContext before, string tipKey)
    {
        // PeekOrNull gives the top context; the NotSame check fails if the click pushed nothing
        // and the old top was already a tip.
        CommonTipContext tip = Singleton<ContextManager>.Instance.PeekOrNull() as CommonTipContext;
        Assert.NotNull(tip);
        Assert.NotSame(before, tip);
        Assert.Equal(tipKey, tip.tipKey);
    }
}
