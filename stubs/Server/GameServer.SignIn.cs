// Stand-in game server: the daily sign-in. The role's rounds (world.json roles[uid].signIn: type 1 the 7-day round,
// 2 the 30-day one, days signed in the round, lastDay the day of the last sign-in) change in memory; each round
// takes one sign-in a day and gives the day's reward of the game's sign-in table for the round.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace StandIn
{
    public partial class StandInServer
    {
        static string Today() { return DateTime.Now.ToString("yyyy-MM-dd"); }
        static int RoundDays(int type) { return type == 1 ? 7 : 30; }

        /// <summary>
        /// A round as the client reads it (type, status, progress): status 1 and the days signed once today is
        /// signed, else status 0 and the day to sign today; a finished round starts again on the next day.
        /// </summary>
        static void WriteSignIn(BytesWriter w, JsonObject round)
        {
            int type = Int(round, "type"), days = Int(round, "days");
            bool signedToday = (string)round["lastDay"] == Today();
            if (!signedToday && days >= RoundDays(type)) round["days"] = days = 0;
            w.writeInt(type);
            w.writeInt(signedToday ? 1 : 0);
            w.writeInt(signedToday ? days : days + 1);
        }

        static JsonArray SignInRounds(JsonObject role)
        {
            return role["signIn"] as JsonArray ?? new JsonArray();
        }

        [Message(NetMessageType.CG_Show_SignIn)]
        void ShowSignIn(Session s, BytesReader r, Reply reply)
        {
            JsonArray rounds = SignInRounds(s.role);
            reply.Add(NetMessageType.GC_Show_SignIn, w =>
            {
                w.writeInt(rounds.Count);
                foreach (JsonNode round in rounds) WriteSignIn(w, round.AsObject());
            });
        }

        /// <summary>
        /// Signs today's day of a round and gives its currency (Days7/Days30CheckinsTemplateVO), then the role's
        /// currencies follow; a round already signed today is refused and gets no reply.
        /// </summary>
        [Message(NetMessageType.CG_SignIn)]
        void SignIn(Session s, BytesReader r, Reply reply)
        {
            int type = r.readInt();
            JsonObject round = SignInRounds(s.role).Select(n => n.AsObject()).FirstOrDefault(n => Int(n, "type") == type);
            if (round == null || (string)round["lastDay"] == Today())
            {
                Log("sign-in type " + type + " refused: " + (round == null ? "no such round" : "already signed today"));
                return;
            }
            int days = Int(round, "days");
            round["days"] = days = (days >= RoundDays(type) ? 0 : days) + 1;
            round["lastDay"] = Today();
            JsonObject reward = StaticRow(type == 1 ? "Days7CheckinsTemplateVO" : "Days30CheckinsTemplateVO", days);
            string coin = CoinFields[Int(reward, "itemType1")];
            s.role[coin] = Long(s.role, coin) + Int(reward, "item1");
            reply.Add(NetMessageType.GC_SignIn, w => WriteSignIn(w, round));
            PushRoleRes(s.role, reply);
        }
    }
}
