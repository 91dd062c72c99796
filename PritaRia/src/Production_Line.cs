/*
 * Production line record that loads itself, and a list of its summary form, from the web service.
 * Both Load overloads feed LoadDetails, which picks the ID or Number endpoint, sends one UID
 * parameter through a new DataTransfer_Web built from Database_Connection.WebServiceURI, and turns
 * the JSON reply into a Production_Line. List works the same way but returns lightweight ListItem
 * rows filtered by an Enabled flag. Any non-Ok status becomes an exception carrying the localised
 * WebServiceError text, and each method appends its own label to the message before rethrowing.
 */
using Core_Details_Portable;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using PritaRia.Localistaion;

namespace PritaRia
{
    public class Production_Line
    {
        public Guid ID;
        public int Number;
        public string Name;
        public bool Enabled;
        public DateTime LastBatchDate;
        public Guid QAStartUpCheck;
        public Guid QAFinishCheck;
        public bool Started;
        public string WeighingMachine_Finished;
        public Guid WeighingMachine_FinishedType;
        public string LabelPrinterAddress;
        public Guid Sensor;
        public Guid Counter;
        public int CounterTarget;
        public bool Grading;

        // Static Methods
        public static Production_Line Load(Guid UID)
        {
            // Passes 0 as the number; LoadDetails ignores it unless UID is Guid.Empty, in which
            // case the lookup goes by line number 0 instead.
            try
            {
                Production_Line _Obj_Loaded;
                _Obj_Loaded = LoadDetails(UID, 0);
                return _Obj_Loaded;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "{Production_Line.New(Guid)}");
            }
        }
        /// <summary>
        /// Loads by line number by passing Guid.Empty, which forces LoadDetails onto the Number
        /// endpoint; for example Load(5) sends UID="5" to /ProductionLine/Number/.
        /// </summary>
        public static Production_Line Load(int Number)
        {
            try
            {
                Production_Line _Obj_Loaded;
                _Obj_Loaded = LoadDetails(Guid.Empty, Number);
                return _Obj_Loaded;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "{Production_Line.New(Int32)}");
            }
        }
        /// <summary>
        /// Shared fetch for both Load overloads: a non-empty ID always wins over Number, and either
        /// value is sent under the same UID key.
        /// </summary>
        protected static Production_Line LoadDetails(Guid ID, int Number)
        {
            Production_Line _Retval;
            _Retval = null;
            try
            {
                Dictionary<string, string> _params = new Dictionary<string, string>();
                DataTransfer_Web web = new DataTransfer_Web(Database_Connection.WebServiceURI);
                string item;

                if (ID != Guid.Empty)
                {
                    _params.Add("UID", ID.ToString());
                    item = "/ProductionLine/ID/";
                }
                else
                {
                    _params.Add("UID", Number.ToString());
                    item = "/ProductionLine/Number/";
                }
                // The reply's Status decides the path: Ok deserializes Data, anything else throws
                // with the status and message folded into the localised WebServiceError format.
                var customers = web.GetData(item, _params, "WEB_SERVICE_KEY_PLACEHOLDER");

                if (customers.Status == DataTransfer_Web.ResponseCode.Ok)
                {
                    // If the service replies with JSON null, Newtonsoft returns null here, so
                    // callers can get null back without any exception.
                    _Retval = JsonConvert.DeserializeObject<Production_Line>(customers.Data);
                }
                else
                {
                    throw new Exception(string.Format(Strings.WebServiceError, customers.Status, customers.Message));
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure, including the non-Ok exception just thrown, in a new
                // exception that keeps only the message plus this label; the Load overload then
                // adds its own label line, so the caller sees the service message followed by two
                // labels.
                throw new Exception(ex.Message + Environment.NewLine + "{Production_Line.LoadDetails");
            }

            return _Retval;
        }

        // List
        public struct ListItem
        {
            public Guid ID;
            public int Number;
            public string Name;
            public bool Enabled;
            /// <summary>
            /// Maps the JSON key containing spaces onto this field; both QA fields arrive as
            /// strings here, not as the Guids used by the full Production_Line.
            /// </summary>
            [JsonProperty(PropertyName = "QA Start Up Check")]
            public String QAStartUpCheck;
            [JsonProperty(PropertyName = "QA Stop Check")]
            public String QAStopCheck;
            public bool Started;
        }

        /// <summary>
        /// Fetches line summaries from /ProductionLine/List/, sending the flag as text: true goes
        /// out as "True" and false as "False".
        /// </summary>
        public static List<ListItem> List(bool Enabled)
        {
            List<ListItem> _Retval = new List<ListItem>();

            try
            {
                Dictionary<string, string> _params = new Dictionary<string, string>();
                DataTransfer_Web web = new DataTransfer_Web(Database_Connection.WebServiceURI);


                _params.Add("Enabled", Enabled.ToString());
                var page = "/ProductionLine/List/";

                var productionLines = web.GetData(page, _params, "WEB_SERVICE_KEY_PLACEHOLDER");
                if (productionLines.Status == DataTransfer_Web.ResponseCode.Ok)
                {
                    // Returns from inside the try, so the empty list created above is only a
                    // starting value and is replaced by whatever the reply deserializes to.
                    _Retval = JsonConvert.DeserializeObject<List<ListItem>>(productionLines.Data);
                    return _Retval;

                }
                else
                {
                    throw new Exception(string.Format(Strings.WebServiceError, productionLines.Status, productionLines.Message));
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "Production_Line.List");
            }
        }


    }
}
