/*
 * Holds one pre-despatch header, linking a sales order, a customer and a despatch, and reads or
 * creates such headers through the web service. Load is an instance method that hands back a new
 * object from LoadDetails and leaves the instance it was called on unchanged. Create asks the
 * server to build a header for a despatch on behalf of a user and returns the server's copy. Both
 * requests go out as a GET through DataTransfer_Web. Any failure is rethrown with a newline and
 * the method name appended to its message.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Data;
using Core_Details_Portable;

namespace PritaRia
{
    public class PreDespatch_Header
    {
        /// <summary>
        /// PreDespatch Header ID Field
        /// </summary>
        public Guid ID;
        /// <summary>
        /// PreDespatch Header Number Field
        /// </summary>
        public long Number;
        /// <summary>
        /// Last Modified By Field
        /// </summary>
        public Guid LastModifiedBy;
        /// <summary>
        /// Last Modified Field
        /// </summary>
        public DateTime LastModified;
        /// <summary>
        /// Sales Order Field
        /// </summary>
        public Guid SalesOrder;
        /// <summary>
        /// Customer Field
        /// </summary>
        public Guid Customer;
        /// <summary>
        /// Despatch Field
        /// </summary>
        public Guid Despatch;


        #region Constructors
        
        public PreDespatch_Header() 
        { 
        }

        #endregion


        #region Data Load

        /// <summary>
        /// Needs an existing instance to call even though it returns a separate object, so the
        /// caller must use the return value.
        /// </summary>
        public PreDespatch_Header Load(Guid ID)
        {
            return LoadDetails(ID);
        }

        /// <summary>
        /// Load record based on primary key
        /// </summary>
        /// <param name="ID">Primary Key of the record we wish to display</param>
        /// <returns>Data of the pre-despatch header record</returns>
        protected PreDespatch_Header LoadDetails(Guid ID)
        {
            PreDespatch_Header pPreDespatch_Header = null;

            try
            {
                Dictionary<string, string> pVariables = new Dictionary<string, string>();
                DataTransfer_Web pProxyDT = new DataTransfer_Web(Database_Connection.WebServiceURI);
                string Route;

                // With Guid.Empty no UID is sent and the bare route is called, yet the body is
                // still read as one header.
                if (ID != Guid.Empty)
                {
                    pVariables.Add("UID", ID.ToString());
                    Route = "/PreDespatch/ID/";
                }
                else
                {
                    Route = "/PreDespatch/";
                }

                DataTransfer_Web.Response pResponse = pProxyDT.GetData(Route, pVariables, "API-KEY-PLACEHOLDER");

                if (pResponse.Status == System.Net.HttpStatusCode.OK)
                {
                    pPreDespatch_Header = JsonConvert.DeserializeObject<PreDespatch_Header>(pResponse.Data);
                }
                else
                {
                    throw new Exception(string.Format(Localistaion.Strings.WebServiceError, pResponse.Status, pResponse.Message));
                }
            }
            catch (Exception pException)
            {
                // Only the caught message is carried forward, followed by the method name without
                // braces.
                throw new Exception(pException.Message + System.Environment.NewLine + "PreDespatch_Header.LoadDetails");
            }

            return pPreDespatch_Header;
        }

        /// <summary>
        /// Neither User nor Despatch may be null: their IDs are read inside the try before the
        /// request, so a null fails there and is wrapped by the catch below.
        /// </summary>
        public static PreDespatch_Header Create(User User, Despatch Despatch)
        {
            PreDespatch_Header pPreDespatch_Header = null;

            try
            {
                Dictionary<string, string> pVariables = new Dictionary<string, string>();
                DataTransfer_Web pProxyDT = new DataTransfer_Web(Database_Connection.WebServiceURI);
                pVariables.Add("User", User.ID.ToString());
                pVariables.Add("Despatch", Despatch.ID.ToString());
                string Route = "/PreDespatch/Create/";

                // Creation is requested with GetData, passing both IDs as variables and no body;
                // the deserialized response becomes the returned header.
                DataTransfer_Web.Response pResponse = pProxyDT.GetData(Route, pVariables, "API-KEY-PLACEHOLDER");

                if (pResponse.Status == System.Net.HttpStatusCode.OK)
                {
                    pPreDespatch_Header = JsonConvert.DeserializeObject<PreDespatch_Header>(pResponse.Data);
                }
                else
                {
                    throw new Exception(string.Format(Localistaion.Strings.WebServiceError, pResponse.Status, pResponse.Message));
                }
            }
            catch (Exception pException)
            {
                throw new Exception(pException.Message + System.Environment.NewLine + "PreDespatch_Header.Create");
            }

            return pPreDespatch_Header;
        }
        #endregion Data Load


        #region Public Methods
        #endregion

        #region Events
        #endregion Events

    }
}
