// Stand-in game server: PvP battle reports. world.json pvpBattles[battle id] holds the two sides of a finished
// battle (left, right: the player's name, head icon and power, and the heroes with their figures and skills);
// asked for a report, it sends both sides for the game to fight the battle again.
using System.Linq;
using System.Text.Json.Nodes;

namespace StandIn
{
    public partial class StandInServer
    {
        [Message(NetMessageType.CG_PVP_Battle_Report)]
        void PvpBattleReport(Session s, BytesReader r, Reply reply)
        {
            long id = r.readLong();
            if (!(world["pvpBattles"]?[id.ToString()] is JsonObject battle))
            {
                Log("pvp report " + id + ": no such battle");
                return;
            }
            Log("pvp report " + id + ": " + battle["left"]["name"] + " vs " + battle["right"]["name"]);
            reply.Add(NetMessageType.GC_PVP_Battle, w =>
            {
                WritePvpSide(w, battle["left"].AsObject());
                WritePvpSide(w, battle["right"].AsObject());
            });
        }

        static readonly string[] PvpHeroInts = { "armor", "magicResistance", "hit", "dodge", "crit", "critDamage", "tenacity",
            "block", "storm", "realDamage", "realAvoid" };

        static void WritePvpSide(BytesWriter w, JsonObject side)
        {
            w.writeInt(Int(side, "headIcon"));
            w.writeUTF((string)side["name"] ?? "");
            w.writeLong(Long(side, "power"));
            JsonArray heroes = side["heroes"] as JsonArray ?? new JsonArray();
            w.writeInt(heroes.Count);
            foreach (JsonObject h in heroes.Select(n => n.AsObject()))
            {
                foreach (string key in new[] { "key", "heroId", "hp", "attack", "attackSpeed" }) w.writeLong(Long(h, key));
                foreach (string key in PvpHeroInts) w.writeInt(Int(h, key));
                JsonArray skills = h["skills"] as JsonArray ?? new JsonArray();
                w.writeInt(skills.Count);
                foreach (JsonNode skill in skills) w.writeInt((int)skill);
            }
        }
    }
}
