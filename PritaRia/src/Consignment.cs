/*
 * Reads, lists and saves consignments through the web service, exchanging JSON with a
 * DataTransfer_Web created from Database_Connection.WebServiceURI. The two public Load overloads
 * both funnel into the protected Load, which picks a lookup by GUID or by consignment number. List
 * pulls summary rows filtered by status and optional dates. Save posts the whole object and copies
 * the server-assigned ID and modified date back onto it. Each method treats any status other than
 * OK as an error and rethrows failures with its own label on a new line.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Core_Details_Portable;

namespace PritaRia
{
    public class Consignment
    {
        
        /// <summary>
        /// Summary row for List; the JsonProperty names must match the reply's column keys exactly,
        /// and the key for Supplier includes a trailing space, so changing these strings stops
        /// those fields from being filled.
        /// </summary>
        public struct ListItem
        {
            public Guid ID;
            [JsonProperty(PropertyName = "Cons No")]
            public int Number;
            [JsonProperty(PropertyName = "Supplier ")]
            public string Supplier;
            [JsonProperty(PropertyName = "Expected Date")]
            public DateTime ExpectedDate;
            [JsonProperty(PropertyName = "Order Date")]
            public DateTime OrderDate;
        }



        public Guid ID = Guid.Empty;
        public Int32 ConsNo = 0;
        public DateTime OrderDate;
        public DateTime ExpectedDate;
        public Guid Supplier = Guid.Empty;
        public Guid Vehicle = Guid.Empty;
        public Guid Status = Guid.Empty;
        public Guid CreatedBy = Guid.Empty;
        public DateTime CreatedDate;
        public Guid ModifiedBy = Guid.Empty;
        public DateTime ModifiedDate;
        public String PurchaseOrder;
        public Boolean QA_Delivery_Vehicle_Clean;
        public Boolean QA_Pallets_Intact;
        public Boolean QA_Packaging_Free_Of_Contaminents;
        public Guid Gang;
        public Boolean OwnSupplier;


        #region Static Methods

        public static Consignment Load(Guid ID)
        {
            return Load(ID, 0);
        }

        public static Consignment Load(Int32 Number)
        {
            return Load(Guid.Empty, Number);
        }
        #endregion


        #region Protected Methods

        protected static Consignment Load(Guid ID, Int32 Number)
        {
            Consignment Consignment = null;
            try
            {
                Dictionary<string, string> _Details = new Dictionary<string, string>();
                DataTransfer_Web data = new DataTransfer_Web(Database_Connection.WebServiceURI);

                string Query;
                // A non-empty GUID wins; otherwise the number goes under the same UID key to the
                // number route even when it is 0, so Load(Guid.Empty) ends up asking for
                // consignment number 0.
                if (ID != Guid.Empty)
                {
                    _Details.Add("UID", ID.ToString());
                    Query = "/Consignment/ID/";
                }
                else
                {
                     _Details.Add("UID", Number.ToString());
                     Query = "/Consignment/Number/";
                }

                DataTransfer_Web.Response responce = data.GetData(Query, _Details, "API-KEY-PLACEHOLDER");

                if (responce.Status == System.Net.HttpStatusCode.OK)
                {
                     Consignment = JsonConvert.DeserializeObject<Consignment>(responce.Data);
                }
                else
                    throw (new Exception(String.Format(Localistaion.Strings.WebServiceError, responce.Status, responce.Message)));
            }
            catch (Exception E)
            {
                throw new Exception(E.Message + Environment.NewLine + "Consignment.LoadDetails");
            }
            return Consignment;

        }


        #endregion

        public void Save(Guid CurrentUser)
        {
            try
            {
                // ModifiedBy is stamped before serializing so that the saved JSON carries the
                // current user.
                this.ModifiedBy = CurrentUser;

                Dictionary<string, string> _Details = new Dictionary<string, string>();
                DataTransfer_Web data = new DataTransfer_Web(Database_Connection.WebServiceURI);

                // The parameter dictionary stays empty, and the whole object travels as the JSON
                // body.
                string Query =  "/Consignment/Save/";

                DataTransfer_Web.Response Responce = data.SendData(Query, _Details, JsonConvert.SerializeObject(this), DataTransfer_Web.DataType.JSON, "API-KEY-PLACEHOLDER");

                if (Responce.Status == System.Net.HttpStatusCode.OK)
                {
                    // Parse the JSON response and populate the current object
                    Despatch ReturnedObject = JsonConvert.DeserializeObject<Despatch>(Responce.Data);
                    // Only ID and ModifiedDate, taken from the reply's LastModified, are copied
                    // back; every other field keeps the values the caller set.
                    this.ID = ReturnedObject.ID;
                    this.ModifiedDate = ReturnedObject.LastModified;
                }
                else
                    throw (new Exception(String.Format(Localistaion.Strings.WebServiceError, Responce.Status, Responce.Message)));
            }
            catch (Exception E)
            {
                throw new Exception(E.Message + Environment.NewLine + "Consignment.Save");
            }
        }

        public static List<ListItem> List(string _status, DateTime? _DateFrom = null, DateTime? _DateTo = null, Guid? _AlwaysInclude = null)
        {
            List<ListItem> ListItem = new List<ListItem>();
            try
            {
                Dictionary<string, string> _Details = new Dictionary<string, string>();
                DataTransfer_Web data = new DataTransfer_Web(Database_Connection.WebServiceURI);

                // The status text is percent-encoded with EscapeDataString, so spaces and slashes
                // become escapes; a null status makes this call throw, which surfaces as the
                // wrapped List error.
                _Details.Add("_Status", System.Uri.EscapeDataString(_status));

                // Dates go out as a two-digit day, the full month name in the current culture and
                // a four-digit year, joined by slashes that EscapeDataString encodes as %2F; a
                // missing date is sent as an empty string.
                _Details.Add("_DateFrom", _DateFrom == null ? string.Empty : System.Uri.EscapeDataString (_DateFrom.Value.ToString("dd/MMMM/yyyy")));
                _Details.Add("_DateTo", _DateTo == null ? string.Empty : System.Uri.EscapeDataString(_DateTo.Value.ToString("dd/MMMM/yyyy")));
                // A missing AlwaysInclude is sent as the all-zero GUID rather than left out, so
                // the key is always present.
                _Details.Add("_AlwaysInclude", _AlwaysInclude == null ? Guid.Empty.ToString() : _AlwaysInclude.Value.ToString());

                string Query = "/Consignment/List/";

                DataTransfer_Web.Response Responce = data.GetData(Query, _Details, "API-KEY-PLACEHOLDER");
                if (Responce.Status == System.Net.HttpStatusCode.OK)
                {
                    ListItem = JsonConvert.DeserializeObject<List<ListItem>>(Responce.Data);
                    return ListItem;
                }
                else
                    throw (new Exception(String.Format(Localistaion.Strings.WebServiceError, Responce.Status, Responce.Message)));
            }
            catch (Exception E)
            {
                throw new Exception(E.Message + Environment.NewLine + "Consignment.List");
            }

        }

    }
}
