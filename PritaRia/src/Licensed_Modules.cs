/*
 * Holds the licence state as mutable static flags, a production-line limit and localised messages.
 * It also asks the licence server for the API address that belongs to a customer code and access
 * code pair. Every flag starts false and MaxProductionLines starts at 1, so nothing counts as
 * licensed until other code sets them. The same WebAuthHeader constant is sent by the web calls in
 * Despatch_Detail and Label_Printer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PritaRia;
using Core_Details_Portable;

namespace PritaRia
{
    public class Licensed_Modules
    {
        /// <summary>
        /// A const is copied into calling assemblies at compile time, so changing it means
        /// rebuilding those assemblies too.
        /// </summary>
        public const string WebAuthHeader = "YOUR_WEB_AUTH_HEADER";
        /// <summary>
        /// Read on every access, so a change to the environment variable applies to the next call.
        /// When the variable is unset, a built-in default address is used.
        /// </summary>
        private static string LicenseDB_API => Environment.GetEnvironmentVariable("LORLANEX_LICENCE_SERVER") ?? "http://licence-service.example";
        
        public static bool QA = false;
        public static bool HandHelds = false;
        public static bool TouchScreen = false;
        public static bool ShelfLife = false;
        public static bool Traceability = false;
        public static bool ProductionLineStartupChecks = false;
        public static bool FacilityChecks = false;
        public static bool LabelChecks = false;
        public static bool CustomerSpecifications = false;
        public static bool HumanResources = false;
        public static bool PackagingChecks = false;

        public static int MaxProductionLines = 1;

        public static bool Core = false;
        public static bool EDI = false;
        public static bool Costings = false;
        public static bool Labour = false;

        /// <summary>
        /// These strings are read once, when the type's statics are initialised. A later change of
        /// culture does not update them unless they are reassigned.
        /// </summary>
        public static string LicenseMessage_Title = PritaRia.Localistaion.Strings.LicenseMessage_Title;
        public static string Missing_Licensed_Message = PritaRia.Localistaion.Strings.Missing_Licensed_Message;
        public static string Invalid_Licensed_Message = PritaRia.Localistaion.Strings.Invalid_Licensed_Message;
        public static string Not_Licensed_Module_Message = PritaRia.Localistaion.Strings.Not_Licensed_Module_Message;
        public static string ExceededLicensedProductionLines = PritaRia.Localistaion.Strings.ExceededLicensedProductionLines;

        public static string Access_Denied_Title = PritaRia.Localistaion.Strings.Access_Denied;
        public static string InvalidStartup_Title = PritaRia.Localistaion.Strings.Invalid_Start_Up;
        
        /// <summary>
        /// Sends both codes as parameters, with the shared auth header, to the licence server
        /// rather than to Database_Connection.WebServiceURI.
        /// </summary>
        public static string GetAPIAddressByCodes(string CustomerCode, string AccessCode)
        {
            string Data = null;

            try
            {
                Dictionary<string, string> parameters = new Dictionary<string, string> { };
                DataTransfer_Web web = new DataTransfer_Web(LicenseDB_API);

                parameters.Add("CustomerCode", CustomerCode);
                parameters.Add("AccessCode", AccessCode);
                string authheader = WebAuthHeader;
                string APIEndpoint = "/License/GetAPIAddressByCodes/";
                
                DataTransfer_Web.Response response = web.GetData(APIEndpoint, parameters, authheader);
                if (response.Status == System.Net.HttpStatusCode.OK)
                {
                    //Check for the Error 406
                    if (response.Data.ToLower().Contains("error 406:"))
                        throw new Exception(PritaRia.Localistaion.Strings.AccessCodesIncorrect);

                    // Reached only for a 200 body that does not contain "error 406:" in any letter
                    // case. The body is parsed as a JSON string, which removes its quotes.
                    Data = Newtonsoft.Json.JsonConvert.DeserializeObject<string>(response.Data);
                }
                else
                {
                    // A 406 status and a 200 body containing "error 406:" produce the same
                    // incorrect-codes message, so callers cannot tell them apart.
                    if (response.Status == System.Net.HttpStatusCode.NotAcceptable)
                        throw new Exception(PritaRia.Localistaion.Strings.AccessCodesIncorrect);
                    else
                        throw new Exception(String.Format(PritaRia.Localistaion.Strings.WebServiceError, response.Status, response.Message));
                }
            }
            catch (Exception Ex)
            {
                // Every error, the incorrect-codes one included, comes back with this tag on a new
                // line, so code that matches the exact AccessCodesIncorrect text must allow for
                // the suffix.
                throw new Exception(String.Format("{0}{1}{2}", Ex.Message, Environment.NewLine, "{Licensed_Modules.GetAPIAddressByCodes"));
            }

            // If the body is the JSON literal null, null is returned without an error.
            return Data;
        }
    }
}
