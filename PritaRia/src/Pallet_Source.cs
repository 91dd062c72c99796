using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Data;
using Core_Details_Portable;

namespace PritaRia
{
    public class Pallet_Source
    {
        /// <summary>
        /// Pallet Source ID Field
        /// </summary>
        public Guid ID;
        /// <summary>
        /// Pallet Field
        /// </summary>
        public Guid Pallet;
        /// <summary>
        /// Src Pallet
        /// </summary>
        public Guid RawPallet;
        /// <summary>
        /// Supplier Field
        /// </summary>
        public Guid Supplier;
        /// <summary>
        /// Percentage Field
        /// </summary>
        public decimal Percentage;
        
        /// <summary>
        /// The production batch that this pallet was created by (or is archived within)
        /// </summary>
        public Guid ProductionBatch;

        #region Constructors
        
        public Pallet_Source() 
        { 
        }

        #endregion


        #region Data Load

        /// <summary>
        /// Load a pallet source
        /// </summary>
        /// <param name="ID">Primary Key of the record we wish to display</param>
        public Pallet_Source Load(Guid ID)
        {
            try
            {
                return LoadData(ID);
            }
            catch (Exception pException)
            {
                throw new Exception(pException.Message + System.Environment.NewLine + "{Pallet_Source.New}");
            }
        }

        /// <summary>
        /// Load record based on primary key
        /// </summary>
        /// <param name="ID">Primary Key of the record we wish to display</param>
        /// <returns>Data of the record</returns>
        protected static Pallet_Source LoadData(Guid ID)
        {
            Pallet_Source pPallet_Source = null;

            try
            {
                Dictionary<string, string> pVariables = new Dictionary<string, string>();
                DataTransfer_Web pProxyDT = new DataTransfer_Web(Database_Connection.WebServiceURI);

                pVariables.Add("UID", ID.ToString());

                string Route = "/PalletSource/ID/";

                DataTransfer_Web.Response pResponse = pProxyDT.GetData(Route, pVariables, "API-KEY-PLACEHOLDER");

                if (pResponse.Status == System.Net.HttpStatusCode.OK)
                {
                    /* Deseralise data*/
                    pPallet_Source = JsonConvert.DeserializeObject<Pallet_Source>(pResponse.Data);
                }
                else
                {
                    throw new Exception(string.Format(Localistaion.Strings.WebServiceError, pResponse.Status, pResponse.Message));
                }
            }
            catch (Exception pException)
            {
                throw new Exception(pException.Message + System.Environment.NewLine + "{Pallet_Source.LoadData}");
            }

            return pPallet_Source;
        }

        /// <summary>
        /// Insert/Update the display object, taking over the ID if a new record was saved
        /// </summary>
        public void Save(User User)
        {
            try
            {
                Dictionary<string, string> pVariables = new Dictionary<string, string>();
                DataTransfer_Web pProxyDT = new DataTransfer_Web(Database_Connection.WebServiceURI);
                string Path = "/PalletSource/Save/";

                DataTransfer_Web.Response pResponse = pProxyDT.SendData(Path, pVariables, JsonConvert.SerializeObject(this), DataTransfer_Web.DataType.JSON, "API-KEY-PLACEHOLDER");

                if (pResponse.Status == System.Net.HttpStatusCode.OK)
                {
                    Pallet_Source update = JsonConvert.DeserializeObject<Pallet_Source>(pResponse.Data);
                    this.ID = update.ID;
                }
                else
                {
                    throw new Exception(string.Format(Localistaion.Strings.WebServiceError, pResponse.Status, pResponse.Message));
                }
            }
            catch (Exception pException)
            {
                throw new Exception(pException.Message + System.Environment.NewLine + "{Pallet.Save");
            }
        }

        #endregion Data Load

        #region Public Methods
        #endregion

        #region Events


        #endregion Events
    }
}
