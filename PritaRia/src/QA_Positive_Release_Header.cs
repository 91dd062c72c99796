/*
 * Positive release header that loads from and saves to the web service. FromID and FromPallet
 * build a route from CoreAPI plus one ID parameter and go through LoadDetails, which validates the
 * inputs, fetches raw JSON with WELTERA_Functions.WebService and deserializes it. Save goes the
 * other way: it posts the whole object as JSON through DataTransfer_Web and, on an Ok reply, takes
 * the ID from the returned header. Both paths rethrow failures with a label; the load path also
 * keeps the original exception as the inner one.
 */
using Core_Details_Portable;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace PritaRia
{
    public class QA_Positive_Release_Header
    {
        protected const string CoreAPI = "QAPositiveReleaseHeader";

        public Guid ID;
        public int Number;
        public Guid DespatchLineID;
        public Guid EnteredBy;
        public DateTime EnteredOn;
        public decimal ProductTemperature;
        public string CorrectiveAction;
        public bool TechnicalDeptInformed;
        public bool SiteManagementInformed;
        public bool PassedForRelease;
        public string PricePoint;
        public Guid Variety;
        public string VarietyAsText;
        public DateTime BestBefore;
        public DateTime DisplayUntil;
        public byte[] Signature;

        public static QA_Positive_Release_Header FromID(Guid UID)
        {
            Dictionary<string, string> _params = new Dictionary<string, string>();
            string _API = $"{CoreAPI}/ID";
            _params.Add("ID", UID.ToString());
            QA_Positive_Release_Header _ReturnVal = LoadDetails(_API, _params);
            return _ReturnVal;
        }
        /// <summary>
        /// Looks the header up by a pallet's ID; a null Pallet throws before LoadDetails is
        /// reached.
        /// </summary>
        public static QA_Positive_Release_Header FromPallet(Pallet Pallet)
        {
            Dictionary<string, string> _params = new Dictionary<string, string>();
            string _API = $"{CoreAPI}/Pallet";
            _params.Add("ID", Pallet.ID.ToString());
            QA_Positive_Release_Header _ReturnVal = LoadDetails(_API, _params);
            return _ReturnVal;
        }
        protected static QA_Positive_Release_Header LoadDetails(string API, Dictionary<string, string> Params)
        {

            QA_Positive_Release_Header _Retval;

            try
            {
                // Only direct calls can fail this check, since both factories pass a non-empty
                // route and exactly one parameter.
                if (API != string.Empty && Params != null && Params.Count > 0)
                {
                    string webRequest = WELTERA_Functions.WebService( API, Params);
                    _Retval = JsonConvert.DeserializeObject<QA_Positive_Release_Header>(webRequest);
                }
                else
                {
                    throw new Exception(Localistaion.Strings.Invalid_Data);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message} | PritaRia.QA_Postive_Release_Header.LoadDetails", ex);
            }
           
            return _Retval;
        }

        /// <summary>
        /// Sends this object to /QAPositiveReleaseHeader/Save/ with no query parameters, going
        /// through DataTransfer_Web directly rather than through WELTERA_Functions as the load
        /// routes do.
        /// </summary>
        public void Save()
        {
            try
            {
                var _Params = new Dictionary<string, string>();
                DataTransfer_Web web = new DataTransfer_Web(Database_Connection.WebServiceURI);
               string _API = $"/{CoreAPI}/Save/";
                // Every public field is serialized into the request body as JSON, with the
                // Signature bytes written as a Base64 string.
                DataTransfer_Web.Response resp = web.SendData(_API, _Params, JsonConvert.SerializeObject(this), DataTransfer_Web.DataType.JSON, "WEB_SERVICE_KEY_PLACEHOLDER");
                if (resp.Status == DataTransfer_Web.ResponseCode.Ok)
                {
                    try
                    {
                        QA_Positive_Release_Header qa = JsonConvert.DeserializeObject<QA_Positive_Release_Header>(resp.Data);
                        // Only ID is copied back from the reply; every other field keeps the value
                        // that was sent.
                        ID = qa.ID;
                    }
                    catch (Exception ex)
                    {
                        string message = ex.Message;
                    }
                }
                else
                {
                    // A non-Ok status throws here, and the outer catch adds the Save label while
                    // keeping only the message.
                    throw new Exception(string.Format(Localistaion.Strings.WebServiceError, resp.Status, resp.Message));
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "{PritaRia.QA_Postive_Release_Header.Save");
            }
        }

    }
}
