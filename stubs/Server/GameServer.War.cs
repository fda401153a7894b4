// Stand-in game server: the battles. A battle's report is judged against the wave's data (the game's own wave
// table): a win needs end-point life left, the wave's time limit (when it has one) not run out, and every monster of
// the wave come and gone (killed, or through to the end point, which took the monster's damage from its life); it
// gives the wave's experience and money, stars by the life kept, and opens the next wave. Daily challenges and the
// PvP check are answered the same way.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace StandIn
{
    public partial class StandInServer
    {
        static JsonObject Wave(int waveID) { return StaticRow("BattleNormalSetVO", waveID); }

        static int WaveMonsterCount(JsonObject wave)
        {
            string monsters = (string)wave["monster"] ?? "";
            return monsters.Split('|', System.StringSplitOptions.RemoveEmptyEntries).Sum(m => int.Parse(m.Split(',')[2]));
        }

        /// <summary>
        /// The report: level, wave, life left, game and real time (ms); heroes (key, id, counts, skills); monsters
        /// and summons (id, count, lifetimes, counts, skills).
        /// </summary>
        [Message(NetMessageType.CG_War_Report)]
        void WarReport(Session s, BytesReader r, Reply reply)
        {
            r.readInt();
            int waveID = r.readInt(), heart = r.readInt(), battleMs = r.readInt();
            r.readInt();
            int heroes = r.readShort();
            for (int i = 0; i < heroes; i++)
            {
                r.readLong();
                r.readInt();
                ReadCounts(r);
                ReadSkills(r);
            }
            Dictionary<int, int> came = new Dictionary<int, int>(), died = new Dictionary<int, int>();
            for (int list = 0; list < 2; list++)
            {
                int count = r.readShort();
                for (int i = 0; i < count; i++)
                {
                    int id = r.readInt(), num = r.readInt();
                    r.readShort(); r.readShort(); r.readShort();
                    int[] counts = ReadCounts(r);
                    ReadSkills(r);
                    if (list == 0)
                    {
                        came[id] = num;
                        died[id] = counts[0];
                    }
                }
            }
            JsonObject wave = Wave(waveID);
            int maxWave = Int(s.role, "maxWave");
            bool known = wave != null && waveID <= maxWave;
            int endHP = wave != null ? (int)wave["endHP"] : 0;
            int limitMs = wave != null ? Int(wave, "time") : 0;
            int escapeDamage = came.Sum(c => (c.Value - died[c.Key]) * Int(StaticRow("MonsterTemplateVO", c.Key), "damage"));
            bool win = known && (limitMs <= 0 || battleMs < limitMs) && heart > 0 && heart <= endHP && came.Values.Sum() == WaveMonsterCount(wave) && escapeDamage == endHP - heart;
            Log("war report uid=" + s.uid + " wave=" + waveID + " heart=" + heart + " time=" + battleMs + "ms monsters="
                + string.Join(",", came.Select(c => c.Key + ":" + c.Value + "/" + died[c.Key] + " killed")) + (win ? " -> won" : " -> lost"));
            EndWave(s, reply, wave, waveID, win, win ? (heart == endHP ? 3 : heart * 2 >= endHP ? 2 : 1) : 0);
        }

        void EndWave(Session s, Reply reply, JsonObject wave, int waveID, bool win, int star)
        {
            int exp = win ? (int)wave["exp"] : 0, money = win ? (int)wave["money"] : 0;
            if (win)
            {
                s.role["gold"] = Long(s.role, "gold") + money;
                s.role["exp"] = Long(s.role, "exp") + exp;
                JsonObject stars = s.role["waveStars"] as JsonObject ?? new JsonObject();
                s.role["waveStars"] = stars;
                stars[waveID.ToString()] = System.Math.Max((int?)stars[waveID.ToString()] ?? 0, star);
                int next = (int?)wave["nextWaveID"] ?? 0;
                if (waveID == Int(s.role, "maxWave") && next > waveID)
                {
                    s.role["maxWave"] = next;
                }
                PushRole(s.role, reply);
            }
            reply.Add(NetMessageType.GC_War_End, w =>
            {
                w.writeInt(waveID);
                w.writeByte((byte)(win ? 1 : 0));
                w.writeByte((byte)star);
                w.writeInt(exp);
                w.writeInt(money);
            });
        }

        static int[] ReadCounts(BytesReader r)
        {
            int[] counts = new int[17];
            for (int i = 0; i < counts.Length; i++) counts[i] = r.readInt();
            return counts;
        }

        static void ReadSkills(BytesReader r)
        {
            int skills = r.readShort();
            for (int i = 0; i < skills; i++)
            {
                r.readInt(); r.readInt();
                int effects = r.readShort();
                for (int j = 0; j < effects; j++)
                {
                    r.readInt(); r.readShort(); r.readInt(); r.readInt(); r.readInt(); r.readInt();
                }
            }
        }

        /// <summary>
        /// The end of a daily challenge: wave, kind (0 kill, 1 boss, 2 NPC), value, total. A kill challenge is won by
        /// killing every monster of the wave, a boss challenge by the boss's hit points taken in full, an NPC
        /// challenge by the NPC standing.
        /// </summary>
        [Message(NetMessageType.CG_WarDaily_End)]
        void WarDailyEnd(Session s, BytesReader r, Reply reply)
        {
            int waveID = r.readInt(), kind = r.readByte(), value = r.readInt(), total = r.readInt();
            JsonObject wave = Wave(waveID);
            bool win = wave != null && (kind == 0 ? value >= WaveMonsterCount(wave) : kind == 1 ? total > 0 && value >= total : value > 0);
            Log("war daily end uid=" + s.uid + " wave=" + waveID + " kind=" + kind + " value=" + value + "/" + total + (win ? " -> won" : " -> lost"));
            EndWave(s, reply, wave, waveID, win, win ? 3 : 0);
        }

        /// <summary>
        /// The PvP check of a chapter: its wave starts when the role has reached it.
        /// </summary>
        [Message(NetMessageType.CG_Pvp_CheckInfo)]
        void PvpCheckInfo(Session s, BytesReader r, Reply reply)
        {
            int waveID = r.readInt();
            if (Wave(waveID) != null && waveID <= Int(s.role, "maxWave"))
            {
                reply.Add(NetMessageType.GC_War_Start, w => w.writeInt(waveID));
            }
        }
    }
}
