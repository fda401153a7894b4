/*
 * Runs the recharge flow on each store platform the client supports, with the store SDKs answering
 * inside the test. Each test enters through EnterGame, which gives the role a month card. It opens
 * the recharge list with ClickRow, then either lets the SDK answer unpaid or hands a paid answer
 * to PlatformCallback through StoreAnswers. The checks follow an order id from the server log into
 * the SDK call. They then check whether diamonds are credited, whether a receipt is kept in
 * PlayerPrefs and whether it is sent for verification again after a restart.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class RechargeTests
{
    /// <summary>
    /// PlayerPrefs key under which the Google Play receipt is kept, as these tests read it.
    /// </summary>
    const string RECEIPT_KEY = "dickeygoogleplay500011";

    static JsonObject Role(TestGame game) { return game.World["roles"]["10001"].AsObject(); }

    /// <summary>Enters the game on a platform; the role owns month card 1 with 20 days left.</summary>
    static TestGame EnterGame(int? platform = null, Action<JsonObject> changeWorld = null)
    {
        TestGame game = new TestGame(world =>
        {
            // Written before changeWorld runs, so a test's own changes can still replace the month
            // card.
            world["roles"]["10001"]["monthCards"] = JsonNode.Parse("[{\"id\": 1, \"leftDays\": 20, \"claimedOn\": \"\"}]");
            changeWorld?.Invoke(world);
        }, platform == null ? null : TestGame.Platform(platform.Value));
        return game.EnterGame();
    }

    /// <summary>Opens the recharge list from the currency bar and clicks the button of one of its rows.</summary>
    static void ClickRow(TestGame game, int row)
    {
        // Opens the list only when it is not already on screen, so a second call reuses the open
        // panel.
        if (!game.Screen().Contains("[RechargePanel]")) game.Do("click MainCityPanel OnAddDiamondBtnClicked");
        // The row index is passed both as the target and as the click's argument.
        game.Do("click gridCharge[" + row + "] OnBtnRechargeOrGetAwardClick gridCharge[" + row + "]");
        game.Wait(0.5f);
    }

    /// <summary>A paid answer, handed to the game's callback object as the store would hand it.</summary>
    static void StoreAnswers(TestGame game, string method, string answer)
    {
        // SendMessage invokes the named method on the PlatformCallback object's components, the
        // same route a native plugin's UnitySendMessage takes.
        GameObject.Find("PlatformCallback").SendMessage(method, answer);
        game.Wait(0.5f);
    }

    [Fact]
    public void TheRechargeListShowsMonthCardsFirstThenThePacksTheVipLevelAllows()
    {
        using (TestGame game = EnterGame())
        {
            game.Do("click MainCityPanel OnAddDiamondBtnClicked");
            // Takes each price label's text from its opening quote, so the array holds the quoted
            // prices in screen order: two month cards, then the packs VIP 1 allows.
            string[] prices = game.Screen().Split('\n').Where(l => l.Contains("lblPrice")).Select(l => l.Substring(l.IndexOf('"'))).ToArray();
            Assert.Equal(new[] { "\"₩5500\"", "\"₩11000\"", "\"₩4400\"", "\"₩2200\"", "\"₩1100\"" }, prices);
            string screen = game.Screen();
            Assert.Contains("sprite scoreCtrl/vipCtrl: vip1", screen);
            Assert.Contains("lblRemainDays: \"20 days left\"", screen);
            // Exactly one row carries the bonus line.
            Assert.Single(screen.Split('\n'), l => l.Contains("lblDes: \"Bonus diamonds included\""));
        }
    }

    [Fact]
    public void BuyingAPackEndsUnpaidWithNothingCreditedAndNoReceiptKept()
    {
        using (TestGame game = EnterGame())
        {
            ClickRow(game, 2);
            Assert.Contains(game.serverLog, l => l == "order 700001 for charge 7");
            Assert.True(game.Logged("^\\[android\\] com.calronex.te.g.GooglePlayGameSdk.Pay\\(\"700001\", \"com.calronex.te.g.diamond440\", 4400\\)"));
            // The SDK answers with result 0, which ends the purchase unpaid: diamonds stay at 880,
            // no receipt is stored, and neither the verification script nor message 10606 is sent.
            Assert.True(game.Logged("UnitySendMessage\\(PlatformCallback, OnGooglePlay_PayResult, 0\\)"));
            Assert.DoesNotContain("ForceInputPanel", game.Screen());
            Assert.Contains("label diamondNum: \"880\"", game.Screen());
            Assert.Equal(880, (long)Role(game)["diamond"]);
            Assert.Equal("", PlayerPrefs.GetString(RECEIPT_KEY));
            Assert.DoesNotContain(game.serverLog, l => l.StartsWith("chargeAndroidgoogle.py") || l.EndsWith("message 10606"));

            // A gui command buying charge 7 starts a fresh order, 700002, which also credits
            // nothing.
            game.Do("gui (4元)id = 7");
            game.Wait(0.5f);
            Assert.Contains(game.serverLog, l => l == "order 700002 for charge 7");
            Assert.DoesNotContain("ForceInputPanel", game.Screen());
            Assert.Equal(880, (long)Role(game)["diamond"]);
        }
    }

    [Fact]
    public void AStoredReceiptRefusedByTheServerStaysStoredAndIsSentAgainAtTheNextEntry()
    {
        using (TestGame game = EnterGame())
        {
            // Fields are joined by '|', with the order id 700001 first.
            const string receipt = "700001|c2lnbmF0dXJl|4400|GPA.3301-1|com.calronex.te.g|com.calronex.te.g.diamond440|1700000000|0|700001|tok";
            ClickRow(game, 2);
            // The answer is '1:' followed by the receipt; the server refuses its verification with
            // 8902.
            StoreAnswers(game, "OnGooglePlay_PayResult", "1:" + receipt);
            Assert.Contains(game.serverLog, l => l.StartsWith("chargeAndroidgoogle.py transactionid=700001") && l.EndsWith("-> 8902"));
            Assert.Contains("The purchase receipt could not be verified.", game.Screen());
            Assert.Equal(receipt, PlayerPrefs.GetString(RECEIPT_KEY));
            Assert.Equal(880, (long)Role(game)["diamond"]);

            // After a restart, entering the game sends the kept receipt again: two refused
            // verifications in all, the receipt still stored and no 10606.
            game.Restart();
            game.Do("click LoginGamePanel EnterGame");
            game.Wait(2);
            Assert.Equal(2, game.serverLog.Count(l => l.StartsWith("chargeAndroidgoogle.py transactionid=700001") && l.EndsWith("-> 8902")));
            Assert.Equal(receipt, PlayerPrefs.GetString(RECEIPT_KEY));
            Assert.DoesNotContain(game.serverLog, l => l.EndsWith("message 10606"));
        }
    }

    [Fact]
    public void TheFirstRechargeGiftIsClaimedOnlyWhileTheServerSaysItIsDue()
    {
        // chargeFirst 1 tells the client the first-recharge gift is due.
        using (TestGame game = EnterGame(changeWorld: w => w["roles"]["10001"]["chargeFirst"] = 1))
        {
            game.Do("open MainCity FirstRechargePanel");
            Assert.Contains("sprite awardGrid/AwardItem(Clone)/icon: 102", game.Screen());
            Assert.Contains("label awardGrid/AwardItem(Clone)/count: \"200\"", game.Screen());
            Assert.Contains("button btnGetGiftBag: enabled", game.Screen());
            Assert.DoesNotContain("btnRecharge", game.Screen());

            game.Do("click FirstRechargePanel OnGetGiftBagClick");
            game.Wait(0.5f);
            Assert.True(game.Logged("^awards into the bag$"));
            Assert.Contains("button btnRecharge: enabled", game.Screen());
            // The claim adds the 200 diamonds shown, taking 880 to 1080.
            Assert.Equal(1080, (long)Role(game)["diamond"]);
            Assert.Equal(145000, (long)Role(game)["gold"]);

            // A second claim reaches the server, which refuses it with ALREADY_GET, and nothing is
            // added.
            game.Do("click FirstRechargePanel OnGetGiftBagClick");
            game.Wait(0.5f);
            Assert.Contains(game.serverLog, l => l == "first-recharge gift refused: ALREADY_GET");
            Assert.Equal(1080, (long)Role(game)["diamond"]);

            game.Do("click FirstRechargePanel OnGotoRechargePanelClick");
            Assert.Contains("[RechargePanel]", game.Screen());
        }
    }

    [Fact]
    public void TheCurrencyBarsButtonsAreGatedByTheirFunctions()
    {
        using (TestGame game = EnterGame(changeWorld: w => { w["roles"]["10001"]["functions"] = new JsonArray(); w["gmOff"] = new JsonArray(20); }))
        {
            game.Do("click MainCityPanel OnAddDiamondBtnClicked");
            // The diamond button shows a level notice instead of opening the list.
            Assert.Contains("Recharge opens at level 5.", game.Screen());
            Assert.DoesNotContain("[RechargePanel]", game.Screen());
            game.Do("click UINoticePanel OnOkClicked");

            string screen = game.Screen();
            game.Do("click MainCityPanel OnAddGoldBtnClicked");
            // With its function closed the gold button does nothing: the screen text is identical
            // before and after.
            Assert.Equal(screen, game.Screen());
        }
    }

    [Fact]
    public void OneStoreAnswersUnpaidAndARefusedReceiptIsKept()
    {
        using (TestGame game = EnterGame(EmPlatformType.PLATFORM_ONESTORE))
        {
            Assert.True(game.Logged("^\\[android\\] com.calronex.te.t.OneStoreGameSdk.InitPlugin\\(\"YOUR_ONESTORE_APP_ID\", True\\)"));
            ClickRow(game, 2);
            Assert.True(game.Logged("OneStoreGameSdk.PaymentRequest\\(.*\"700001\", \"440 diamonds\", \"com.calronex.te.g.diamond440\", \"500011\""));
            Assert.DoesNotContain("ForceInputPanel", game.Screen());
            // OneStore answers the first order with an error naming order 700001, and no receipt
            // is kept under the OneStore key.
            Assert.True(game.Logged("^Error: orderid==\\{\"appOrderId\":\"700001\"\\}$"));
            Assert.Equal("", PlayerPrefs.GetString("dickeyoneStore500011"));

            ClickRow(game, 2);
            // The data field is itself a JSON string, so its quotes are escaped once more.
            StoreAnswers(game, "OnOneStoreGameSdkCallback", "{\"callbackType\":\"PurchaseComplete\",\"code\":\"100000\",\"data\":\"{\\\"appOrderId\\\":\\\"700002\\\","
                + "\\\"pid\\\":\\\"com.calronex.te.g.diamond440\\\",\\\"amount\\\":\\\"4400\\\",\\\"txid\\\":\\\"TX9\\\",\\\"receipt\\\":\\\"cmVjZWlwdA==\\\"}\"}");
            Assert.Contains(game.serverLog, l => l.StartsWith("chargeAndroidOneStore.py orderId=700002&txid=TX9") && l.EndsWith("-> 202&receipt not verifiable"));
            Assert.Contains("The purchase receipt could not be verified.", game.Screen());
            // The kept receipt joins the order id, txid and receipt with '#'.
            Assert.Equal("700002#TX9#cmVjZWlwdA==", PlayerPrefs.GetString("dickeyoneStore500011"));
            Assert.Equal(880, (long)Role(game)["diamond"]);

            // The SDK's own button answers PurchaseComplete with not paid.
            game.Do("gui Called sendPaymentRequest");
            game.Wait(0.2f);
            Assert.True(game.Logged("UnitySendMessage\\(PlatformCallback, PurchaseComplete, .*not paid"));

            game.Restart();
            // Before the game is entered again, only the first verification has been sent.
            Assert.Single(game.serverLog, l => l.StartsWith("chargeAndroidOneStore.py orderId=700002"));
            game.Do("click LoginGamePanel EnterGame");
            game.Wait(2);
            Assert.Equal(2, game.serverLog.Count(l => l.StartsWith("chargeAndroidOneStore.py orderId=700002&txid=TX9") && l.EndsWith("-> 202&receipt not verifiable")));
            Assert.Equal("700002#TX9#cmVjZWlwdA==", PlayerPrefs.GetString("dickeyoneStore500011"));
        }
    }

    [Fact]
    public void TheChineseChannelSdksStartAndTheirPaymentsEndUnpaidThroughTheirOwnCallbacks()
    {
        foreach ((int platform, string sdk) in new[] { (EmPlatformType.PLATFORM_BAIDU, "Baidu"), (EmPlatformType.PLATFORM_QIHOO, "Qihoo"),
            (EmPlatformType.PLATFORM_XIAOMI, "RealXiaoMi"), (EmPlatformType.PLATFORM_HW, "HW") })
            using (TestGame game = EnterGame(platform))
            {
                // Every SDK except HW reports itself initialised after start.
                Assert.Equal(sdk != "HW", PlatformManager.GetInstance().GetCurrentPlatformController().isInit);
                Assert.True(game.Logged("UnitySendMessage\\(PlatformCallback, On" + sdk + "GameSdkCallback, \\{\"callbackType\":\"(InitSDK|init)\""));
                ClickRow(game, 2);
                Assert.True(game.Logged(sdk + "GameSdk.pay\\(.*\"4400\", (1000, )?\"700001\""));
                // Each SDK's pay callback carries code 0 or 6 with order 700001, and nothing is
                // verified or sent as 10606.
                Assert.True(game.Logged("UnitySendMessage\\(PlatformCallback, On" + sdk + "GameSdkCallback, \\{\"callbackType\":\"(Pay|pay)\",\"code\":[06],\"data\":\"?\\{\\\\?\"appOrderId\\\\?\":\\\\?\"700001"));
                Assert.DoesNotContain("ForceInputPanel", game.Screen());
                Assert.DoesNotContain(game.serverLog, l => l.EndsWith("message 10606"));
            }
    }

    [Fact]
    public void AnAppStoreOrderIsAnsweredUnpaidOnTheIphone()
    {
        using (TestGame game = EnterGame(EmPlatformType.PLATFORM_APPSTORE))
        {
            // The AppStore platform makes Application.platform report IPhonePlayer.
            Assert.Equal(RuntimePlatform.IPhonePlayer, Application.platform);
            ClickRow(game, 2);
            Assert.True(game.Logged("^\\[ios\\] StoreKit.BuyProduct\\(\"com.calronex.te.g.diamond440\", \"700001\"\\)"));
            Assert.True(game.Logged("^App Store order 700001 not paid$"));
            Assert.DoesNotContain("ForceInputPanel", game.Screen());
            Assert.Equal(880, (long)Role(game)["diamond"]);
        }
    }
}
