/*
 * Loads, lists and saves the product lines of a consignment over the web service, each line tied
 * to its header by HeaderID. Load fetches one full line by its GUID, List returns summary rows for
 * a header, and Save posts the full object as JSON and copies the server's ID and modifier back
 * onto it. All three use a DataTransfer_Web created from Database_Connection.WebServiceURI and
 * accept only an OK reply.
 */
using PritaRia;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using Core_Details_Portable;

namespace PritaRia
{
    public class Consignment_Detail
    {
        /// <summary>
        /// Summary row from List; ProductName is filled from the reply key "Product Name", and
        /// Received is a decimal while Quantity is a whole number.
        /// </summary>
        public struct ListItem
        {
            public Guid ID;
            public Guid HeaderID;
            [JsonProperty(PropertyName = "Product Name")]
            public string ProductName;
            public Int32 Quantity;
            public decimal Received;
            public string Status;
        }



        public Guid ID = Guid.Empty;
        public Guid ProductID;
        public Guid FieldID;
        public Guid PlotID;
        public Guid HeaderID;
        public int Quantity;
        public decimal UnitPrice;
        public Guid LastModifiedBy;
        public Guid CreatedBy;
        public Guid Customer =  Guid.Empty;
        public Guid PlotRefID = Guid.Empty;
        public int QuantityReceived;
        public Guid ProductGroupID;
        public String CustomerName;
        public String ProductName;
        public String PlotName;
        public String PlotReferenceName;
        public Guid Status;
        public int TotalOriginalQuantity = 0;
        public int TraysPerPallet = 0;
        public decimal Vat = 0.0M;
        public decimal TotalValue;
        public decimal LineValue;
        public Boolean Despatchable = false;
        public Guid Country = Guid.Empty;
        public String CountryName;
        public Guid Region = Guid.Empty;
        public String RegionName;
        public Guid PreferredCustomer = Guid.Empty;
        public Guid Variety = Guid.Empty;
        public Boolean SupplierAccreditationsValid = false;
        public Guid TrayType = Guid.Empty;
        public Guid PalletType = Guid.Empty;
        public string Tag;
        public string Comments;
        /// <summary>
        /// DepotDate and the two pallet date bounds are nullable, so they serialize as null when
        /// unset instead of a default date.
        /// </summary>
        public DateTime? DepotDate;
        public DateTime? PalletMinimumDate;
        public DateTime? PalletMaximumDate;


        #region Static Methods

        /// <summary>
        /// Loads a single Details record that is identified by a Consignment Detail GUID 
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>

        public static Consignment_Detail Load(Guid ID)
        {
            // There is no try block here, so a failure reaches the caller with its original type
            // and message, without the label line that List and Save add.
            Dictionary<string, string> _Details = new Dictionary<string, string>();
            DataTransfer_Web data = new DataTransfer_Web(Database_Connection.WebServiceURI);

            // The key here is "ID", not the "UID" key used by the loaders in the other classes.
            _Details.Add("ID", ID.ToString());
            string Query = "/ConsignmentDetail/ID/";

            DataTransfer_Web.Response responce = data.GetData(Query, _Details, "API-KEY-PLACEHOLDER");
            Consignment_Detail ReturnedOjbect = null;
            if(responce.Status == System.Net.HttpStatusCode.OK)
            {
                ReturnedOjbect = JsonConvert.DeserializeObject<Consignment_Detail>(responce.Data);
            }
            else
            {
                throw (new Exception(String.Format(Localistaion.Strings.WebServiceError, responce.Status, responce.Message)));
            }
            return ReturnedOjbect;
        }

        public static List<Consignment_Detail.ListItem> List(Guid HeaderID)
        {
            List<Consignment_Detail.ListItem> ListItem = new List<ListItem> ();
            try
            {
                Dictionary<string, string> _Details = new Dictionary<string, string>();
                DataTransfer_Web data = new DataTransfer_Web(Database_Connection.WebServiceURI);

                // The header GUID goes out under "_HeaderID"; an empty GUID is still sent in its
                // text form rather than omitted.
                _Details.Add("_HeaderID", HeaderID.ToString());

                string Query = "/ConsignmentDetail/List/" ;

                DataTransfer_Web.Response Responce = data.GetData(Query, _Details, "API-KEY-PLACEHOLDER");
                if (Responce.Status == System.Net.HttpStatusCode.OK)
                {
                    ListItem = JsonConvert.DeserializeObject<List<Consignment_Detail.ListItem>>(Responce.Data);
                    return ListItem;
                }
                else
                    throw (new Exception(String.Format(Localistaion.Strings.WebServiceError, Responce.Status, Responce.Message)));
            }
            catch (Exception E)
            {
                throw new Exception(E.Message + Environment.NewLine + "Consignment_Details.List");
            }

        }


        #endregion

        #region Public Methods

        public void Save(Guid User)
        {
            try
            {
                // The user is set before serializing so that the posted JSON names them as the
                // last modifier.
                this.LastModifiedBy = User;

                Dictionary<string, string> _Details = new Dictionary<string, string>();
                DataTransfer_Web data = new DataTransfer_Web(Database_Connection.WebServiceURI);

                string Query = "/ConsignmentDetail/Save/";
                // Json.NET writes every public field, including display names such as CustomerName
                // and PlotName, into the posted body.
                string Json = JsonConvert.SerializeObject(this);

                DataTransfer_Web.Response Responce = data.SendData(Query, _Details, Json, DataTransfer_Web.DataType.JSON, "API-KEY-PLACEHOLDER");

                if (Responce.Status == System.Net.HttpStatusCode.OK)
                {
                    // Parse the JSON response and populate the current object
                    Despatch ReturnedObject = JsonConvert.DeserializeObject<Despatch>(Responce.Data);
                    // A new line gains its server GUID here, and LastModifiedBy is replaced by the
                    // value the server returned instead of the user set above.
                    this.ID = ReturnedObject.ID;
                    this.LastModifiedBy = ReturnedObject.LastModifiedBy;
                }
                else
                    throw (new Exception(String.Format(Localistaion.Strings.WebServiceError, Responce.Status, Responce.Message)));
            }
            catch (Exception E)
            {
                throw new Exception(E.Message + Environment.NewLine + "{Consignment_Detail.Save");
            }
        }

        #endregion
    }
}
