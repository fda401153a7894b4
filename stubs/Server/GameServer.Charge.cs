// Stand-in game server: charge orders, the charge check, month cards and the first-recharge gift. It reads the
// game's own static data (charge templates, the gift) from the Assets folder. No payment is ever confirmed here (the
// receipt scripts cannot verify a store's signature), so no order is ever credited; what a role owns (a month card,
// a due gift) comes from world.json.
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace StandIn
{
    public partial class StandInServer
    {
        /// <summary>A row of one of the game's static-data tables, by its first field.</summary>
        internal static JsonObject StaticRow(string table, int id)
        {
            string file = Path.Combine(UnityEngine.Application.dataPath, "Resources", "StaticData", table + ".json");
            return JsonNode.Parse(File.ReadAllText(file)).AsArray().Select(n => n.AsObject())
                .FirstOrDefault(row => (int)row.First().Value == id);
        }

        /// <summary>A card is due today until claimed; one with no days left and not claimed today has run out.</summary>
        static EmMonthCardStatus CardStatus(JsonObject card)
        {
            if ((string)card["claimedOn"] == Today()) return EmMonthCardStatus.ALREADY_GET;
            return Int(card, "leftDays") > 0 ? EmMonthCardStatus.NOT_GET : EmMonthCardStatus.NOT_BUY;
        }

        /// <summary>The role's charge state: month cards (by charge status id), the first-recharge gift, the used double bonuses.</summary>
        internal void PushCharge(JsonObject role, Reply reply)
        {
            JsonObject[] cards = role["monthCards"] is JsonArray a ? a.Select(n => n.AsObject()).ToArray() : new JsonObject[0];
            reply.Add(NetMessageType.GC_Update_MonthCard_Info, w =>
            {
                w.writeInt(cards.Length);
                foreach (JsonObject card in cards)
                {
                    w.writeInt(Int(StaticRow("ChargeTemplateVO", Int(card, "id")), "statusID"));
                    w.writeInt((int)CardStatus(card));
                    w.writeInt(Int(card, "leftDays"));
                }
            });
            reply.Add(NetMessageType.GC_Charge_First, w => w.writeInt(Int(role, "chargeFirst")));
            reply.Add(NetMessageType.GC_Update_Charge_First_Double, w => WriteIds(w, role["firstDouble"]));
        }

        /// <summary>An order for a charge template the role may buy: its bill number, or "" when refused.</summary>
        [Message(NetMessageType.CG_Charge_Direct)]
        void ChargeDirect(Session s, BytesReader r, Reply reply)
        {
            int chargeId = r.readInt();
            JsonObject vo = StaticRow("ChargeTemplateVO", chargeId);
            string billNo = "";
            if (vo != null && Int(s.role, "vipLv") >= Int(vo, "vipLimit"))
            {
                long next = (long?)world["nextBillNo"] ?? 1;
                world["nextBillNo"] = next + 1;
                billNo = next.ToString();
                Array("orders").Add(new JsonObject { ["billNo"] = billNo, ["uid"] = s.uid, ["chargeId"] = chargeId });
            }
            Log("order " + (billNo == "" ? "refused" : billNo) + " for charge " + chargeId);
            reply.Add(NetMessageType.GC_Charge_Direct, w => { w.writeInt(chargeId); w.writeUTF(billNo); });
        }

        /// <summary>Credits the role's confirmed payments: there are none here, so 0, and the charge state again.</summary>
        [Message(NetMessageType.CG_Check_Charge_Status)]
        void CheckChargeStatus(Session s, BytesReader r, Reply reply)
        {
            reply.Add(NetMessageType.GC_Check_Charge_Status, w => w.writeInt(0));
            PushCharge(s.role, reply);
            PushRoleRes(s.role, reply);
        }

        /// <summary>Today's diamonds of a month card (by charge template id) the role owns and has not claimed today.</summary>
        [Message(NetMessageType.CG_Get_MonthCard)]
        void GetMonthCard(Session s, BytesReader r, Reply reply)
        {
            int chargeId = r.readInt();
            JsonObject card = (s.role["monthCards"] as JsonArray)?.Select(n => n.AsObject()).FirstOrDefault(c => Int(c, "id") == chargeId);
            if (card != null && CardStatus(card) == EmMonthCardStatus.NOT_GET)
            {
                card["claimedOn"] = Today();
                card["leftDays"] = Int(card, "leftDays") - 1;
                s.role["diamond"] = Long(s.role, "diamond") + Int(StaticRow("ChargeTemplateVO", chargeId), "monthCardDailyGet");
                Log("month card " + chargeId + " claimed");
            }
            else Log("month card " + chargeId + " refused: " + (card == null ? "not bought" : CardStatus(card).ToString()));
            PushCharge(s.role, reply);
            PushRoleRes(s.role, reply);
        }

        /// <summary>The first-recharge gift, only while it is due: its currencies go to the role.</summary>
        [Message(NetMessageType.CG_Charge_First_Draw)]
        void ChargeFirstDraw(Session s, BytesReader r, Reply reply)
        {
            if (Int(s.role, "chargeFirst") == (int)EmMonthCardStatus.NOT_GET)
            {
                int itemId = Int(StaticRow("constantTemplateVO", 1), "firstRecharge");
                JsonObject gift = StaticRow("giftTemplateVO", Int(StaticRow("ItemTemplateVO", itemId), "useID"));
                JsonArray kinds = gift["rewardKind"].AsArray(), ids = gift["rewardId"].AsArray(), counts = gift["rewardCount"].AsArray();
                for (int i = 0; i < kinds.Count; i++)
                    if ((int)kinds[i] == RewardData.KIND_COIN)
                        s.role[CoinFields[(int)ids[i]]] = Long(s.role, CoinFields[(int)ids[i]]) + (int)counts[i];
                s.role["chargeFirst"] = (int)EmMonthCardStatus.ALREADY_GET;
                Log("first-recharge gift drawn");
            }
            else Log("first-recharge gift refused: " + (EmMonthCardStatus)Int(s.role, "chargeFirst"));
            PushCharge(s.role, reply);
            PushRoleRes(s.role, reply);
        }
    }
}
