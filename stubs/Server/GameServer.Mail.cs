// Stand-in game server: the role's mail box (world.json roles[uid].mails), reading, claiming attachments and
// deleting; read and claimed states are kept in the world in memory.
using System.Linq;
using System.Text.Json.Nodes;

namespace StandIn
{
    public partial class StandInServer
    {
        static JsonArray Mails(JsonObject role)
        {
            if (!(role["mails"] is JsonArray mails)) role["mails"] = mails = new JsonArray();
            return mails;
        }

        static JsonObject FindMail(JsonObject role, long key)
        {
            return Mails(role).Select(m => m.AsObject()).FirstOrDefault(m => Long(m, "key") == key);
        }

        static void WriteStrings(BytesWriter w, JsonNode list)
        {
            string[] items = list is JsonArray a ? a.Select(n => n.ToString()).ToArray() : new string[0];
            w.writeInt(items.Length);
            foreach (string s in items) w.writeUTF(s);
        }

        static JsonArray Rewards(JsonObject mail) { return mail["rewardDataList"] as JsonArray ?? new JsonArray(); }

        static void WriteRewards(BytesWriter w, JsonArray rewards)
        {
            w.writeInt(rewards.Count);
            foreach (JsonNode r in rewards)
            {
                w.writeInt((int)r["rewardKind"]);
                w.writeInt((int)r["rewardId"]);
                w.writeInt((int)r["rewardCount"]);
            }
        }

        /// <summary>The mail list: count, then each mail as EmailBean reads it.</summary>
        void WriteMailList(JsonObject role, BytesWriter w)
        {
            JsonArray mails = Mails(role);
            w.writeInt(mails.Count);
            foreach (JsonObject m in mails.Select(n => n.AsObject()))
            {
                w.writeLong(Long(m, "key"));
                w.writeInt(Int(m, "status"));
                w.writeUTF((string)m["title"] ?? "");
                WriteStrings(w, m["titleParamList"]);
                w.writeUTF((string)m["content"] ?? "");
                WriteStrings(w, m["contentParamList"]);
                WriteRewards(w, Rewards(m));
                w.writeLong(Long(m, "battleinfoid"));
                w.writeLong(Long(m, "createtime"));
            }
        }

        [Message(NetMessageType.CG_Get_EmailList)]
        void GetEmailList(Session s, BytesReader r, Reply reply)
        {
            reply.Add(NetMessageType.GC_Get_Email_List, w => WriteMailList(s.role, w));
        }

        /// <summary>An unread mail becomes read; the reply names the mail.</summary>
        [Message(NetMessageType.CG_Read_Email)]
        void ReadEmail(Session s, BytesReader r, Reply reply)
        {
            long key = r.readLong();
            JsonObject mail = FindMail(s.role, key);
            if (mail == null)
            {
                Log("read mail " + key + ": no such mail");
                return;
            }
            if (Int(mail, "status") == (int)EmMailStatus.NOT_READ) mail["status"] = (int)EmMailStatus.READ;
            reply.Add(NetMessageType.GC_Read_Email, w => w.writeLong(key));
        }

        /// <summary>
        /// Gives a mail's attachments once: the currencies it names are added to the role, the mail is marked
        /// claimed, the reply lists the rewards and the role's currencies follow. A mail without attachments, one
        /// already claimed, or one naming anything but currencies is refused with no reply.
        /// </summary>
        [Message(NetMessageType.CG_Receive_Annex)]
        void ReceiveAnnex(Session s, BytesReader r, Reply reply)
        {
            long key = r.readLong();
            JsonObject mail = FindMail(s.role, key);
            JsonArray rewards = mail == null ? new JsonArray() : Rewards(mail);
            string refusal = mail == null ? "no such mail"
                : Int(mail, "status") == (int)EmMailStatus.ANNEX_RECEIVED ? "already claimed"
                : rewards.Count == 0 ? "no attachments"
                : rewards.Any(x => (int)x["rewardKind"] != RewardData.KIND_COIN || (int)x["rewardId"] < 1 || (int)x["rewardId"] >= CoinFields.Length) ? "attachments the server cannot give"
                : null;
            if (refusal != null)
            {
                Log("claim mail " + key + " refused: " + refusal);
                return;
            }
            foreach (JsonNode x in rewards)
            {
                string coin = CoinFields[(int)x["rewardId"]];
                s.role[coin] = Long(s.role, coin) + (int)x["rewardCount"];
            }
            mail["status"] = (int)EmMailStatus.ANNEX_RECEIVED;
            Log("claim mail " + key + ": " + rewards.Count + " reward(s) given");
            reply.Add(NetMessageType.GC_Receive_Annex, w => { w.writeLong(key); WriteRewards(w, rewards); });
            PushRoleRes(s.role, reply);
        }

        /// <summary>Deletes every mail of the role, then sends the new list.</summary>
        [Message(NetMessageType.CG_Delete_Email)]
        void DeleteEmail(Session s, BytesReader r, Reply reply)
        {
            int count = Mails(s.role).Count;
            Mails(s.role).Clear();
            reply.Add(NetMessageType.GC_Delete_Email, w => w.writeInt(count));
            reply.Add(NetMessageType.GC_UpDate_Email_List, w => WriteMailList(s.role, w));
        }
    }
}
