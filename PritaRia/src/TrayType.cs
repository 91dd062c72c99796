/*
 * Data record for a tray type (name, product group, accounting code, quantity, hire rate and
 * weight) plus a loader that reads one from the web service by ID. Load passes straight to
 * LoadDetails, which picks the endpoint, calls DataTransfer_Web.GetData and deserializes the JSON
 * with Json.NET.
 */
using System;
using System.Collections.Generic;

using PritaRia;

using Newtonsoft.Json;
using Core_Details_Portable;

namespace PritaRia
{
    public class TrayType
    {
        #region "Properties"

        public Guid ID = new Guid();
        public string Name;
        public Guid ProductGroup = new Guid();
        public string AccountingCode;
        public Guid LastModifiedBy = new Guid();
        /// <summary>
        /// Numeric fields start at zero and stay so unless the JSON reply sets them.
        /// </summary>
        public int Quantity = 0;
        public decimal TrayHireRate = 0;
        public decimal Weight = 0;

        #endregion


        #region "Public Methods"

        /// <summary>
        /// Adds no tag of its own, so failures carry only "{TrayType.LoadDetails}".
        /// </summary>
        public static TrayType Load(Guid ID)
        {
            return LoadDetails(ID);
        }
        #endregion


        #region "Protected Methods"

        protected static TrayType LoadDetails(Guid ID)
        {
            TrayType locTray = null;

            try
            {
                Dictionary<string, string> dicParameters = new Dictionary<string, string>();
                DataTransfer_Web objDTW = new DataTransfer_Web(Database_Connection.WebServiceURI);
                string URL = string.Empty;

                // Guid.Empty sends no parameters to "/TrayType/"; any other ID goes to
                // "/TrayType/ID/" with UID set.
                if (ID != Guid.Empty)
                {
                    dicParameters.Add("UID", ID.ToString());
                    URL = "/TrayType/ID/";
                }
                else URL = "/TrayType/";

                var response = objDTW.GetData(URL, dicParameters, "YOUR-API-KEY");

                // Only HTTP 200 is deserialized; other statuses throw with the localized
                // WebServiceError text, and the catch below appends "{TrayType.LoadDetails}" on a
                // new line.
                if (response.Status == System.Net.HttpStatusCode.OK) locTray = JsonConvert.DeserializeObject<TrayType>(response.Data);
                else throw new Exception(string.Format(Localistaion.Strings.WebServiceError, response.Status, response.Message));
            }
            catch (Exception ex)
            { throw new Exception(ex.Message + Environment.NewLine + "{TrayType.LoadDetails}"); }

            return locTray;
        }
        #endregion
    }
}
