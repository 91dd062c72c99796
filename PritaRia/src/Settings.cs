/*
 * Looks up one named setting value from the web service. Setting URI-escapes the name, sends it as
 * the Setting parameter to /Settings/, and deserializes the JSON reply as a string. A non-Ok
 * status, or any other failure, is rethrown with a Settings.Setting label added to the message.
 */
using System;
using System.Collections.Generic;
using Core_Details_Portable;
using Newtonsoft.Json;
using PritaRia.Localistaion;

namespace PritaRia
{
    public class Settings
    {
        public static string Setting(string strSetting)
        {
            string _retval = string.Empty;

            try
            {
                Dictionary<string, string> _params = new Dictionary<string, string>();
                DataTransfer_Web web = new DataTransfer_Web(Database_Connection.WebServiceURI);
                string item;
                // An empty name is rejected before any request is built.
                if (strSetting != string.Empty)
                {
                    _params.Add("Setting", Uri.EscapeUriString(strSetting));
                    item = "/Settings/";
                }
                else
                {
                    throw new Exception(Localistaion.Strings.Despatch_Invalid);
                }

                
                        var customers = web.GetData(item, _params, "WEB_SERVICE_KEY_PLACEHOLDER");
                        if (customers.Status == DataTransfer_Web.ResponseCode.Ok)
                        {
                            // The reply must be a JSON string or null; a JSON null gives a null
                            // result rather than the empty-string starting value.
                            _retval = JsonConvert.DeserializeObject<string>(customers.Data);
                        }
                        else
                        {
                            throw new Exception(string.Format(Strings.WebServiceError, customers.Status, customers.Message));
                        }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "Settings.Setting");
            }

            return _retval;
        }
    }
}
