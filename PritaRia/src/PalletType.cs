using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Data;
using Core_Details_Portable;

namespace PritaRia
{
    public class PalletType
    {
        /// <summary>
        /// ID Field
        /// </summary>
        public Guid ID;
        /// <summary>
        /// Name Field
        /// </summary>
        public string Name;
        /// <summary>
        /// Product Group Field
        /// </summary>
        public Guid ProductGroup;
        /// <summary>
        /// Accounting Code Field
        /// </summary>
        public string AccountingCode;
        /// <summary>
        /// Last Modified By Field
        /// </summary>
        public Guid LastModifiedBy;
        /// <summary>
        /// Quantity Field
        /// </summary>
        public int Quantity;
        /// <summary>
        /// Pallet Hire Rate Field
        /// </summary>
        public decimal PalletHireRate;
        /// <summary>
        /// Weight field
        /// </summary>
        public decimal Weight;


        #region Constructors
        
        public PalletType()
        { 
        }


        #endregion

        #region Data Load

        /// <summary>
        /// Load Pallet Type
        /// </summary>
        /// <param name="ID">Pallet Type ID</param>
        public static PalletType Load(Guid ID)
        {
            return PalletType.LoadDetails(ID);
        }


        /// <summary>
        /// Load Pallet Type
        /// </summary>
        /// <param name="ID">Pallet Type ID</param>
        public static PalletType LoadDetails(Guid ID)
        {
            PalletType pPalletType = null;

            try
            {
                Dictionary<string, string> pVariables = new Dictionary<string, string>();
                DataTransfer_Web pProxyDT = new DataTransfer_Web(Database_Connection.WebServiceURI);
                string Route;

                if (ID != Guid.Empty)
                {
                    pVariables.Add("UID", ID.ToString());
                    Route = "/PalletType/ID/";
                }
                else
                {
                    Route = "/PalletType/";
                }

                DataTransfer_Web.Response pResponse = pProxyDT.GetData(Route, pVariables, "API-KEY-PLACEHOLDER");

                if (pResponse.Status == System.Net.HttpStatusCode.OK)
                {
                    pPalletType = JsonConvert.DeserializeObject<PalletType>(pResponse.Data);
                }
                else
                {
                    throw new Exception(string.Format(Localistaion.Strings.WebServiceError, pResponse.Status, pResponse.Message));
                }
            }
            catch (Exception pException)
            {
                throw new Exception(pException.Message + System.Environment.NewLine + "{PalletType.LoadDetails}");
            }

            return pPalletType;
        }


        #endregion Data Load


        #region Public Methods
        #endregion

        #region Events
        #endregion Events

    }
}
