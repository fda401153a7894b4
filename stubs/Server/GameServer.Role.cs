// Stand-in game server: entering the game (the role's data, then the state to enter in) and binding a guest.
using System.Linq;
using System.Text.Json.Nodes;

namespace StandIn
{
    public partial class StandInServer
    {
        /// <summary>The role's currencies by coin template id (1 gold, 2 diamonds, 3 essence), in the order GC_Update_RoleRes sends them.</summary>
        static readonly string[] CoinFields = { null, "gold", "diamond", "essence", "clubContribute", "goldPetScore" };

        static long Long(JsonObject o, string key) { return (long?)o[key] ?? 0; }
        static int Int(JsonObject o, string key) { return (int?)o[key] ?? 0; }

        internal void PushRole(JsonObject role, Reply reply)
        {
            reply.Add(NetMessageType.GC_Update_Role, w =>
            {
                w.writeLong(Long(role, "roleKey"));
                w.writeUTF((string)role["name"] ?? "");
                w.writeInt(Int(role, "lv"));
                w.writeInt(Int(role, "vipLv"));
                w.writeLong(Long(role, "clubId"));
                w.writeInt(Int(role, "headIcon"));
            });
            PushRoleRes(role, reply);
            reply.Add(NetMessageType.GC_Update_RoleWar, w => w.writeInt(Int(role, "maxWave")));
        }

        internal void PushRoleRes(JsonObject role, Reply reply)
        {
            reply.Add(NetMessageType.GC_Update_RoleRes, w =>
            {
                foreach (string coin in CoinFields.Skip(1))
                    w.writeLong(Long(role, coin));
            });
        }

        /// <summary>The role's heroes: key, template id, level, power.</summary>
        internal void PushHeroes(JsonObject role, Reply reply)
        {
            JsonArray heroes = role["heroes"] as JsonArray ?? new JsonArray();
            reply.Add(NetMessageType.GC_HeroDetailedList_Show, w =>
            {
                w.writeInt(heroes.Count);
                foreach (JsonNode h in heroes)
                {
                    w.writeLong((long)h["key"]);
                    w.writeInt((int)h["heroId"]);
                    w.writeInt((int?)h["lv"] ?? 1);
                    w.writeInt((int?)h["power"] ?? 0);
                }
            });
        }

        static void WriteIds(BytesWriter w, JsonNode list)
        {
            int[] ids = list is JsonArray a ? a.Select(n => (int)n).ToArray() : new int[0];
            w.writeInt(ids.Length);
            foreach (int id in ids) w.writeInt(id);
        }

        /// <summary>
        /// The role's data, the functions it has opened and those switched off, its charge state, then the state to
        /// enter in: 1 while the role has not played the first wave, else 2 (the main city).
        /// </summary>
        [Message(NetMessageType.CG_Loading_Role)]
        void LoadingRole(Session s, BytesReader r, Reply reply)
        {
            JsonObject role = s.role;
            if (role["roleKey"] == null) role["roleKey"] = long.Parse(s.uid) * 10;
            if (role["lv"] == null) role["lv"] = 1;
            PushRole(role, reply);
            PushHeroes(role, reply);
            reply.Add(NetMessageType.GC_Load_OpenFunction, w => WriteIds(w, role["functions"]));
            reply.Add(NetMessageType.GC_Offon, w => WriteIds(w, world["gmOff"]));
            PushCharge(role, reply);
            reply.Add(NetMessageType.GC_Loading_Role, w => w.writeInt((bool?)role["tutorialDone"] == true ? RoleGCHandler.ENTER_CITY : 1));
        }

        /// <summary>
        /// Binds the guest playing this session to the account just registered: the account's user code must be
        /// the one the account server gave it; the role moves to that account. A guest already bound is refused.
        /// 0 = bound, 1 = refused.
        /// </summary>
        [Message(NetMessageType.CG_Role_Bind)]
        void RoleBind(Session s, BytesReader r, Reply reply)
        {
            string uid = r.readLong().ToString(), code = r.readUTF();
            JsonObject target = FindAccount(a => a["userID"]?.ToString() == uid && (string)a["userCode"] == code);
            bool ok = target != null && (bool?)s.account["guest"] == true && (bool?)target["guest"] != true && s.account["boundTo"] == null;
            if (ok)
            {
                JsonObject roles = world["roles"].AsObject();
                roles.Remove(s.uid);
                roles.Remove(uid);
                roles[uid] = s.role;
                target["servers"] = s.account["servers"]?.DeepClone();
                s.account["boundTo"] = uid;
            }
            reply.Add(NetMessageType.GC_Role_Bind, w => w.writeInt(ok ? 0 : 1));
        }
    }
}
