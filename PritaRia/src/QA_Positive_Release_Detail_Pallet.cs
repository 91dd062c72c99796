/*
 * Pallet detail row of a positive release, fetched from the web service by its own ID or by
 * pallet. Each factory builds a route from CoreAPI and a single ID parameter and hands both to
 * LoadDetails, which checks the inputs, gets the raw JSON through WELTERA_Functions.WebService and
 * deserializes it. Failures are rethrown with a label appended and the original exception kept as
 * the inner one.
 */
using Core_Details_Portable;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace PritaRia
{
    public class QA_Positive_Release_Detail_Pallet
    {
        /// <summary>
        /// Route prefix shared by both lookups, used without a leading slash; for example FromID
        /// sends QAPositiveReleaseDetailPallet/ID.
        /// </summary>
        protected const string CoreAPI = "QAPositiveReleaseDetailPallet";

        // Public Variables
        public Guid ID;
        public Guid HeaderID;
        public Guid Pallet;
        public int TrayCount;
        /// <summary>
        /// The check results are nullable, so a check missing or null in the JSON stays null
        /// instead of reading as false.
        /// </summary>
        public bool? CorrectLabels;
        public bool? CorrectPackaging;
        public bool? MeetsSpecification;
        public bool? MS_RFID;
        public string CorrectiveAction;
        public Guid StockPallet;

        public static QA_Positive_Release_Detail_Pallet FromID(Guid UID)
        {
            Dictionary<string, string> _params = new Dictionary<string, string>();
            string _API = $"{CoreAPI}/ID";
            _params.Add("ID", UID.ToString());
            QA_Positive_Release_Detail_Pallet _ReturnVal = LoadDetails(_API, _params);
            return _ReturnVal;
        }
        /// <summary>
        /// Pallet is dereferenced before any try block, so a null argument throws
        /// NullReferenceException without the LoadDetails label.
        /// </summary>
        public static QA_Positive_Release_Detail_Pallet FromPallet(Pallet Pallet)
        {
            Dictionary<string, string> _params = new Dictionary<string, string>();
            string _API = $"{CoreAPI}/Pallet";
            _params.Add("ID", Pallet.ID.ToString());
            QA_Positive_Release_Detail_Pallet _ReturnVal = LoadDetails(_API, _params);
            return _ReturnVal;
        }

        protected static QA_Positive_Release_Detail_Pallet LoadDetails(string API, Dictionary<string, string> Params)
        {
            QA_Positive_Release_Detail_Pallet _Retval;
            try
            {
                // Both factories always send a non-empty route and one parameter, so this guard
                // only rejects direct calls with an empty route or no parameters.
                if (API != string.Empty && Params != null && Params.Count > 0)
                {
                    string webRequest = WELTERA_Functions.WebService(API, Params);
                    _Retval = JsonConvert.DeserializeObject<QA_Positive_Release_Detail_Pallet>(webRequest);
                }
                else
                {
                    throw new Exception(Localistaion.Strings.Invalid_Data);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message} | PritaRia.QA_Positive_Release_Detail_Pallet.LoadDetails", ex);
            }
            return _Retval;
        }
    }
}
