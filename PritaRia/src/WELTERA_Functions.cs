/*
 * Shared web-service helpers. CurrentDateTime asks /WELTERA_Functions/CurrentDateTime/ for the
 * date and time reported by the service, sending no parameters, and deserializes the JSON reply.
 * WebService performs a GET on any route with the given parameters and returns the raw response
 * body; it is the path the QA positive release loaders use. Non-Ok statuses become exceptions
 * built from the localised WebServiceError text.
 */
using System;
using System.Collections.Generic;
using Core_Details_Portable;
using Newtonsoft.Json;
using PritaRia.Localistaion;
using System.Dynamic;

namespace PritaRia
{
    public class WELTERA_Functions
    {
        public static DateTime CurrentDateTime()
        {
            try
            {
                DateTime _Retval;
                Dictionary<string, string> _params = new Dictionary<string, string>();
                DataTransfer_Web web = new DataTransfer_Web(Database_Connection.WebServiceURI);

                var customers = web.GetData("/WELTERA_Functions/CurrentDateTime/", _params, "WEB_SERVICE_KEY_PLACEHOLDER");
                if (customers.Status == DataTransfer_Web.ResponseCode.Ok)
                {
                    // The reply must parse as a JSON date; a parse failure lands in the catch
                    // below and gains the CurrentDateTime label.
                    _Retval = JsonConvert.DeserializeObject<DateTime>(customers.Data);
                    return _Retval;
                }
                else
                {
                    throw new Exception(string.Format(Strings.WebServiceError, customers.Status, customers.Message));
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "{WELTERA_Functions.CurrentDateTime");
            }
        }
        /// <summary>
        /// Returns Data unparsed and leaves deserialization to the caller, for example
        /// QA_Positive_Release_Header.LoadDetails.
        /// </summary>
        public static string WebService( string API, Dictionary<string, string> Params)
        {
            string retVal;
            try
            {

                DataTransfer_Web web = new DataTransfer_Web(Database_Connection.WebServiceURI);

                // Null parameters are rejected here, while an empty dictionary is passed on to
                // GetData as it is.
                if (Params == null)
                {
                    throw new Exception(Localistaion.Strings.Parameters_Invalid);
                }

                DataTransfer_Web.Response customers = web.GetData(API, Params, "WEB_SERVICE_KEY_PLACEHOLDER");
                if (customers.Status == DataTransfer_Web.ResponseCode.Ok)
                {
                    retVal = customers.Data;
                }
                else
                {
                    throw new Exception(string.Format(Strings.WebServiceError, customers.Status, customers.Message));
                }
            }
            catch (Exception ex)
            {
                // Unlike CurrentDateTime, this keeps the original exception as the inner one and
                // appends its label after a pipe.
                throw new Exception($"{ex.Message} | PritaRia.WELTERA_Functions._WebService_Get", ex);
            }

            return retVal;
        }
    }
}
