/*
 * Despatch detail lines are read from and saved to the web service as JSON. Each call builds a
 * DataTransfer_Web client on Database_Connection.WebServiceURI and sends
 * Licensed_Modules.WebAuthHeader. Load and Load_Sales both feed one protected Load, which picks
 * its endpoint by whichever key is non-empty. List returns lighter ListItem rows for a header, and
 * Save posts the whole object and copies the server's ID back. Every failure, including a non-OK
 * status, is rethrown as a plain Exception whose message has a location tag added on a new line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PritaRia;

using Core_Details_Portable;


namespace PritaRia
{
    public class Despatch_Detail
    {
        public Guid ID;
        public Guid HeaderID;
        public Guid Product;
        public decimal QuantityRequired;
        public decimal DespatchedQuantity;
        public Guid PalletType;
        public Guid TrayType;
        public decimal SalesUnitPrice;
        public Guid SalesLine;

        public Despatch_Detail() 
        {
            
        }
        

        public static Despatch_Detail Load(Guid ID)
        {
            return Load(ID, Guid.Empty);
        }

        public static Despatch_Detail Load_Sales(Guid SalesLine)
        {
            return Load(Guid.Empty, SalesLine);
        }

        /// <summary>
        /// ID wins over SalesLine: if both are set, only ID is sent to /DespatchDetail/ID/. If both
        /// are empty, the method throws before any request is made, and the catch below wraps that
        /// error too.
        /// </summary>
        protected static Despatch_Detail Load(Guid ID, Guid SalesLine)
        {
            Despatch_Detail Details = null;
            try
            {
                Dictionary<string, string> parameters = new Dictionary<string, string> { };
                // A new client is built on every call, so nothing is shared or cached between
                // requests.
                DataTransfer_Web web = new DataTransfer_Web(Database_Connection.WebServiceURI);
                string APIEndpoint;

                if (ID != Guid.Empty)
                {
                    parameters.Add("UID", ID.ToString());
                    APIEndpoint = "/DespatchDetail/ID/";
                }
                else if (SalesLine != Guid.Empty)
                {
                    parameters.Add("UID", SalesLine.ToString());
                    APIEndpoint = "/DespatchDetail/Sales/";
                }
                else
                    throw new Exception(PritaRia.Localistaion.Strings.Despatch_Pallet_Invalid);

                DataTransfer_Web.Response response = web.GetData(APIEndpoint, parameters, Licensed_Modules.WebAuthHeader);
                if (response.Status == System.Net.HttpStatusCode.OK)
                {
                    // A 200 response whose body is the JSON literal null makes this method return
                    // null rather than throw.
                    Details = Newtonsoft.Json.JsonConvert.DeserializeObject<Despatch_Detail>(response.Data);
                }
                else
                    throw new Exception(String.Format(PritaRia.Localistaion.Strings.WebServiceError, response.Status, response.Message));
            }
            catch (Exception Ex)
            {
                // Only Message is kept, so callers lose the original exception type and stack
                // trace.
                throw new Exception(String.Format("{0}{1}{2}", Ex.Message, Environment.NewLine, "Despatch_Details.LoadDetails"));
            }

            return Details;
        }

        /// <summary>
        /// A value-type row for lists. The attributes map server JSON names that contain spaces,
        /// such as "Product Name", onto these fields.
        /// </summary>
        public struct ListItem
        {
            public Guid ID;
            public Guid Product;
            [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "Product Name")]
            public string ProductName;
            [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "Quantity Required")]
            public decimal QuantityRequired;
            [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "Despatched Quantity")]
            public decimal DespatchedQuantity;
            /// <summary>
            /// Nullable, so a JSON null for the original pallet or tray type deserializes instead
            /// of failing to fit a Guid.
            /// </summary>
            [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "OrigPalletType")]
            public Guid? OrigPalletType;
            [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "OrigTrayType")]
            public Guid? OrigTrayType;
        }

        /// <summary>
        /// Sends the header ID as parameter "Header" to /DespatchDetail/List/. On success the list
        /// is exactly what the server sent, so a "null" body gives null, not an empty list.
        /// </summary>
        public static List<ListItem> List(Guid Header)
        {
            List<ListItem> Data = new List<ListItem>();

            try
            {
                Dictionary<string, string> parameters = new Dictionary<string, string> { };
                DataTransfer_Web web = new DataTransfer_Web(Database_Connection.WebServiceURI);

                parameters.Add("Header", Header.ToString());
                string APIEndpoint = "/DespatchDetail/List/";

                DataTransfer_Web.Response response = web.GetData(APIEndpoint, parameters, Licensed_Modules.WebAuthHeader);
                if (response.Status == System.Net.HttpStatusCode.OK)
                {
                    Data = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ListItem>>(response.Data);
                    return Data;
                }
                else
                    throw new Exception(String.Format(PritaRia.Localistaion.Strings.WebServiceError, response.Status, response.Message));

            }
            catch (Exception Ex)
            {
                throw new Exception(String.Format("{0}{1}{2}", Ex.Message, Environment.NewLine, "Despatch_Detail.List"));
            }
        }


        /// <summary>
        /// Posts this object, serialized with all its public fields, to /DespatchDetail/Save/ with
        /// no parameters. Nothing is returned, so callers see the outcome only through ID.
        /// </summary>
        public void Save()
        {
            try
            {
                Dictionary<string, string> parameters = new Dictionary<string, string> { };
                DataTransfer_Web web = new DataTransfer_Web(Database_Connection.WebServiceURI);
                string APIEndpoint = "/DespatchDetail/Save/";

                DataTransfer_Web.Response response = web.SendData(APIEndpoint, parameters, Newtonsoft.Json.JsonConvert.SerializeObject(this), DataTransfer_Web.DataType.JSON, Licensed_Modules.WebAuthHeader);

                if (response.Status == System.Net.HttpStatusCode.OK)
                {
                    try
                    {
                        Despatch_Detail details = Newtonsoft.Json.JsonConvert.DeserializeObject<Despatch_Detail>(response.Data);
                        // Only ID is copied from the server's reply. Other fields on this instance
                        // keep their local values even if the server changed them.
                        this.ID = details.ID;
                    }
                    catch (Exception ex)
                    {
                        string err = ex.Message;
                        // A reply that fails to deserialize is ignored when this object already
                        // had an ID, as on a resave. Only a line that still has no ID is reported
                        // as invalid.
                        if (this.ID == Guid.Empty)
                            throw new Exception(PritaRia.Localistaion.Strings.Despatch_Invalid);
                    }
                }
                else
                    throw new Exception(String.Format(PritaRia.Localistaion.Strings.WebServiceError, response.Status, response.Message));

            }
            catch (Exception Ex)
            {
                throw new Exception(String.Format("{0}{1}{2}", Ex.Message, Environment.NewLine, "{Despatch_Detail.Save"));
            }
        }
    }
}
