using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Data;
using Core_Details_Portable;

namespace PritaRia
{
    public class PreDespatch_Line
    {
        /// <summary>
        /// PreDespatch Line ID Field
        /// </summary>
        public Guid ID;
        /// <summary>
        /// Header ID Field
        /// </summary>
        public Guid HeaderID;
        /// <summary>
        /// Product Field
        /// </summary>
        public Guid Product;
        /// <summary>
        /// Quantity Required Field
        /// </summary>
        public decimal QuantityRequired;
        /// <summary>
        /// Quantity Allocated Field
        /// </summary>
        public decimal QuantityAllocated;
        /// <summary>
        /// Pallet Type Field
        /// </summary>
        public Guid PalletType;
        /// <summary>
        /// Tray Type Field
        /// </summary>
        public Guid TrayType;
        /// <summary>
        /// Sales Line Field
        /// </summary>
        public Guid SalesLine;
        /// <summary>
        /// Despatch Line Field
        /// </summary>
        public Guid DespatchLine;



        #region Data Load

        public PreDespatch_Line Load(Guid ID)
        {
            return LoadDetails(ID);
        }

        /// <summary>
        /// Load record based on primary key
        /// </summary>
        /// <param name="ID">Primary Key of the record we wish to display</param>
        /// <returns>Data of the pre-despatch line record</returns>
        protected PreDespatch_Line LoadDetails(Guid ID)
        {
            PreDespatch_Line pPreDespatch_Line = null;

            try
            {
                Dictionary<string, string> pVariables = new Dictionary<string, string>();
                DataTransfer_Web pProxyDT = new DataTransfer_Web(Database_Connection.WebServiceURI);
                string Route;

                if (ID != Guid.Empty)
                {
                    pVariables.Add("UID", ID.ToString());
                    Route = "/PreDespatch_Line/ID/";
                }
                else
                {
                    Route = "/PreDespatch_Line/";
                }

                DataTransfer_Web.Response pResponse = pProxyDT.GetData(Route, pVariables, "API-KEY-PLACEHOLDER");

                if (pResponse.Status == System.Net.HttpStatusCode.OK)
                {
                    pPreDespatch_Line = JsonConvert.DeserializeObject<PreDespatch_Line>(pResponse.Data);
                }
                else
                {
                    throw new Exception(string.Format(Localistaion.Strings.WebServiceError, pResponse.Status, pResponse.Message));
                }
            }
            catch (Exception pException)
            {
                throw new Exception(pException.Message + System.Environment.NewLine + "PreDespatch_Line.LoadDetails");
            }

            return pPreDespatch_Line;
        }


        #endregion Data Load
    }
}
