using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Data;
using Core_Details_Portable;

namespace PritaRia
{
    public class PreDespatch_Pallet
    {
        /// <summary>
        /// PreDespatch Pallet ID Field
        /// </summary>
        public Guid ID;
        /// <summary>
        /// Pallet Field
        /// </summary>
        public Guid Pallet;
        /// <summary>
        /// Pre Despatch Line ID Field
        /// </summary>
        public Guid LineID;
        /// <summary>
        /// Pre Despatch Quantity Field
        /// </summary>
        public decimal Quantity;


        #region Data Load

        public PreDespatch_Pallet Load(Guid ID)
        {
            return LoadDetails(ID);
        }
        /// <summary>
        /// Load record based on primary key
        /// </summary>
        /// <param name="ID">Primary Key of the record we wish to display</param>
        /// <returns>Data of the pre-despatch pallet record</returns>
        protected PreDespatch_Pallet LoadDetails(Guid ID)
        {
            PreDespatch_Pallet pPreDespatch_Pallet = null;

            try
            {
                Dictionary<string, string> pVariables = new Dictionary<string, string>();
                DataTransfer_Web pProxyDT = new DataTransfer_Web(Database_Connection.WebServiceURI);
                string Route;

                if (ID != Guid.Empty)
                {
                    pVariables.Add("UID", ID.ToString());
                    Route = "/PreDespatch_Pallet/ID/";
                }
                else
                {
                    Route = "/PreDespatch_Pallet/";
                }

                DataTransfer_Web.Response pResponse = pProxyDT.GetData(Route, pVariables, "API-KEY-PLACEHOLDER");

                if (pResponse.Status == System.Net.HttpStatusCode.OK)
                {
                    pPreDespatch_Pallet = JsonConvert.DeserializeObject<PreDespatch_Pallet>(pResponse.Data);
                }
                else
                {
                    throw new Exception(string.Format(Localistaion.Strings.WebServiceError, pResponse.Status, pResponse.Message));
                }
            }
            catch (Exception pException)
            {
                throw new Exception(pException.Message + System.Environment.NewLine + "PreDespatch_Pallet.LoadDetails");
            }

            return pPreDespatch_Pallet;
        }
        #endregion Data Load
    }

}
