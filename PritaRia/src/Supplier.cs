/*
 * Data record for a supplier account with contact, address, accounting and produce details, plus a
 * loader that fetches one supplier by ID from the web service. Load hands straight to LoadDetails.
 * LoadDetails builds the request parameters, calls DataTransfer_Web.GetData and deserializes the
 * JSON reply with Json.NET into a new Supplier. Flags default to false and GangOnCost to zero
 * until set or filled from JSON.
 */
using System;
using System.Collections.Generic;

using PritaRia;

using Newtonsoft.Json;
using Core_Details_Portable;

namespace PritaRia
{
    public class Supplier
    {
        #region "Properties"

        public Guid ID = new Guid();
        public string AccountCode;
        public string Name;
        public string AddressLine1;
        public string AddressLine2;
        public string City;
        public string County;
        public string Country;
        public string PostCode;
        public string Telephone;
        public string MainContact;
        public string MainContactEmail;
        public string AccountsContact;
        public string AccountsEmail;
        public bool Enabled;
        public DateTime CreatedOn = new DateTime();
        public DateTime LastModifiedOn = new DateTime();
        public Guid LastModifiedBy = new Guid();
        public bool Haulier = false;
        public bool Produce = false;
        public string AccountingCode;
        public Guid ProduceCountry = new Guid();
        public Guid ProduceRegion = new Guid();
        public bool HomeGrown = false;
        public bool Gang = false;
        public decimal GangOnCost = 0.0M;
        public string ManifestEmail;

        #endregion


        public Supplier() { }

        /// <summary>
        /// Adds no error tag of its own, so failures surface with only the LoadDetails tag.
        /// </summary>
        public static Supplier Load(Guid ID)
        {
            return LoadDetails(ID);
        }


        #region "Protected Methods"

        protected static Supplier LoadDetails(Guid ID)
        {
            Supplier locSupplier = null;

            // Anything thrown inside is caught and rethrown with "Supplier.LoadDetails" appended
            // on a new line, including the non-OK exception below.
            try
            {
                Dictionary<string, string> dicParameters = new Dictionary<string, string>();
                DataTransfer_Web objDTW = new DataTransfer_Web(Database_Connection.WebServiceURI);

                string URL = string.Empty;

                // Guid.Empty skips the UID parameter and calls "/Supplier/" with an empty
                // parameter set. Any other ID calls "/Supplier/ID/" with UID in the Guid's
                // standard hyphenated text form.
                if (ID != Guid.Empty)
                {
                    dicParameters.Add("UID", ID.ToString());
                    URL = "/Supplier/ID/";
                }
                else URL = "/Supplier/";


                var response = objDTW.GetData(URL, dicParameters, "YOUR-API-KEY");

                // Only HTTP 200 fills locSupplier; any other status becomes an exception, so the
                // method either returns the deserialized result or throws.
                if (response.Status == System.Net.HttpStatusCode.OK) locSupplier = JsonConvert.DeserializeObject<Supplier>(response.Data);
                else throw new Exception(string.Format(Localistaion.Strings.WebServiceError, response.Status, response.Message));
            }
            catch (Exception ex)
            { throw new Exception(ex.Message + Environment.NewLine + "Supplier.LoadDetails"); }

            return locSupplier;
        }

        #endregion

    }
}
