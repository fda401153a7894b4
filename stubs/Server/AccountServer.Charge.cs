// Stand-in account server: the scripts that check a store's purchase receipt before the game server may credit it.
// The stores' signatures cannot be verified here, so every receipt is refused; the reason is the first one found.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace StandIn
{
    public partial class StandInServer
    {
        const string CHARGE_KEY = "YOUR_SIGN_SALT";

        JsonObject Order(string billNo)
        {
            return Array("orders").Select(o => o.AsObject()).FirstOrDefault(o => (string)o["billNo"] == billNo);
        }

        /// <summary>
        /// A Google Play receipt (posted form): 8901 incomplete or for another product, 8903 no such order (the
        /// transaction id is the game's bill number), else 8902: Google's signature cannot be checked.
        /// </summary>
        [Script("chargeAndroidgoogle.py")]
        string ChargeGoogle(Dictionary<string, string> q)
        {
            if (new[] { "transactionid", "inappDataSignature", "productId", "purchaseToken" }.Any(k => Get(q, k) == "")) return "8901";
            JsonObject order = Order(Get(q, "transactionid"));
            if (order == null) return "8903";
            if ((string)StaticRow("ChargeTemplateVO", (int)order["chargeId"])["appstoreType"] != Get(q, "productId")) return "8901";
            return "8902";
        }

        /// <summary>
        /// A OneStore receipt: signed with the charge key and for a known order, but OneStore's receipt cannot be
        /// checked, so ONESTORECHARGE_FAIL with the reason.
        /// </summary>
        [Script("chargeAndroidOneStore.py")]
        string ChargeOneStore(Dictionary<string, string> q)
        {
            string orderId = Get(q, "orderId"), reason = "receipt not verifiable";
            if (Get(q, "safeMd5") != Sign(orderId + Get(q, "txid") + Get(q, "signdata") + CHARGE_KEY)) reason = "bad signature";
            else if (Order(orderId) == null) reason = "no such order";
            return (int)EmErrorNotice.ONESTORECHARGE_FAIL + "&" + reason;
        }
    }
}
