// Stand-in for the web service: each route that PritaRia and MiteMex call, answered from the Store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Core_Details_Android;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public class Reply
    {
        public int Status = 200;
        public string Body;
        public string ContentType = "application/json";
    }

    public class Routes
    {
        private const string Key_UserPasswords = "USER_PASSWORD_KEY_PLACEHOLDER";
        private readonly Store db;
        private readonly Dictionary<string, Func<Dictionary<string, string>, string, Reply>> map;

        public Routes(Store store)
        {
            db = store;
            map = new Dictionary<string, Func<Dictionary<string, string>, string, Reply>>(StringComparer.OrdinalIgnoreCase)
            {
                ["Pallet/ID"] = (q, b) => One("Pallet", Guid(q, "UID")),
                ["Pallet/Number"] = (q, b) => Json(Number("Pallet", q["UID"]) ?? new JObject()),
                ["Pallet/Save"] = (q, b) => SavePallet(b),
                ["Pallet/Log"] = (q, b) => { JObject log = JObject.Parse(b); log["Logged"] = DateTime.Now; db["PalletLog"].Add(log); return Json(true); },
                ["Pallet/Split"] = (q, b) => Split(q),
                ["Pallet/OldestValidDepotDatePallet"] = (q, b) => Oldest(q),
                ["Pallet/PalletPrintCode"] = (q, b) => PrintCode(Guid(q, "PalletID")),
                ["PalletSource/ID"] = (q, b) => One("PalletSource", Guid(q, "UID")),
                ["PalletSource/Save"] = (q, b) => Json(db.Save("PalletSource", b)),
                ["PalletTemperatureAlert/ID"] = (q, b) => One("PalletTemperatureAlert", Guid(q, "UID")),
                ["PalletTemperatureAlert/Pallet"] = (q, b) => Json(db["PalletTemperatureAlert"].Where(a => Store.G(a, "Pallet") == Guid(q, "UID")).OrderByDescending(a => (bool)a["CurrentlyActive"]).FirstOrDefault()),
                ["PalletType/ID"] = (q, b) => One("PalletType", Guid(q, "UID")),
                ["PalletType"] = (q, b) => Json(new JObject()),
                ["TrayType/ID"] = (q, b) => One("TrayType", Guid(q, "UID")),
                ["TrayType"] = (q, b) => Json(new JObject()),
                ["Product/ID"] = (q, b) => One("Product", Guid(q, "UID")),
                ["Product/Code"] = (q, b) => Json(db.Find("Product", p => string.Equals((string)p["ProductCode"], q["UID"], StringComparison.OrdinalIgnoreCase)) ?? new JObject()),
                ["Status/ID"] = (q, b) => One("Status", Guid(q, "UID")),
                ["Status/Code"] = (q, b) => db.Status(q["Code"], q["Type"]) is JObject s ? Json(s) : Fail(404, "Unknown status " + q["Code"] + " of " + q["Type"]),
                ["Status"] = (q, b) => Json(new JObject()),
                ["Settings"] = (q, b) => db.Find("Settings", s => (string)s["Name"] == Unescape(q["Setting"])) is JObject s ? Json((string)s["Value"]) : Fail(404, "Setting Not Defined."),
                ["User/Name"] = (q, b) => Json(Public(db.Find("User", u => string.Equals((string)u["Username"], q["Username"].Trim(), StringComparison.OrdinalIgnoreCase)))),
                ["User/ID"] = (q, b) => Json(Public(db.ById("User", Guid(q, "UID")))),
                ["User"] = (q, b) => Json(new JObject()),
                ["UserRoles/List"] = (q, b) => Json(db["UserRole"].Where(r => Store.G(r, "User") == Guid(q, "User") && (q["AdminRoles"] != "True" || (bool)r["Admin"]))),
                ["User/VerifyPassword"] = (q, b) => Json(VerifyPassword(Guid(q, "UID"), q["Password"])),
                ["License/GetAPIAddressByCodes"] = (q, b) => Fail(406, "Error 406: the licence server does not accept these codes"),
                ["WELTERA_Functions/CurrentDateTime"] = (q, b) => Json(DateTime.Now),
                ["QAPositiveReleaseHeader/ID"] = (q, b) => Json(db.ById("QAPositiveReleaseHeader", Guid(q, "ID"))),
                ["QAPositiveReleaseHeader/Pallet"] = (q, b) => Json(db["QAPositiveReleaseDetailPallet"].Where(d => Store.G(d, "Pallet") == Guid(q, "ID")).Select(d => db.ById("QAPositiveReleaseHeader", Store.G(d, "HeaderID"))).FirstOrDefault()),
                ["QAPositiveReleaseHeader/Save"] = (q, b) => Json(db.Save("QAPositiveReleaseHeader", b, "Number")),
                ["QAPositiveReleaseDetailPallet/ID"] = (q, b) => Json(db.ById("QAPositiveReleaseDetailPallet", Guid(q, "ID"))),
                ["QAPositiveReleaseDetailPallet/Pallet"] = (q, b) => Json(db.Find("QAPositiveReleaseDetailPallet", d => Store.G(d, "Pallet") == Guid(q, "ID"))),
                ["Consignment/ID"] = (q, b) => One("Consignment", Guid(q, "UID")),
                ["Consignment/Number"] = (q, b) => Json(db.Find("Consignment", c => (string)c["ConsNo"] == q["UID"]) ?? new JObject()),
                ["Consignment/Save"] = (q, b) => AsDespatch(db.Save("Consignment", b, "ConsNo"), "ModifiedBy"),
                ["Consignment/List"] = (q, b) => ConsignmentList(q),
                ["ConsignmentDetail/ID"] = (q, b) => ConsignmentDetail(Guid(q, "ID")),
                ["ConsignmentDetail/List"] = (q, b) => Json(db["ConsignmentDetail"].Where(d => Store.G(d, "HeaderID") == Guid(q, "_HeaderID")).Select(d => new JObject
                {
                    ["ID"] = d["ID"], ["HeaderID"] = d["HeaderID"], ["Product Name"] = db.ById("Product", Store.G(d, "ProductID"))?["Name"],
                    ["Quantity"] = d["Quantity"], ["Received"] = d["QuantityReceived"], ["Status"] = db.ById("Status", Store.G(d, "Status"))?["Display"]
                })),
                ["ConsignmentDetail/Save"] = (q, b) => AsDespatch(db.Save("ConsignmentDetail", b), "LastModifiedBy"),
                ["ConsignmentLot/Save"] = (q, b) => { JObject lot = db.Save("ConsignmentLot", b, "Lot"); lot["LastModified"] = DateTime.Now; return Json(lot); },
                ["Despatch/ID"] = (q, b) => One("Despatch", Guid(q, "UID")),
                ["Despatch/Number"] = (q, b) => Json(Number("Despatch", q["UID"]) ?? new JObject()),
                ["Despatch/List"] = (q, b) => DespatchList(q),
                ["Despatch/Save"] = (q, b) => { JObject d = db.Save("Despatch", b, "Number"); d["LastModified"] = DateTime.Now; d["LastModifiedBy"] = d["DespatchedBy"]; return Json(d); },
                ["DespatchDetail/ID"] = (q, b) => One("DespatchDetail", Guid(q, "UID")),
                ["DespatchDetail/Sales"] = (q, b) => Json(db.Find("DespatchDetail", d => Store.G(d, "SalesLine") == Guid(q, "UID")) ?? new JObject()),
                ["DespatchDetail/List"] = (q, b) => Json(db["DespatchDetail"].Where(d => Store.G(d, "HeaderID") == Guid(q, "Header")).Select(d => new JObject
                {
                    ["ID"] = d["ID"], ["Product"] = d["Product"], ["Product Name"] = db.ById("Product", Store.G(d, "Product"))?["Name"],
                    ["Quantity Required"] = d["QuantityRequired"], ["Despatched Quantity"] = d["DespatchedQuantity"],
                    ["OrigPalletType"] = Store.G(d, "PalletType") == System.Guid.Empty ? null : d["PalletType"],
                    ["OrigTrayType"] = Store.G(d, "TrayType") == System.Guid.Empty ? null : d["TrayType"]
                })),
                ["DespatchDetail/Save"] = (q, b) => Json(db.Save("DespatchDetail", b)),
                ["DespatchPallet/ID"] = (q, b) => One("DespatchPallet", Guid(q, "UID")),
                ["DespatchPallet/Pallet"] = (q, b) => Json(db["DespatchPallet"].Where(d => Store.G(d, "Pallet") == Guid(q, "UID")).OrderByDescending(d => Store.T(d, "AllocatedTime")).FirstOrDefault() ?? new JObject()),
                ["DespatchPallet/Count"] = (q, b) => Json(db["DespatchPallet"].Count(d => Store.G(d, "LineID") == Store.G(db.ById("DespatchPallet", Guid(q, "UID")) ?? new JObject(), "LineID"))),
                ["DespatchPallet/Delete"] = (q, b) => Json(db["DespatchPallet"].RemoveAll(d => Store.Id(d) == Guid(q, "UID")) > 0),
                ["DespatchPallet/Save"] = (q, b) => { JObject d = db.Save("DespatchPallet", b); d["AllocatedTime"] = DateTime.Now; return Json(d); },
                ["PreDespatch/ID"] = (q, b) => One("PreDespatch", Guid(q, "UID")),
                ["PreDespatch"] = (q, b) => Json(new JObject()),
                ["PreDespatch/Create"] = (q, b) => PreDespatch(Guid(q, "Despatch"), Guid(q, "User")),
                ["PreDespatch_Line/ID"] = (q, b) => One("PreDespatch_Line", Guid(q, "UID")),
                ["PreDespatch_Line"] = (q, b) => Json(new JObject()),
                ["PreDespatch_Pallet/ID"] = (q, b) => One("PreDespatch_Pallet", Guid(q, "UID")),
                ["PreDespatch_Pallet"] = (q, b) => Json(new JObject()),
                ["Coldstore/ID"] = (q, b) => One("ColdStore", Guid(q, "UID")),
                ["Coldstore"] = (q, b) => Json(new JObject()),
                ["Coldstore/List"] = (q, b) => Json(db["ColdStore"].Where(c => q["Enabled"] != "True" || (bool)c["Enabled"])),
                ["ProductionLine/ID"] = (q, b) => One("ProductionLine", Guid(q, "UID")),
                ["ProductionLine/Number"] = (q, b) => Json(Number("ProductionLine", q["UID"]) ?? new JObject()),
                ["ProductionLine/List"] = (q, b) => Json(db["ProductionLine"].Where(c => q["Enabled"] != "True" || (bool)c["Enabled"])),
                ["ProductionOrder/ID"] = (q, b) => One("ProductionOrder", Guid(q, "UID")),
                ["ProductionOrder/Number"] = (q, b) => Json(Number("ProductionOrder", q["UID"]) ?? new JObject()),
                ["Supplier/ID"] = (q, b) => One("Supplier", Guid(q, "UID")),
                ["Supplier"] = (q, b) => Json(new JObject()),
                ["Printer/Labels"] = (q, b) => Json(db.Labels),
            };
        }

        /// <summary>Answers one request; the route is matched without case and without its slashes.</summary>
        public Reply Answer(string route, Dictionary<string, string> query, string body)
        {
            if (!map.TryGetValue(route.Trim('/'), out var handler)) return Fail(404, "No route " + route);
            try
            {
                lock (db) return handler(query, body);
            }
            catch (Exception ex) when (ex is KeyNotFoundException || ex is FormatException || ex is JsonException || ex is ArgumentException)
            {
                return Fail(400, ex.Message);
            }
        }

        private static Reply Json(object value) => new Reply { Body = JsonConvert.SerializeObject(value) };
        private static Reply Fail(int status, string message) => new Reply { Status = status, Body = message, ContentType = "text/plain" };
        private Reply One(string table, Guid id) => Json(db.ById(table, id) ?? new JObject());
        private JObject Number(string table, string number) => db.Find(table, r => (string)r["Number"] == number);
        private static Guid Guid(Dictionary<string, string> q, string name) => System.Guid.Parse(q[name]);
        private static string Unescape(string value) => System.Uri.UnescapeDataString(value ?? string.Empty);

        /// <summary>Dates as the callers send them: "dd/MMMM/yyyy" (with a time for list ends) or the general format.</summary>
        private static DateTime? Date(string value)
        {
            value = Unescape(value);
            if (value.Length == 0) return null;
            foreach (CultureInfo culture in new[] { CultureInfo.CurrentCulture, CultureInfo.InvariantCulture })
                if (DateTime.TryParseExact(value, new[] { "dd/MMMM/yyyy", "dd/MMMM/yyyy HH:mm:ss" }, culture, DateTimeStyles.None, out DateTime exact)
                    || DateTime.TryParse(value, culture, DateTimeStyles.None, out exact))
                    return exact;
            throw new FormatException("Not a date: " + value);
        }

        private static JObject Public(JObject user)
        {
            if (user == null) return new JObject();
            JObject copy = (JObject)user.DeepClone();
            copy.Remove("PasswordHash");
            return copy;
        }

        private bool VerifyPassword(Guid id, string password)
        {
            JObject user = db.ById("User", id);
            if (user == null || !(bool)user["Enabled"]) return false;
            try
            {
                string plain = new Encryption(password.Replace(' ', '+')).TripleDES_Decrypt(string.Format("{0}{1}{0}", id, Key_UserPasswords));
                Encryption hash = new Encryption(string.Format("{0}{1}{2}", plain, id, Key_UserPasswords));
                int version = (int)user["PasswordVersion"];
                string computed = version == 1 ? hash.MD5() : version == 2 ? hash.SHA512() : null;
                return computed != null && computed == (string)user["PasswordHash"];
            }
            catch (Exception)
            {
                return false;
            }
        }

        private Reply SavePallet(string body)
        {
            JObject pallet = db.Save("Pallet", body, "Number");
            if (Store.G(pallet, "QAStatus") == System.Guid.Empty) pallet["QAStatus"] = db.Status("GREEN", "QA_RAG")["ID"];
            pallet["LastModifiedDate"] = DateTime.Now;
            return Json(pallet);
        }

        private Reply Split(Dictionary<string, string> q)
        {
            JObject source = db.ById("Pallet", Guid(q, "UID"));
            decimal quantity = decimal.Parse(q["Quantity"], CultureInfo.InvariantCulture);
            if (source == null) return Fail(404, "Unknown pallet");
            if (quantity <= 0 || quantity >= Store.D(source, "CurrentQuantity")) return Fail(400, "The split quantity must be more than 0 and less than the pallet quantity");
            JObject split = (JObject)source.DeepClone();
            split["ID"] = System.Guid.NewGuid();
            split["Number"] = db.NextNumber("Pallet", "Number");
            split["ParentPallet"] = source["ID"];
            split["OriginalQuanity"] = split["CurrentQuantity"] = Store.Num(quantity);
            split["UsedQuantity"] = 0;
            split["CreatedDate"] = split["LastModifiedDate"] = source["LastModifiedDate"] = DateTime.Now;
            split["LastModifiedBy"] = source["LastModifiedBy"] = q["CurrentUser"];
            source["CurrentQuantity"] = Store.Num(Store.D(source, "CurrentQuantity") - quantity);
            db["Pallet"].Add(split);
            return Json(split);
        }

        /// <summary>The on-stock pallet of the product with the oldest depot date still valid for the dates given, or null.</summary>
        private Reply Oldest(Dictionary<string, string> q)
        {
            DateTime? min = Date(q["MinDepotDate"]), required = Date(q["DepotDate"]);
            return Json(db["Pallet"].Where(p => Store.G(p, "Product") == Guid(q, "Product") && Store.T(p, "DepotDate") != null
                    && db.StatusCode(Store.G(p, "Status")) == "ONSTOCK" && Store.D(p, "CurrentQuantity") > 0 && (bool?)p["WrittenOff"] != true
                    && (required == null || Store.T(p, "DepotDate") >= required) && (min == null || Store.T(p, "DepotDate") >= min))
                .OrderBy(p => Store.T(p, "DepotDate")).ThenBy(p => (int)p["Number"]).FirstOrDefault());
        }

        /// <summary>The label in the printer's language (ZPL), built from the pallet's record.</summary>
        private Reply PrintCode(Guid id)
        {
            JObject pallet = db.ById("Pallet", id);
            if (pallet == null) return Fail(404, "Unknown pallet");
            JObject product = db.ById("Product", Store.G(pallet, "Product")) ?? new JObject();
            string code = "^XA\n^FO40,40^A0N,40,40^FDPallet " + pallet["Number"] + "^FS\n^FO40,100^A0N,30,30^FD" + product["ProductCode"] + " " + product["Name"]
                + "^FS\n^FO40,150^A0N,30,30^FDQty " + Store.D(pallet, "CurrentQuantity").ToString(CultureInfo.InvariantCulture)
                + "^FS\n^FO40,200^BCN,100,Y,N,N^FD" + pallet["Number"] + "^FS\n^XZ\n";
            return new Reply { Body = code, ContentType = "text/plain" };
        }

        private Reply AsDespatch(JObject saved, string modifiedBy)
        {
            saved["LastModified"] = DateTime.Now;
            JObject reply = (JObject)saved.DeepClone();
            reply["LastModifiedBy"] = saved[modifiedBy];
            return Json(reply);
        }

        private Reply ConsignmentDetail(Guid id)
        {
            JObject detail = db.ById("ConsignmentDetail", id);
            if (detail == null) return Fail(404, "Unknown consignment line");
            JObject reply = (JObject)detail.DeepClone();
            reply["TotalOriginalQuantity"] = (int)db["Pallet"].Where(p => Store.G(p, "ConsignmentLine") == id).Sum(p => Store.D(p, "OriginalQuanity"));
            return Json(reply);
        }

        private Reply ConsignmentList(Dictionary<string, string> q)
        {
            string[] statuses = Unescape(q["_Status"]).Split(',', StringSplitOptions.RemoveEmptyEntries);
            DateTime? from = Date(q["_DateFrom"]), to = Date(q["_DateTo"]);
            return Json(db["Consignment"].Where(c => Store.Id(c) == Guid(q, "_AlwaysInclude") || (statuses.Contains((string)c["Status"])
                    && (from == null || Store.T(c, "ExpectedDate") >= from) && (to == null || Store.T(c, "ExpectedDate") < to.Value.AddDays(1))))
                .Select(c => new JObject
                {
                    ["ID"] = c["ID"], ["Cons No"] = c["ConsNo"], ["Supplier "] = db.ById("Supplier", Store.G(c, "Supplier"))?["Name"],
                    ["Expected Date"] = c["ExpectedDate"], ["Order Date"] = c["OrderDate"]
                }));
        }

        private Reply DespatchList(Dictionary<string, string> q)
        {
            string[] statuses = Unescape(q["Status"]).Split(',', StringSplitOptions.RemoveEmptyEntries);
            DateTime? start = Date(q["StartDate"]), finish = Date(q["FinishDate"]);
            return Json(db["Despatch"].Where(d => Store.Id(d) == Guid(q, "AlwaysInclude") || ((statuses.Length == 0 || statuses.Contains((string)d["Status"]))
                    && (start == null || Store.T(d, "RequiredDate") >= start) && (finish == null || Store.T(d, "RequiredDate") <= finish)))
                .Select(d => new JObject
                {
                    ["ID"] = d["ID"], ["Number"] = d["Number"], ["Customer Name"] = db.ById("Customer", Store.G(d, "Customer"))?["Name"],
                    ["Depot Name"] = db.ById("Depot", Store.G(d, "Depot"))?["Name"], ["Sales Order"] = 0, ["Required Date"] = d["RequiredDate"],
                    ["Haulier"] = (string)db.ById("Supplier", Store.G(d, "Haulier"))?["Name"] ?? string.Empty
                }));
        }

        /// <summary>The pre-despatch of a despatch, made once with one line for each despatch line.</summary>
        private Reply PreDespatch(Guid despatchId, Guid user)
        {
            JObject despatch = db.ById("Despatch", despatchId);
            if (despatch == null) return Fail(404, "Unknown despatch");
            JObject header = db.Find("PreDespatch", h => Store.G(h, "Despatch") == despatchId);
            if (header != null) return Json(header);
            header = db.Save("PreDespatch", new JObject
            {
                ["Despatch"] = despatchId, ["Customer"] = despatch["Customer"], ["SalesOrder"] = despatch["SalesOrder"] ?? System.Guid.Empty,
                ["LastModifiedBy"] = user, ["LastModified"] = DateTime.Now
            }.ToString(), "Number");
            foreach (JObject line in db["DespatchDetail"].Where(d => Store.G(d, "HeaderID") == despatchId).ToList())
                db.Save("PreDespatch_Line", new JObject
                {
                    ["HeaderID"] = header["ID"], ["Product"] = line["Product"], ["QuantityRequired"] = line["QuantityRequired"], ["QuantityAllocated"] = 0,
                    ["PalletType"] = line["PalletType"], ["TrayType"] = line["TrayType"], ["SalesLine"] = line["SalesLine"], ["DespatchLine"] = line["ID"]
                }.ToString());
            return Json(header);
        }
    }
}
