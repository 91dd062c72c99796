/*
 * Holds one pallet temperature alert and fetches it from the web service, either by the alert's
 * own ID or by the ID of a pallet. Both public Load overloads call the private LoadDetails.
 * LoadDetails picks the route from whether the ID is Guid.Empty, sends one GET through
 * DataTransfer_Web and deserializes the JSON body. Every failure is rethrown as a new exception
 * whose message gains a newline and a method marker, and the caught exception is kept as its inner
 * exception. A failure that comes through Load therefore carries two markers.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Core_Details_Portable;

namespace PritaRia
{
    public class Pallet_Temperature_Alert
    {
        #region Table

        public Guid ID;
        public Guid Pallet;
        public DateTime DateAlertLogged;
        public decimal Temperature;
        public bool CurrentlyActive;
        public Guid DisabledBy;
        public DateTime DisabledDate;
        public string Comments;

        /// <summary>
        /// These fields sit beside the alert columns and are filled only when the response JSON
        /// carries them; any member the JSON lacks keeps its default, such as 0, false or
        /// Guid.Empty.
        /// </summary>
        public int PalletNumber;
        public string ProductCode;
        public string ProductName;
        public decimal PalletQuantity;
        public decimal CurrentTemperature;
        public Guid CurrentLocation;
        public bool IsTooHot;

        #endregion Table


        #region Constructors
        
        public Pallet_Temperature_Alert() 
        { 
        }


        #endregion


        #region Data Load

        /// <summary>
        /// Load the detailed the pallet alert temperature based on 
        /// </summary>
        /// <param name="ID">Pallet Temperemtume Alert ID</param>
        public static Pallet_Temperature_Alert Load(Guid ID)
        {
            try
            {
                return Pallet_Temperature_Alert.LoadDetails(ID, null);
            }
            catch (Exception pException)
            {
                throw new Exception(pException.Message + System.Environment.NewLine + "{Pallet_Tempreature_Alert.New(Guid)}", pException);
            }
        }

        /// <summary>
        /// Passes Guid.Empty as the ID so LoadDetails takes the pallet branch; Pallet must not be
        /// null, or reading Pallet.ID fails and that error is wrapped like any other.
        /// </summary>
        public static Pallet_Temperature_Alert Load(Pallet Pallet)
        {
            try
            {
                return LoadDetails(Guid.Empty, Pallet);
            }
            catch (Exception pException)
            {
                throw new Exception(pException.Message + System.Environment.NewLine + "{Pallet_Tempreature_Alert.New(Pallet)}", pException);
            }
        }

        /// <summary>
        /// Load record based on primary key
        /// </summary>
        /// <param name="ID">Primary Key of the record we wish to display</param>
        /// <returns>Data of the temperature alert record</returns>
        private static Pallet_Temperature_Alert LoadDetails(Guid ID, Pallet Pallet)
        {
            Pallet_Temperature_Alert pPallet_Temperature_Alert = null;

            try
            {
                Dictionary<string, string> pVariables = new Dictionary<string, string>();
                DataTransfer_Web pProxyDT = new DataTransfer_Web(Database_Connection.WebServiceURI);

                string Route;

                // A non-empty ID wins, and only when it is Guid.Empty is the pallet used, so
                // Load(Guid.Empty) with its null pallet fails at Pallet.ID and is reported through
                // the catch below.
                if (ID != Guid.Empty)
                {
                    pVariables.Add("UID", ID.ToString());
                    Route = "/PalletTemperatureAlert/ID/";
                }
                else
                {
                    pVariables.Add("UID", Pallet.ID.ToString());
                    Route = "/PalletTemperatureAlert/Pallet/";
                }

                DataTransfer_Web.Response pResponse = pProxyDT.GetData(Route, pVariables, "API-KEY-PLACEHOLDER");

                if (pResponse.Status == System.Net.HttpStatusCode.OK)
                {
                    pPallet_Temperature_Alert = JsonConvert.DeserializeObject<Pallet_Temperature_Alert>(pResponse.Data);
                }
                else
                {
                    throw new Exception(string.Format(Localistaion.Strings.WebServiceError, pResponse.Status, pResponse.Data));
                }
            }
            catch (Exception pException)
            {
                throw new Exception(pException.Message + System.Environment.NewLine + "{Pallet_Tempreature_Alert.LoadDetails}", pException);
            }

            return pPallet_Temperature_Alert;
        }


        #endregion Data Load


        #region Public Methods
        #endregion

        #region Events

        #endregion Events
    }
}
