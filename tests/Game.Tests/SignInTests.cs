/*
 * Opens the sign-in panel in an entered game and checks two things: the screen text, and the
 * notification calls the game logs to the phone layer. Each test builds its own TestGame and
 * disposes it when its using block ends. SetCall rebuilds the exact SetNotification log line, so
 * tests can compare whole lines.
 */
using System;
using System.Linq;
using Xunit;

public class SignInTests
{
    const string Phone = "[android] com.dratavo.fblx.NotificationUtil.";

    /// <summary>
    /// Arguments go in the order the logged call prints them, with title and text quoted. Any
    /// difference in spacing or quoting makes the assertions miss.
    /// </summary>
    static string SetCall(int id, string title, string text, int type, int round, long delay)
    {
        return Phone + "SetNotification(" + id + ", \"" + title + "\", \"" + text + "\", " + type + ", " + round + ", " + delay + ")";
    }

    [Fact]
    public void TheScreenShowsBothRoundsAndSigningInMovesTheSevenDayRoundAndSetsItsReminder()
    {
        // The seventh-day reminder at half past the current hour: with today signed, its hour is not ahead, so it
        // stays at its time of day instead of moving a day on.
        long halfPast = DateTime.Now.Hour * 3600000L + 1800000;
        // Before start-up, SetStatic writes halfPast into the parameter field of row 8 of
        // notificationTemplateVO in the copied assets, so reminder 8 is expected with that value
        // as its last argument. At 14:05, for example, halfPast is 14 * 3600000 + 1800000 =
        // 52200000.
        using (TestGame game = new TestGame(changeAssets: assets => TestGame.SetStatic(assets, "notificationTemplateVO", 8, "parameter", halfPast)).EnterGame())
        {
            game.Do("open MainCity SignInPanel");
            game.Wait(0.5f);
            string screen = game.Screen();
            Assert.Contains("label days7Label: \"Signed in 5 of 7 days\"", screen);
            Assert.Contains("label days7Cells4: \"Day 5: Essence x10 (signed)\"", screen);
            Assert.Contains("label days7Cells5: \"Day 6: Gold x5000 (sign in today)\"", screen);
            Assert.Contains("label days7Cells6: \"Day 7: Diamonds x100 (to come)\"", screen);
            Assert.Contains("label days30Label: \"Signed in 11 of 30 days\"", screen);
            Assert.Contains("label days30Cells11: \"Day 12: Gold x3000 (sign in today)\"", screen);
            Assert.Contains("button signIn7Btn: enabled", screen);
            // Day 6 has no reminder of its own: the fallback one (check-in 1000) is set.
            Assert.Contains(SetCall(10, "Daily sign-in", "Don't miss today's sign-in reward.", 4, 0, 72000000), game.log);

            game.Do("click SignInPanel OnSignInClick 1");
            game.Wait(0.5f);
            screen = game.Screen();
            Assert.Contains("label days7Label: \"Signed in 6 of 7 days\"", screen);
            Assert.Contains("label days7Cells5: \"Day 6: Gold x5000 (signed)\"", screen);
            Assert.Contains("button signIn7Btn: disabled", screen);
            Assert.Contains("button signIn30Btn: enabled", screen);
            Assert.Contains("label resultLabel: \"Signed in for day 6.\"", screen);
            Assert.Contains("label goldNum: \"130,000\"", screen);
            Assert.Equal(130000, (long)game.World["roles"]["10001"]["gold"]);
            Assert.Contains(Phone + "CancelNotifycation(8, \"Daily sign-in\", \"Sign in today for the seventh-day reward.\", 4)", game.log);
            // Last takes the newest phone call, so the re-set of reminder 8 must come after its
            // cancel and after every other phone call.
            Assert.Equal(SetCall(8, "Daily sign-in", "Sign in today for the seventh-day reward.", 4, 0, halfPast), game.log.Last(l => l.StartsWith(Phone)));
        }
    }

    [Fact]
    public void EnteringTheGameCancelsEveryNotificationThenSetsTheDailyOnesAtTheirTimes()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            string[] calls = game.log.Where(l => l.StartsWith(Phone)).ToArray();
            int[] ids = { 1, 2, 3, 6, 7, 8, 9, 10, 11, 12, 13, 17, 18 };
            // Only the call name and id, up to the first comma, are compared. The order of the
            // cancels matters, but their titles do not.
            Assert.Equal(ids.Select(id => Phone + "CancelNotifycation(" + id + ","), calls.Take(ids.Length).Select(c => c.Substring(0, c.IndexOf(',') + 1)));
            Assert.Equal(new[]
            {
                SetCall(2, "Free stamina", "Lunch is served: take your free stamina.", 2, 1, 43200000),
                SetCall(3, "Free stamina", "Dinner is served: take your free stamina.", 2, 1, 64800000),
            }, calls.Skip(ids.Length));
        }
    }
}
