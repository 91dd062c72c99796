/*
 * Fetches one status record from the web service and deserializes it with Json.NET. Both public
 * Load overloads choose a kind of lookup and pass it to LoadDetails. LoadDetails picks the
 * endpoint, calls DataTransfer_Web.GetData and turns any non-OK reply into an exception. Each
 * layer catches failures and rethrows a new exception whose message gains its own tag on a new
 * line, so the text shows the call chain.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Core_Details_Portable;
using PritaRia;

namespace PritaRia
{
    public class Status

    {
        #region "Properties"

        public Guid ID = new Guid();
        public string Code;
        public string Type;
        public string Display;
        public int SortOrder = 0;

        #endregion


        #region "Public Methods"

        public static Status Load(Guid UID)
        {
            // Passes empty code and type so only the ID branch can apply; a failed call then reads
            // the service error, then "{Status.LoadDetails}", then "{Status.New(Guid)}", each on
            // its own line.
            try { return LoadDetails(UID, string.Empty, string.Empty); }
            catch (Exception ex) { throw new Exception(ex.Message + Environment.NewLine + "{Status.New(Guid)}"); }
        }

        public static Status Load(string Code, string Type)
        {
            try { return LoadDetails(Guid.Empty, Code, Type); }
            catch (Exception ex) { throw new Exception(ex.Message + Environment.NewLine + "{Status.New(String,String)}"); }
        }

        #endregion


        #region "Protected Method"

        /// <summary>
        /// Returns null only if the reply body deserializes to null; otherwise it returns the
        /// Status or throws.
        /// </summary>
        protected static Status LoadDetails(Guid ID, string Code, string Type)
        {
            Status locStatus = null;

            try
            {
                Dictionary<string, string> dicParameters = new Dictionary<string, string>();
                DataTransfer_Web objDTW = new DataTransfer_Web(Database_Connection.WebServiceURI);
                string URL = string.Empty;

                // Branch order matters: a non-empty ID wins even when code and type are also
                // given. Otherwise both code and type must differ from string.Empty to use
                // "/Status/Code/". Failing both, "/Status/" is called with no parameters.
                if (ID != Guid.Empty)
                {
                    dicParameters.Add("UID", ID.ToString());
                    URL = "/Status/ID/";
                }
                else if (Code != string.Empty && Type != string.Empty)
                {
                    dicParameters.Add("Code", Code);
                    dicParameters.Add("Type", Type);
                    URL = "/Status/Code/";
                }
                else URL = "/Status/";

                var response = objDTW.GetData(URL, dicParameters, "YOUR-API-KEY");

                // Only HTTP 200 is accepted; any other status is thrown using the localized
                // WebServiceError format filled with the status and the response message.
                if (response.Status == System.Net.HttpStatusCode.OK) locStatus = JsonConvert.DeserializeObject<Status>(response.Data);
                else throw new Exception(string.Format(Localistaion.Strings.WebServiceError, response.Status, response.Message));
            }
            catch (Exception ex)
            { throw new Exception(ex.Message + Environment.NewLine + "{Status.LoadDetails}"); }

            return locStatus;
        }

        #endregion
    }
}
