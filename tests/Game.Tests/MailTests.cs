/*
 * Exercises the entered role's mail box: listing with relative send times, reading, claiming
 * attachments, the claim popup and deleting all. OpenMailBox fixes the mails' send times in the
 * fake world before the game starts. The tests then compare the screen, the client's data and the
 * mails stored in that world, which the fake server changes as it answers.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

public class MailTests
{
    /// <summary>
    /// Times are in milliseconds, matching the Unix milliseconds that the mails' createtime is set
    /// from.
    /// </summary>
    const long Minute = 60 * 1000, Hour = 60 * Minute, Day = 24 * Hour;

    /// <summary>The mails of world.json, sent 50 hours, 3.5 hours and 10 minutes ago.</summary>
    static TestGame OpenMailBox()
    {
        TestGame game = new TestGame(world =>
        {
            JsonArray mails = world["roles"]["10001"]["mails"].AsArray();
            long now = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            mails[0]["createtime"] = now - 50 * Hour;
            // 7 * Hour / 2 is 3.5 hours, or 12,600,000 ms. The multiplication comes first, so
            // integer division loses nothing.
            mails[1]["createtime"] = now - 7 * Hour / 2;
            mails[2]["createtime"] = now - 10 * Minute;
        }).EnterGame();
        // The wait lets the list request be answered before the tests read the panel.
        game.Do("open MainCity MailPanel");
        game.Wait(1);
        return game;
    }

    /// <summary>
    /// Looked up on each access rather than cached.
    /// </summary>
    static UIMailPanel Panel { get { return UIPanelManagerMainCity.GetInstance().GetPanelCtrl<UIMailPanel>("MailPanel"); } }

    static UIMailItem Row(int i) { return Panel.mailItemGrid.itemObjList[i].GetComponent<UIMailItem>(); }

    /// <summary>
    /// Reads the mail straight from the fake world, which shows what the server stored rather than
    /// what the client displays.
    /// </summary>
    static JsonNode Mail(TestGame game, int i) { return game.World["roles"]["10001"]["mails"][i]; }

    [Fact]
    public void TheMailBoxListsTheMailsOpensAndReadsTheFirstAndReadingAnotherChangesItsRowAndTheCount()
    {
        using (TestGame game = OpenMailBox())
        {
            string screen = game.Screen();
            Assert.Contains("label mailItemGrid/UIMailItem(Clone)/title: \"Welcome, Aria!\"", screen);
            // 50 hours shows as 2 d, counting whole days down, and 3.5 hours shows as 3 h.
            Assert.Contains("label mailItemGrid/UIMailItem(Clone)/time: \"2 d ago\"", screen);
            Assert.Contains("label mailItemGrid/UIMailItem(Clone)/time: \"3 h ago\"", screen);
            Assert.Contains("label mailItemGrid/UIMailItem(Clone)/title: \"Bran challenged you\"", screen);
            Assert.Contains("label mailItemGrid/UIMailItem(Clone)/time: \"10 min ago\"", screen);
            // The first mail opened in the view with rewards and was read on the server: 1 of 3 stays unread.
            Assert.Contains("label contentview/content: \"Welcome to the realm, Aria. Here are 100 diamonds and some gold to start with.\"", screen);
            Assert.Contains("sprite contentview/itemGrid/AwardItem(Clone)/icon: 102", screen);
            Assert.Contains("label contentview/itemGrid/AwardItem(Clone)/count: \"5000\"", screen);
            Assert.Contains("label mailNum: \"1/3\"", screen);
            // Status 2 in the world marks a read mail; claiming in the next test turns it into 3.
            Assert.Equal(2, (int)Mail(game, 0)["status"]);
            Assert.True(Panel.contentview.useBtn.activeSelf);
            Assert.False(Panel.contentview.viewPvp.activeSelf);
            Assert.True(Row(0).select.gameObject.activeSelf);
            // Row 0 (read) and row 2 (still unread) carry different icons. Row 2 switches to row
            // 0's icon once it is opened below.
            Assert.Equal("9003002", Row(0).icom.spriteName);
            Assert.Equal("9003001", Row(2).icom.spriteName);

            game.Do("click MailPanel.mailItemGrid.itemObjList[2] OnClick");
            game.Wait(0.5f);
            screen = game.Screen();
            // A mail without attachments opens in the no-reward view, and the reward view is
            // hidden entirely.
            Assert.Contains("label contentViewNoReword/content: \"Bran attacked you in the arena and lost. Watch the battle to see how.\"", screen);
            Assert.DoesNotContain("contentview/", screen);
            Assert.Contains("label mailNum: \"0/3\"", screen);
            Assert.Equal("9003002", Row(2).icom.spriteName);
            Assert.True(Row(2).select.gameObject.activeSelf);
            Assert.False(Row(0).select.gameObject.activeSelf);
            Assert.Equal(2, (int)Mail(game, 2)["status"]);

            // The mail of a battle offers its report.
            Assert.True(Panel.contentViewNoReword.viewPvp.activeSelf);
            game.Do("click MailPanel.contentViewNoReword OnViewPvpClick");
            game.Wait(0.2f);
            Assert.Contains(game.serverLog, l => l.EndsWith("message " + NetMessageType.CG_PVP_Battle_Report));
        }
    }

    [Fact]
    public void ClaimingCreditsTheCurrenciesMarksTheRowClaimedAndTheServerRefusesASecondClaim()
    {
        using (TestGame game = OpenMailBox())
        {
            // fujian marks a row with an unclaimed attachment; it is hidden once the claim is
            // answered.
            Assert.True(Row(0).fujian.activeSelf);
            game.Do("click MailPanel.contentview OnAnnexClick");
            game.Wait(0.5f);
            string screen = game.Screen();
            // The claim adds 5,000 gold and 100 diamonds: 125,000 + 5,000 = 130,000, and 880 + 100
            // = 980.
            Assert.Contains("label goldNum: \"130,000\"", screen);
            Assert.Contains("label diamondNum: \"980\"", screen);
            // The reward panel opened on a claim is only logged as absent from this client.
            Assert.True(game.Logged("panel CommonRewardPanel is not part of this client"));
            Assert.False(Row(0).fujian.activeSelf);
            Assert.Equal(3, (int)Mail(game, 0)["status"]);

            // The open view still offers the claim; the server gives nothing twice.
            game.Do("click MailPanel.contentview OnAnnexClick");
            game.Wait(0.5f);
            Assert.Contains(game.serverLog, l => l == "claim mail 1 refused: already claimed");
            // Both the server's store and the client's role data stay at 130,000, so the refused
            // claim credited nothing.
            Assert.Equal(130000, (long)game.World["roles"]["10001"]["gold"]);
            Assert.Equal(130000, RoleDataCenter.roleInfoData.roleResBean.gold);

            // Opened again, the mail shows the claimed button; a mail without attachments cannot be claimed.
            game.Do("click MailPanel.mailItemGrid.itemObjList[0] OnClick");
            Assert.True(Panel.contentview.unUseBtn.activeSelf);
            Assert.False(Panel.contentview.useBtn.activeSelf);
            // Sends the claim for mail 2 directly through the message call, bypassing the panel.
            game.Do("call EmailCGMessage.CG_Receive_Annex 2");
            game.Wait(0.5f);
            Assert.Contains(game.serverLog, l => l == "claim mail 2 refused: no attachments");
        }
    }

    [Fact]
    public void TheReceivePopupShowsARowPerRewardAndClosesWhenItsClaimIsAnswered()
    {
        using (TestGame game = OpenMailBox())
        {
            // The row's own claim button opens the receive popup instead of claiming at once, with
            // one row per reward.
            game.Do("click MailPanel.mailItemGrid.itemObjList[0] OnAnnexClick");
            string screen = game.Screen();
            Assert.Contains("sprite itemGrid/UIMailReceiveItem(Clone)/awardCtrl/icon: 102", screen);
            Assert.Contains("label itemGrid/UIMailReceiveItem(Clone)/awardCtrl/count: \"100\"", screen);
            Assert.Contains("label itemGrid/UIMailReceiveItem(Clone)/awardCtrl/count: \"5000\"", screen);

            game.Do("click MailReceivePanel OnReceiveClick");
            game.Wait(0.5f);
            Assert.DoesNotContain("[MailReceivePanel]", game.Screen());
            // After the answer the popup is gone, and the stored diamonds are 880 + 100 = 980.
            Assert.Equal(980, (long)game.World["roles"]["10001"]["diamond"]);
        }
    }

    [Fact]
    public void DeletingAllAfterTheNoticeLeavesAnEmptyList()
    {
        using (TestGame game = OpenMailBox())
        {
            game.Do("click MailPanel OnDeleteAllClick");
            // The confirmation comes first and nothing is deleted yet: all three mails are still
            // in the world.
            Assert.Contains("label lblContent: \"Delete all mails? Attachments not yet claimed are lost.\"", game.Screen());
            Assert.Equal(3, game.World["roles"]["10001"]["mails"].AsArray().Count);

            game.Do("click UINoticePanel OnOkClicked");
            game.Wait(0.5f);
            string screen = game.Screen();
            // After OK, the count reads 0/0, and the rows, both content views, the server's mails
            // and MailDataCenter.mailList are all empty.
            Assert.Contains("label mailNum: \"0/0\"", screen);
            Assert.DoesNotContain("UIMailItem", screen);
            Assert.DoesNotContain("content", screen);
            Assert.Empty(game.World["roles"]["10001"]["mails"].AsArray());
            Assert.Empty(MailDataCenter.mailList);
        }
    }
}
