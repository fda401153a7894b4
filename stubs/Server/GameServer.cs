// Stand-in game server: /checkLogin gives a session, /hr takes one packet of requests and answers each record
// with its serial's confirmation (13001) and the messages its handler writes. A resent serial gets the same
// answer again.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.Json.Nodes;

namespace StandIn
{
    /// <summary>Marks the handler of one request message: void (Session, BytesReader fields, Reply).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MessageAttribute : Attribute
    {
        public readonly short id;
        public MessageAttribute(short id) { this.id = id; }
    }

    public class Session
    {
        public string uid;
        public string cookie;
        public JsonObject account;
        public JsonObject role;
        public bool compress, encode;
        public readonly Dictionary<short, byte[]> answered = new Dictionary<short, byte[]>();
    }

    /// <summary>The messages that answer one request, pushes included.</summary>
    public class Reply
    {
        public readonly List<KeyValuePair<short, byte[]>> frames = new List<KeyValuePair<short, byte[]>>();

        public void Add(short messageID, Action<BytesWriter> write = null)
        {
            BytesWriter w = new BytesWriter();
            write?.Invoke(w);
            frames.Add(new KeyValuePair<short, byte[]>(messageID, w.ms.ToArray()));
        }
    }

    public partial class StandInServer
    {
        readonly Dictionary<short, MethodInfo> messages = new Dictionary<short, MethodInfo>();
        readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        int nextCookie = 1000;

        internal JsonObject FindAccount(Func<JsonObject, bool> match)
        {
            return Array("accounts").Select(a => a.AsObject()).FirstOrDefault(match);
        }

        internal JsonObject Role(string uid)
        {
            if (!(world["roles"] is JsonObject roles)) world["roles"] = roles = new JsonObject();
            if (!(roles[uid] is JsonObject role)) roles[uid] = role = new JsonObject();
            return role;
        }

        /// <summary>LOGIN_SUCC&amp;uid&amp;usercode&amp;isGuest&amp;uniqueId&amp;compress&amp;encode, or a refusal.</summary>
        string CheckLogin(Dictionary<string, string> q, HttpListenerResponse response)
        {
            string uid = Get(q, "uid"), code = Get(q, "usercode");
            JsonObject account = FindAccount(a => a["userID"]?.ToString() == uid && (string)a["userCode"] == code && code != "");
            if (account == null) return ((int)EmErrorNotice.PLATFORM_FAIL).ToString();
            if ((bool?)account["banned"] == true)
                return (int)EmErrorNotice.PLATFORM_BLACK + "&" + ((string)account["banText"] ?? "banned");
            if ((bool?)world["whitelistOnly"] == true && (bool?)account["whitelisted"] != true)
                return ((int)EmErrorNotice.PLATFORM_WHITE).ToString();

            Session s = new Session
            {
                uid = uid,
                account = account,
                role = Role(uid),
                cookie = "JSESSIONID=S" + nextCookie++,
                compress = (bool?)world["compress"] ?? true,
                encode = (bool?)world["encode"] ?? true,
            };
            sessions[uid] = s;
            response.Headers.Add("Set-Cookie", s.cookie + "; Path=/");
            return string.Join("&", (int)EmErrorNotice.LOGIN_SUCC, uid, code, (bool?)account["guest"] == true ? 1 : 0,
                (int?)account["uniqueId"] ?? int.Parse(uid) % 100000, s.compress ? 1 : 0, s.encode ? 1 : 0);
        }

        byte[] HandlePacket(string uid, string cookie, byte[] body)
        {
            if (!sessions.TryGetValue(uid, out Session s) || cookie != s.cookie)
            {
                Log("hr uid=" + uid + ": no session for this cookie");
                throw new UnauthorizedAccessException("no session");
            }
            byte[] plain = body;
            if (s.encode) plain = DataHelper.Decode(plain, plain.Length);
            if (s.compress) plain = DataHelper.uncompress(plain, plain.Length);

            BytesReader r = new BytesReader(plain);
            short serial = r.readShort();
            List<KeyValuePair<short, byte[]>> requests = new List<KeyValuePair<short, byte[]>>();
            List<short> pending = new List<short>();
            while (true)
            {
                int len = (ushort)r.readShort();
                short id = r.readShort();
                if (id == NetMessageType.CG_Aync_Request)
                {
                    int n = r.readInt();
                    for (int i = 0; i < n; i++) pending.Add(r.readShort());
                    break;
                }
                requests.Add(new KeyValuePair<short, byte[]>(id, r.readBytes((short)(len - 4))));
            }
            short flag = r.readShort();
            short sendTimes = flag == 2 ? r.readShort() : (short)1;

            byte[] record;
            if (sendTimes > 1 && s.answered.TryGetValue(serial, out record))
            {
                Log("hr uid=" + uid + " serial=" + serial + " resent (" + sendTimes + "): same answer");
            }
            else
            {
                Reply reply = new Reply();
                reply.Add(NetMessageType.GC_Aync_Request, w => { w.writeInt(1); w.writeShort(serial); });
                foreach (var req in requests)
                {
                    if (messages.TryGetValue(req.Key, out MethodInfo m))
                    {
                        Log("hr uid=" + uid + " serial=" + serial + " message " + req.Key);
                        m.Invoke(this, new object[] { s, new BytesReader(req.Value), reply });
                    }
                    else Log("hr uid=" + uid + " serial=" + serial + " message " + req.Key + ": not handled here");
                }
                BytesWriter w2 = new BytesWriter();
                w2.writeShort(serial);
                w2.writeByte((byte)reply.frames.Count);
                foreach (var f in reply.frames)
                {
                    w2.writeShort((short)(f.Value.Length + 4));
                    w2.writeShort(f.Key);
                    w2.writeBytes(f.Value);
                }
                record = w2.ms.ToArray();
                s.answered[serial] = record;
            }

            byte[] wire = record;
            if (s.compress) wire = DataHelper.compress(wire, wire.Length);
            if (s.encode) wire = DataHelper.Encode(wire, wire.Length, (byte)serial);
            return wire;
        }

        internal static long NowMs() { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }

        [Message(NetMessageType.CG_Sys_GetTime)]
        void SysGetTime(Session s, BytesReader r, Reply reply)
        {
            reply.Add(NetMessageType.GC_System_Time, w => w.writeLong(NowMs()));
        }

        /// <summary>The key check: 0 lets the account in; an account that world.json marks needsKey is refused (1).</summary>
        [Message(NetMessageType.CG_Key)]
        void Key(Session s, BytesReader r, Reply reply)
        {
            int result = (bool?)s.account["needsKey"] == true ? 1 : 0;
            reply.Add(NetMessageType.GC_Key, w => w.writeInt(result));
            reply.Add(NetMessageType.GC_System_Time, w => w.writeLong(NowMs()));
        }
    }
}
