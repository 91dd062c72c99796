/*
 * Holds one lot received against a consignment detail line, with harvest date, receipt barcode,
 * temperature and three QA checks. It saves by posting itself as JSON to the web service and then
 * taking the server's ID and timestamp back.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Core_Details_Portable;

namespace PritaRia
{
    public class Consignment_Lot
    {
        public Guid ID = Guid.Empty;
        public Guid DetailID = Guid.Empty;
        public Int32 Lot = 0;
        public DateTime LastModified;
        public Guid LastModifiedBy = Guid.Empty;
        public DateTime HarvestDate = new DateTime();
        public String ReceiptScanBarcode;
        public decimal Temperature = 0.0M;
        public Boolean QA_DeliveryVehicleClean = false;
        public Boolean QA_PalletsIntact = false;
        public Boolean QA_PackagingFreeOfContaminents = false;

        #region Public Methods
        public void Save(User User)
        {
            try
            {
                // User must not be null: its ID is read first, and a null reference here surfaces
                // as the wrapped Save error.
                this.LastModifiedBy = User.ID;

                Dictionary<string, string> _Details = new Dictionary<string, string>();
                DataTransfer_Web data = new DataTransfer_Web(Database_Connection.WebServiceURI);

                string Query = "/ConsignmentLot/Save/";

                DataTransfer_Web.Response responce = data.SendData (Query, _Details, JsonConvert.SerializeObject (this), DataTransfer_Web.DataType.JSON, "API-KEY-PLACEHOLDER");


                if (responce.Status == System.Net.HttpStatusCode.OK)
                {
                    // Parse the JSON response and populate the current object
                    Consignment_Lot ReturnedObject = JsonConvert.DeserializeObject<Consignment_Lot>(responce.Data);
                    // The reply is read as a Consignment_Lot, and only its ID and LastModified are
                    // copied back, so a new lot receives its server GUID here.
                    this.ID = ReturnedObject.ID;
                    this.LastModified = ReturnedObject.LastModified;
                }
                else
                    throw (new Exception(String.Format(Localistaion.Strings.WebServiceError, responce.Status, responce.Message)));
            }
            catch (Exception E)
            {
                throw new Exception(E.Message + Environment.NewLine + "{Consignment_Lot.Save");
            }
        }
        #endregion
    }
}
