/*
 * Loads, lists and saves despatch records through the web service, using JSON and a
 * DataTransfer_Web created from Database_Connection.WebServiceURI. The public Load overloads both
 * pass through the protected Load, which needs either a non-empty GUID or a positive number. List
 * returns summary rows filtered by date range and status. Save posts the whole object and copies
 * the server's ID and audit stamps back. Every method rejects any status other than OK and
 * rethrows with its own label appended on a new line.
 */
using PritaRia;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using Core_Details_Portable;

namespace PritaRia
{
    public class Despatch
    {


        public Guid ID = Guid.Empty;
        public Guid Customer = Guid.Empty;
        public Guid Depot = Guid.Empty;
        /// <summary>
        /// RequiredDate, TimeLoaded and LastModified start at DateTime's default value, while
        /// DespatchDate is nullable and starts as null.
        /// </summary>
        public DateTime RequiredDate = new DateTime();
        public Guid SalesOrder = Guid.Empty;
        public DateTime? DespatchDate = null;
        public Guid Status = Guid.Empty;
        public Guid DespatchedBy = Guid.Empty;
        public Guid Haulier = Guid.Empty;
        public String VehicleReg = string.Empty;
        public String Trailer = string.Empty;
        public decimal HaulageCharge = 0.0M;
        public Int32 Number = 0;
        public Int32 PalletCount = 0;
        public Boolean KeysOnHook = false;
        public Boolean TrailerClean = false;
        public Boolean UnitPresent = false;
        public decimal TrailerTemperatureFront = 0.0M;
        public decimal TrailerTemperatureMiddle = 0.0M;
        public decimal TrailerTemperatureBack = 0.0M;

        public Guid LastModifiedBy = Guid.Empty;
        public DateTime LastModified = new DateTime();
        public DateTime TimeLoaded = new DateTime();

        public Boolean TrailerTemperatureSet = false;
        public decimal TrailerTemperature = 0.0M;

        public Boolean XMLExported = false;

        public Guid Manifest = Guid.Empty;

        public String Comments = String.Empty;

        #region Static Methods
        public static Despatch Load(Guid ID)
        {
            return Load(ID, 0);
        }

        public static Despatch Load(Int32 Number)
        {
            return Load(Guid.Empty, Number);
        }

        protected static Despatch Load(Guid ID, Int32 Number)
        {

            Despatch Details = null;
            try
            {
                Dictionary<string, string> _Details = new Dictionary<string, string>();
                DataTransfer_Web data = new DataTransfer_Web(Database_Connection.WebServiceURI);

                string Query;
                // Lookup order is a non-empty GUID first, then a number above 0; with neither, as
                // in Load(0), it throws Despatch_Invalid before any request is made.
                if (ID != Guid.Empty)
                {
                    _Details.Add("UID", ID.ToString());
                    Query = "/Despatch/ID/";
                }
                else if (Number > 0)
                {
                    _Details.Add("UID", Number.ToString());
                    Query = "/Despatch/Number/";
                }
                else
                {
                    throw (new Exception(Localistaion.Strings.Despatch_Invalid));
                }

                DataTransfer_Web.Response Responce = data.GetData(Query, _Details, "API-KEY-PLACEHOLDER");
                if (Responce.Status == HttpStatusCode.OK)
                {
                    Details = JsonConvert.DeserializeObject<Despatch>(Responce.Data);
                }
                else
                    throw (new Exception(String.Format(Localistaion.Strings.WebServiceError, Responce.Status, Responce.Message)));
            }
            catch (Exception E)
            {
                // This handler also catches the Despatch_Invalid thrown above, so its text reaches
                // the caller with the label line appended.
                throw new Exception(E.Message + Environment.NewLine + "Despatch.LoadDetails");
            }
            return Details;
        }
        #endregion

        #region List

        /// <summary>
        /// Summary row for List; the JsonProperty names map the service's spaced column keys, and
        /// SalesOrder arrives as a number rather than the GUID the full record holds.
        /// </summary>
        public struct ListItem
        {
            public Guid ID;
            public Int32 Number;
            [JsonProperty(PropertyName = "Customer Name")]
            public string CustomerName;
            [JsonProperty(PropertyName = "Depot Name")]
            public string DepotName;
            [JsonProperty(PropertyName = "Sales Order")]
            public Int32 SalesOrder;
            [JsonProperty(PropertyName = "Required Date")]
            public DateTime RequiredDate;
            public string Haulier;
        }

