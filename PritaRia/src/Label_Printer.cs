/*
 * Holds a target printer's address and port, a buffer for printer commands and a copy count. It
 * also fetches a pallet's ready-made print code from the web service. GetPrintCode is static, so
 * it needs no printer instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PritaRia;
using Core_Details_Portable;
using Newtonsoft.Json;

namespace PritaRia
{
    public class Label_Printer
    {
        public string PrinterAddress;
        public int PrinterPort;
        /// <summary>
        /// Static and writable, so one change applies to every printer instance.
        /// </summary>
        public static int AutoLineHeightIncrement = 50;

        /// <summary>
        /// Created with each instance, so callers can append commands without a null check.
        /// </summary>
        public StringBuilder PrintCode = new StringBuilder();

        //The number of copies to print
        public int Copies = -1;

        public static string GetPrintCode(Guid Pallet)
        {
            string Data = string.Empty;
            try
            {
                Dictionary<string, string> parameters = new Dictionary<string, string> { };
                DataTransfer_Web web = new DataTransfer_Web(Database_Connection.WebServiceURI);

                parameters.Add("PalletID", Pallet.ToString());
                string APIEndpoint = "/Pallet/PalletPrintCode/";

                DataTransfer_Web.Response response = web.GetData(APIEndpoint, parameters, Licensed_Modules.WebAuthHeader);
                // The body is returned as sent, with no JSON decoding, so any quoting or escaping
                // added by the service stays in the string.
                if (response.Status == System.Net.HttpStatusCode.OK)
                    Data = response.Data;
                else
                    throw new Exception(String.Format(PritaRia.Localistaion.Strings.WebServiceError, response.Status, response.Message));

                return Data;
            }
            catch (Exception Ex)
            {
                throw new Exception(String.Format("{0}{1}{2}", Ex.Message, Environment.NewLine, "Label_Printer.GetPrintCode"));
            }
        }


    }
}
