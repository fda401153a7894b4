// Stand-in game server: the club battle of the role's club (world "clubs"[clubId]: castleId, castleHeroes,
// pvpLineUp, the castle's defence line-up, and progress, the club level opened).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace StandIn
{
    public partial class StandInServer
    {
        const int MAX_LINE_UP = 8;

        JsonObject Club(Session s)
        {
            return world["clubs"]?[Long(s.role, "clubId").ToString()] as JsonObject;
        }

        /// <summary>
        /// Entering the club battle: the club's id, then the castle, its heroes, its defence line-up and the club level
        /// the club has opened (its battle progress).
        /// </summary>
        [Message(NetMessageType.CG_Club_Enter_Battle)]
        void ClubEnterBattle(Session s, BytesReader r, Reply reply)
        {
            JsonObject club = Club(s);
            if (club == null)
            {
                Log("club battle: role " + s.uid + " is in no club");
                return;
            }
            JsonArray heroes = club["castleHeroes"] as JsonArray ?? new JsonArray();
            JsonArray lineUp = club["pvpLineUp"] as JsonArray ?? new JsonArray();
            reply.Add(NetMessageType.GC_Load_Club_Info, w => w.writeLong(Long(s.role, "clubId")));
            reply.Add(NetMessageType.GC_Club_Enter_Battle, w =>
            {
                w.writeInt(Int(club, "castleId"));
                w.writeInt(heroes.Count);
                foreach (JsonNode h in heroes)
                {
                    w.writeLong((long)h["roleKey"]);
                    w.writeUTF((string)h["roleName"] ?? "");
                    w.writeLong((long)h["key"]);
                    w.writeInt((int)h["heroId"]);
                    w.writeInt((int?)h["lv"] ?? 1);
                    w.writeInt((int?)h["power"] ?? 0);
                }
                w.writeInt(lineUp.Count);
                foreach (JsonNode xy in lineUp)
                {
                    w.writeLong((long)xy["key"]);
                    w.writeInt((int)xy["coordId"]);
                }
                w.writeInt(Int(club, "progress"));
            });
        }

        /// <summary>
        /// Saves the castle's defence line-up: the role's own club and castle, one to eight of the castle's heroes,
        /// each once. The answer is type 2 (defence); a line-up refused is not answered.
        /// </summary>
        [Message(NetMessageType.CG_Club_Battle_Pvp_HeroIn)]
        void ClubBattlePvpHeroIn(Session s, BytesReader r, Reply reply)
        {
            long clubId = r.readLong();
            int castleId = r.readInt();
            int count = r.readInt();
            JsonArray lineUp = new JsonArray();
            HashSet<long> keys = new HashSet<long>();
            for (int i = 0; i < count; i++)
            {
                long key = r.readLong();
                keys.Add(key);
                lineUp.Add(new JsonObject { ["key"] = key, ["coordId"] = r.readInt() });
            }
            JsonObject club = Club(s);
            JsonArray heroes = club?["castleHeroes"] as JsonArray ?? new JsonArray();
            string refusal = club == null || clubId != Long(s.role, "clubId") ? "not the role's club"
                : castleId != Int(club, "castleId") ? "not the club's castle"
                : count < 1 || count > MAX_LINE_UP ? count + " heroes"
                : keys.Count != count ? "a hero twice"
                : !keys.All(k => heroes.Any(h => (long)h["roleKey"] == k)) ? "a hero not of the castle"
                : null;
            if (refusal != null)
            {
                Log("club battle line-up refused: " + refusal);
                return;
            }
            club["pvpLineUp"] = lineUp;
            reply.Add(NetMessageType.GC_Club_Battle_HeroIn, w => w.writeInt(2));
        }
    }
}