        public static List<ListItem> List(DateTime? StartDate= null, DateTime? FinishDate = null, String Status = "", Guid? AlwaysInclude = null)
        {
            List<ListItem> Details = new List<ListItem>();
            try
            {
                Dictionary<string, string> _Details = new Dictionary<string, string>();
                DataTransfer_Web data = new DataTransfer_Web(Database_Connection.WebServiceURI);

                // EscapeUriString is used here, which leaves the slashes in the day/full
                // month/year text unescaped; a missing date goes out as an empty string.
                _Details.Add("StartDate", StartDate == null ? string.Empty : System.Uri.EscapeUriString(StartDate.Value.ToString("dd/MMMM/yyyy")));
                // FinishDate also carries the time as hours, minutes and seconds, and
                // EscapeUriString turns the space before the time into %20 while keeping the
                // colons.
                _Details.Add("FinishDate", FinishDate == null ? string.Empty :  System.Uri.EscapeUriString(FinishDate.Value.ToString("dd/MMMM/yyyy HH:mm:ss")));
                // Status defaults to an empty string, and a null status is also sent as empty, so
                // the Status key is always present.
                _Details.Add("Status", Status == null ? string.Empty : Status);
                // Without AlwaysInclude the all-zero GUID is sent, so this key is never missing.
                _Details.Add("AlwaysInclude", AlwaysInclude == null ? Guid.Empty.ToString() : AlwaysInclude.Value.ToString());

                string Query = "/Despatch/List/";

                DataTransfer_Web.Response Responce = data.GetData(Query, _Details, "API-KEY-PLACEHOLDER");
                if (Responce.Status == System.Net.HttpStatusCode.OK)
                {
                    Details = JsonConvert.DeserializeObject<List<ListItem>>(Responce.Data);
                    return Details;
                }
                else
                    throw (new Exception(String.Format(Localistaion.Strings.WebServiceError, Responce.Status, Responce.Message)));
            }
            catch (Exception E)
            {
                throw new Exception(E.Message + Environment.NewLine + "Despatch.List");
            }
        }

        #endregion

        #region Public Methods
        public void Save(Guid User, Boolean DespatchAudit)
        {
            try
            {
                // The saving user is written into DespatchedBy before serializing, while
                // LastModifiedBy is taken from the reply instead.
                this.DespatchedBy = User;

                Dictionary<string, string> _Details = new Dictionary<string, string>();
                DataTransfer_Web data = new DataTransfer_Web(Database_Connection.WebServiceURI);

                string Query =  "/Despatch/Save/" ;

                DataTransfer_Web.Response Responce = data.SendData(Query, _Details, JsonConvert.SerializeObject(this), DataTransfer_Web.DataType.JSON, "API-KEY-PLACEHOLDER");

                if (Responce.Status == System.Net.HttpStatusCode.OK)
                {

                    // If the reply cannot be turned into a Despatch, the error is dropped as long
                    // as this object already has an ID, and the save counts as done; only a record
                    // whose ID is still empty gets Despatch_Invalid.
                    try
                    {
                        // Parse the JSON response and populate the current object
                        Despatch ReturnedObject = JsonConvert.DeserializeObject<Despatch>(Responce.Data);
                        // A new despatch gets its server GUID here, which later Load(Guid) calls
                        // need.
                        this.ID = ReturnedObject.ID;
                        this.LastModified = ReturnedObject.LastModified;
                        this.LastModifiedBy = ReturnedObject.LastModifiedBy;
                    }
                    catch (Exception e)
                    {
                        String _WS_ErrorMsg = e.Message;
                        if (this.ID == Guid.Empty)
                        {
                            throw new Exception(Localistaion.Strings.Despatch_Invalid);
                        }
                    }
                }
                else
                    throw (new Exception(String.Format(Localistaion.Strings.WebServiceError, Responce.Status, Responce.Message)));



            }
            catch (Exception E)
            {
                throw new Exception(E.Message + Environment.NewLine + "{Despatch.Save");
            }
        }
        #endregion
    }
}
