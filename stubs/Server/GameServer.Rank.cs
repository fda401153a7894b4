// Stand-in game server: the leaderboards (world "rankings": one list per rank type, highest value first) with the
// role's own place, the club leaderboard and the club battle ranking (world "clubs", keyed by club id), and the
// world boss damage ranking (world "bossRanking").
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace StandIn
{
    public partial class StandInServer
    {
        List<JsonObject> Ranking(int type)
        {
            JsonArray list = world["rankings"]?[type.ToString()] as JsonArray ?? new JsonArray();
            return list.Select(e => e.AsObject()).OrderByDescending(e => Long(e, "value")).ToList();
        }

        /// <summary>The clubs by id, highest first by one of their fields.</summary>
        List<KeyValuePair<long, JsonObject>> Clubs(string orderBy)
        {
            JsonObject clubs = world["clubs"] as JsonObject ?? new JsonObject();
            return clubs.Select(c => new KeyValuePair<long, JsonObject>(long.Parse(c.Key), c.Value.AsObject()))
                .OrderByDescending(c => Int(c.Value, orderBy)).ToList();
        }

        /// <summary>Rows: rank, role key, name, level (the hero id on the hero leaderboard), value.</summary>
        [Message(NetMessageType.CG_Show_Rank)]
        void ShowRank(Session s, BytesReader r, Reply reply)
        {
            int type = r.readInt();
            List<JsonObject> list = Ranking(type);
            short id = type == (int)ERankingType.HeroRanking ? NetMessageType.GC_HeroShow_Rank
                : type == (int)ERankingType.EquipmentRanking || type == (int)ERankingType.OrnamentRanking ? NetMessageType.GC_EquipOrnamentsShow_Rank
                : NetMessageType.GC_Show_Rank;
            reply.Add(id, w =>
            {
                w.writeInt(type);
                w.writeInt(list.Count);
                for (int i = 0; i < list.Count; i++)
                {
                    w.writeInt(i + 1);
                    w.writeLong(Long(list[i], "roleKey"));
                    w.writeUTF((string)list[i]["name"] ?? "");
                    w.writeInt(Int(list[i], id == NetMessageType.GC_HeroShow_Rank ? "heroId" : "lv"));
                    w.writeInt(Int(list[i], "value"));
                }
            });
        }

        /// <summary>The role's value and place on one leaderboard; 0 and 0 when it is not on it.</summary>
        [Message(NetMessageType.CG_Self_Rank)]
        void SelfRank(Session s, BytesReader r, Reply reply)
        {
            int type = r.readInt();
            List<JsonObject> list = Ranking(type);
            int index = list.FindIndex(e => Long(e, "roleKey") == Long(s.role, "roleKey"));
            reply.Add(NetMessageType.GC_Self_Rank, w =>
            {
                w.writeInt(type);
                w.writeInt(index < 0 ? 0 : Int(list[index], "value"));
                w.writeInt(index + 1);
            });
        }

        /// <summary>A club's row: rank, id, name, level, leader.</summary>
        static void WriteClub(BytesWriter w, int index, KeyValuePair<long, JsonObject> club)
        {
            w.writeInt(index + 1);
            w.writeLong(club.Key);
            w.writeUTF((string)club.Value["name"] ?? "");
            w.writeInt(Int(club.Value, "level"));
            w.writeUTF((string)club.Value["leader"] ?? "");
        }

        /// <summary>Clubs by level: rank, id, name, level, leader; then the role's club name and rank (0: none).</summary>
        [Message(NetMessageType.CG_Show_Club_Rank)]
        void ShowClubRank(Session s, BytesReader r, Reply reply)
        {
            var clubs = Clubs("level");
            int mine = clubs.FindIndex(c => c.Key == Long(s.role, "clubId"));
            reply.Add(NetMessageType.GC_Show_Club_Rank, w =>
            {
                w.writeInt(clubs.Count);
                for (int i = 0; i < clubs.Count; i++) WriteClub(w, i, clubs[i]);
                w.writeUTF(mine < 0 ? "" : (string)clubs[mine].Value["name"] ?? "");
                w.writeInt(mine + 1);
            });
        }

        /// <summary>
        /// Clubs by battle progress (the club level reached): rank, id, name, level, leader, members, progress.
        /// </summary>
        [Message(NetMessageType.CG_Club_Battle_Rank)]
        void ClubBattleRank(Session s, BytesReader r, Reply reply)
        {
            var clubs = Clubs("progress");
            reply.Add(NetMessageType.GC_Club_Battle_Rank, w =>
            {
                w.writeInt(clubs.Count);
                for (int i = 0; i < clubs.Count; i++)
                {
                    WriteClub(w, i, clubs[i]);
                    w.writeInt(Int(clubs[i].Value, "members"));
                    w.writeInt(Int(clubs[i].Value, "progress"));
                }
            });
        }

        /// <summary>The world boss damage ranking, highest damage first: rank, name, damage.</summary>
        [Message(NetMessageType.CG_Get_BossRanking)]
        void BossRanking(Session s, BytesReader r, Reply reply)
        {
            List<JsonObject> list = Array("bossRanking").Select(e => e.AsObject()).OrderByDescending(e => Long(e, "damage")).ToList();
            reply.Add(NetMessageType.GC_Get_BossRanking, w =>
            {
                w.writeInt(list.Count);
                for (int i = 0; i < list.Count; i++)
                {
                    w.writeInt(i + 1);
                    w.writeUTF((string)list[i]["name"] ?? "");
                    w.writeLong(Long(list[i], "damage"));
                }
            });
        }
    }
}
