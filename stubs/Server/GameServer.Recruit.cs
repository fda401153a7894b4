// Stand-in game server: recruiting heroes. The offers (cost, draws, item or diamond payment, the item pool's
// box) are world["recruits"]; the role keeps its free draws left (recruitFree), items, diamonds, diamond draws
// made (recruitCount, its place in the recruit cycle) and heroes. Draws come from the game's own tables
// (BoxTemplateVO by odds, RecruitycleTemplateVO for diamond draws); a hero the role has comes as fragments.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using LitJson;

namespace StandIn
{
    public partial class StandInServer
    {
        public const int RECRUIT_SPECIAL_FEEDBACK = 1000;

        readonly Random recruitRandom = new Random(7);

        static T[] Table<T>()
        {
            string file = Path.Combine(UnityEngine.Application.dataPath, "Resources", "StaticData", typeof(T).Name + ".json");
            return JsonMapper.ToObject<T[]>(File.ReadAllText(file));
        }

        static JsonObject Obj(JsonObject parent, string key)
        {
            if (!(parent[key] is JsonObject o)) parent[key] = o = new JsonObject();
            return o;
        }

        IEnumerable<JsonObject> Offers() { return Array("recruits").Select(o => o.AsObject()); }

        /// <summary>The offers with the free draws left, cost and the role's items of the offer's kind, then the free item and diamond draws left.</summary>
        [Message(NetMessageType.CG_Show_Recruit)]
        void ShowRecruit(Session s, BytesReader r, Reply reply)
        {
            JsonObject free = Obj(s.role, "recruitFree"), items = Obj(s.role, "items");
            List<JsonObject> offers = Offers().ToList();
            reply.Add(NetMessageType.GC_Show_Recruit, w =>
            {
                w.writeInt(offers.Count);
                foreach (JsonObject offer in offers)
                {
                    w.writeInt(Int(offer, "recruitId"));
                    w.writeInt(Int(free, Int(offer, "recruitId").ToString()));
                    w.writeInt(Int(offer, "cost"));
                    w.writeInt(offer["itemId"] == null ? 0 : Int(items, Int(offer, "itemId").ToString()));
                }
                w.writeInt(Int(free, "1"));
                w.writeInt(Int(free, "2"));
            });
        }

        /// <summary>
        /// A draw: a free one while one is left, else paid with the offer's items or diamonds; refused (result 1)
        /// when the role cannot pay. The role's resources and heroes are pushed after, and a diamond draw that left
        /// the goal hero still to win pushes the special-hero feedback before the draw's answer.
        /// </summary>
        [Message(NetMessageType.CG_Hero_Recruit)]
        void HeroRecruit(Session s, BytesReader r, Reply reply)
        {
            int recruitId = r.readInt();
            JsonObject role = s.role;
            JsonObject offer = Offers().FirstOrDefault(o => Int(o, "recruitId") == recruitId);
            if (offer == null || !PayRecruit(role, offer))
            {
                Log("recruit " + recruitId + ": refused");
                reply.Add(NetMessageType.GC_Hero_Recruit, w => { w.writeInt(GC_Hero_Recruit_Msg.RESULT_CANNOT_PAY); w.writeInt(0); });
                return;
            }
            if (!(role["heroes"] is JsonArray heroes)) role["heroes"] = heroes = new JsonArray();
            JsonObject items = Obj(role, "items");
            HeroTemplateVO[] heroTable = Table<HeroTemplateVO>();
            List<int[]> drawn = new List<int[]>();
            bool newHero = false;
            for (int i = 0; i < Math.Max(1, Int(offer, "times")); i++)
            {
                int heroId = DrawHero(role, offer);
                if (heroes.Any(h => (int)h["heroId"] == heroId))
                {
                    string debris = (heroId * 100 + 1).ToString();
                    items[debris] = Int(items, debris) + Int(world, "recruitDebris");
                    drawn.Add(new[] { 2, heroId * 100 + 1 });
                    continue;
                }
                HeroTemplateVO t = heroTable.First(h => h.heroID == heroId);
                long key = heroes.Select(h => (long)h["key"]).DefaultIfEmpty(Long(role, "roleKey") * 100).Max() + 1;
                int power = (int)Math.Sqrt((double)t.attack * (t.armor * 5 + t.magicResistance * 5 + t.hp));
                heroes.Add(new JsonObject { ["key"] = key, ["heroId"] = heroId, ["lv"] = 1, ["power"] = power });
                drawn.Add(new[] { 1, (int)key, heroId, power });
                newHero = true;
            }
            Log("recruit " + recruitId + ": " + string.Join(",", drawn.Select(d => d[0] == 1 ? "hero " + d[2] : "debris " + d[1])));
            PushRoleRes(role, reply);
            if (newHero) PushHeroes(role, reply);
            int goal = Int(world, "recruitGoalHero");
            if (offer["itemId"] == null && goal > 0 && !heroes.Any(h => (int)h["heroId"] == goal))
                reply.Add(NetMessageType.GC_Hero_Recruit_Specially, w => w.writeInt(RECRUIT_SPECIAL_FEEDBACK));
            reply.Add(NetMessageType.GC_Hero_Recruit, w =>
            {
                w.writeInt(0);
                w.writeInt(drawn.Count);
                foreach (int[] d in drawn)
                {
                    w.writeInt(d[0]);
                    if (d[0] == 1) { w.writeLong(d[1]); w.writeInt(d[2]); w.writeInt(1); w.writeInt(d[3]); }
                    else w.writeInt(d[1]);
                }
            });
        }

        /// <summary>Takes a free draw, else the offer's items or diamonds; false when the role has not enough.</summary>
        bool PayRecruit(JsonObject role, JsonObject offer)
        {
            JsonObject free = Obj(role, "recruitFree");
            string id = Int(offer, "recruitId").ToString();
            int cost = Int(offer, "cost");
            if (Int(free, id) > 0)
            {
                free[id] = Int(free, id) - 1;
                return true;
            }
            if (offer["itemId"] != null)
            {
                JsonObject items = Obj(role, "items");
                string item = Int(offer, "itemId").ToString();
                if (Int(items, item) < cost) return false;
                items[item] = Int(items, item) - cost;
                return true;
            }
            if (Long(role, "diamond") < cost) return false;
            role["diamond"] = Long(role, "diamond") - cost;
            return true;
        }

        /// <summary>A hero of the offer's box (item draws) or of the recruit cycle's next box (diamond draws), by odds.</summary>
        int DrawHero(JsonObject role, JsonObject offer)
        {
            int boxID = Int(offer, "box");
            if (offer["box"] == null)
            {
                RecruitycleTemplateVO[] cycle = Table<RecruitycleTemplateVO>().OrderBy(c => c.ID).ToArray();
                int count = Int(role, "recruitCount");
                role["recruitCount"] = count + 1;
                boxID = cycle[count % cycle.Length].boxID;
            }
            BoxTemplateVO[] box = Table<BoxTemplateVO>().Where(b => b.boxID == boxID).ToArray();
            int roll = recruitRandom.Next(box.Sum(b => b.odds));
            foreach (BoxTemplateVO b in box)
            {
                if ((roll -= b.odds) < 0) return b.heroID;
            }
            return box[box.Length - 1].heroID;
        }
    }
}
