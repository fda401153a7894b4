/*
 * Drives the daily challenge screen inside a started test game. One test opens the purchase
 * dialog, checks what it shows, and checks when it passes the purchase on. The other sorts
 * hand-built instance rows and checks the resulting order of IDs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DailyChallengeTests
{
    /// <summary>The daily screen's part: it receives the purchase the dialog hands on.</summary>
    public class BuyHandler : MonoBehaviour
    {
        public int bought;
        /// <summary>
        /// Private and never called here: the dialog reaches it only through the method name
        /// "OnBuy" given to OpenPanel, so renaming it breaks the test.
        /// </summary>
        void OnBuy() { bought++; }
    }

    [Fact]
    public void TheBuyDialogShowsTheVipLimitAndHandsOnOnlyAPurchaseThePlayerCanPay()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            BuyHandler handler = new GameObject("DailyPanel").AddComponent<BuyHandler>();
            DailyInstanceDataCenter.BuyTime = 1;
            UIPanelManagerMainCity.GetInstance().OpenPanel("DailyByChallege", 50, handler.gameObject, "OnBuy");
            string screen = game.Screen();
            Assert.Contains("label noticeLeft: \"Spend 50 diamonds\"", screen);
            Assert.Contains("label vipTimesLabel: \"Purchases left today: 1/2\"", screen);
            Assert.Contains("sprite vipCtrl: vip1", screen);
            Assert.Contains("label vipPrivilegeTipCtrl/tipLabel: \"VIP 2 may buy 4 a day.\"", screen);
            game.Do("click DailyByChallege OnOkClick");
            Assert.Equal(1, handler.bought);
            Assert.DoesNotContain("DailyByChallege", game.Screen());

            // 5000 diamonds is far above the 880 the entered role holds. OK must refuse: the
            // counter stays at 1, and the dialog still closes.
            UIPanelManagerMainCity.GetInstance().OpenPanel("DailyByChallege", 5000, handler.gameObject, "OnBuy");
            game.Do("click DailyByChallege OnOkClick");
            Assert.Equal(1, handler.bought);
            Assert.Contains("Not enough diamonds.", game.Screen());
            Assert.DoesNotContain("DailyByChallege", game.Screen());
        }
    }

    [Fact]
    public void DailyInstancesSortOpenOnesFirstThenByLevelAndIdDescending()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            int[][] rows = { new[] { 1, 10 }, new[] { 2, 20 }, new[] { 3, 12 }, new[] { 4, 12 }, new[] { 5, 30 } };
            List<DialyInstanceItem> items = rows.Select(r => new DialyInstanceItem { instance = new DailyInstanceTemplateVO { ID = r[0], openLv = r[1] } }).ToList();
            // The expected order is 4, 3, 1, 5, 2. IDs 4 and 3 share level 12, and the higher ID
            // comes first. ID 1 follows at level 10. Then come 5 (level 30) and 2 (level 20),
            // higher level first. This fits 1, 3 and 4 being the open ones.
            items.Sort();
            Assert.Equal(new[] { 4, 3, 1, 5, 2 }, items.Select(i => i.instance.ID));
        }
    }
}
