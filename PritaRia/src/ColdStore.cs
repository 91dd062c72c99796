/*
 * Fetches cold store records from the web service and turns the JSON replies into objects. Load
 * hands off to LoadDetails for a single record, while List returns lightweight ListItem rows. Both
 * build a parameter dictionary and call GetData on a DataTransfer_Web created from
 * Database_Connection.WebServiceURI, and they deserialize only an OK reply. Any other status, or
 * any failure along the way, comes back as a new Exception whose message has the method's label
 * appended on a new line.
 */
using PritaRia;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using Core_Details_Portable;
using PritaRia.Localistaion;


namespace PritaRia
{
    public class ColdStore
    {

        public Guid ID = Guid.Empty;
        public String Code;
        public String Name;
        public Boolean Organic = false;
        public Boolean Enabled = false;
        public Guid LastModifiedBy = Guid.Empty;
        public Guid Site;
        public Guid Sensor;
        #region Static methods
        public static ColdStore Load(Guid ID)
        {
            return LoadDetails(ID);
        }
        #endregion

        #region Protected methods
        protected static ColdStore LoadDetails(Guid ID)
        {
            ColdStore Details = null;
            try
            {
                Dictionary<string, string> _Details = new Dictionary<string, string>();
                DataTransfer_Web data = new DataTransfer_Web(Database_Connection.WebServiceURI);

                string Query;
                // An empty ID sends no UID parameter and goes to the bare /Coldstore/ path instead
                // of the ID lookup, yet the reply is still read as a single ColdStore.
                if (ID != Guid.Empty)
                {
                    _Details.Add("UID", ID.ToString());
                    Query = "/Coldstore/ID/";
                }
                else
                {
                    Query = "/Coldstore/";
                }

                DataTransfer_Web.Response Responce = data.GetData(Query, _Details, "API-KEY-PLACEHOLDER");
                if (Responce.Status == HttpStatusCode.OK)
                {
                    Details = JsonConvert.DeserializeObject<ColdStore>(Responce.Data);
                }
                else
                    throw (new Exception(String.Format(Localistaion.Strings.WebServiceError, Responce.Status, Responce.Message)));
            }
            catch (Exception E)
            {
                // Only the message text is carried forward, and the label line shows which method
                // the failure passed through.
                throw new Exception(E.Message + Environment.NewLine + "ColdStore.LoadDetails");
            }
            return Details;
        }

        #endregion

        public static List<ListItem> List(bool Enabled)
        {
            List<ListItem> Details = new List<ListItem>();
            try
            {
                Dictionary<string, string> _Details = new Dictionary<string, string>();
                DataTransfer_Web data = new DataTransfer_Web(Database_Connection.WebServiceURI);

                // bool.ToString gives "True" or "False", so that is the text the service receives
                // for this filter.
                _Details.Add("Enabled", Enabled.ToString());

                string Query =  "/Coldstore/List/" ;


                DataTransfer_Web.Response Responce = data.GetData(Query, _Details, "API-KEY-PLACEHOLDER");
                if (Responce.Status == HttpStatusCode.OK)
                {
                    Details = JsonConvert.DeserializeObject<List<ListItem>>(Responce.Data);
                    return Details;
                }
                else
                    throw (new Exception(String.Format(Localistaion.Strings.WebServiceError, Responce.Status, Responce.Message)));
            }
            catch (Exception E)
            {
                throw new Exception(E.Message + Environment.NewLine + "ColdStore.List");
            }
        }

        public struct ListItem
        {
            public Guid ID;
            public string Code;
            public string Name;
            public Boolean Organic;
            public bool Enabled;
        }
    }
}
