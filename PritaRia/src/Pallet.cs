using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Core_Details_Portable;

namespace PritaRia
{
    public class Pallet
    {
        //<Table>
        
        /// <summary>
        /// Pallet ID Field
        /// </summary>
        public Guid ID;
        /// <summary>
        /// Pallet Number Field
        /// </summary>
        public int Number;
        /// <summary>
        /// Supplier delivery note number
        /// </summary>
        public string SupplierDeliveryNote = string.Empty;
        /// <summary>
        /// Consignment Header Field
        /// </summary>
        public Guid ConsignmentHeader;
        /// <summary>
        /// Consignment Line Field
        /// </summary>
        public Guid ConsignmentLine;
        /// <summary>
        /// Production Field
        /// </summary>
        public Guid Production;
        /// <summary>
        /// Product Field
        /// </summary>
        public Guid Product;
        /// <summary>
        /// Original Quanity Field
        /// </summary>
        public decimal OriginalQuanity;
        /// <summary>
        /// Current Quantity Field
        /// </summary>
        public decimal CurrentQuantity;
        /// <summary>
        /// Used Quantity Field
        /// </summary>
        public decimal UsedQuantity;
        /// <summary>
        /// Parent Pallet Field
        /// </summary>
        public Guid ParentPallet;
        /// <summary>
        /// Cold Store Field
        /// </summary>
        public Guid ColdStore;
        /// <summary>
        /// Production Line Field
        /// </summary>
        public Guid ProductionLine;
		/// <summary>
        /// Date Created Field
        /// </summary>
        public DateTime CreatedDate;
        /// <summary>
        /// Booked In Date Field
        /// </summary>
        public DateTime? BookedInDate;
		/// <summary>
        /// Date Last Modified Field
        /// </summary>
        public DateTime LastModifiedDate;
		/// <summary>
        /// Last Modified By Field
        /// </summary>
        public Guid LastModifiedBy;
        /// <summary>
        /// Pallet Status Field
        /// </summary>
        public Guid Status;
        /// <summary>
        /// QA Status Field
        /// </summary>
        public Guid QAStatus;
        /// <summary>
        /// Last QA Check Field
        /// </summary>
        public DateTime? LastQACheck;
        /// <summary>
        /// Days Between QA Check Field
        /// </summary>
        public int DaysBetweenQACheck;
        /// <summary>
        /// Next QA Check Field
        /// </summary>
        public DateTime? NextQACheck;
        /// <summary>
        /// QA Check Field
        /// </summary>
        public Guid QACheck;
        /// <summary>
        /// Extended Use Destination Field
        /// </summary>
        public Guid ExtendedDestination;
        /// <summary>
        /// Written Off Flag Field
        /// </summary>
        public bool WrittenOff;
        /// <summary>
        /// Second Class Flag Field
        /// </summary>
        public bool SecondClass;
        /// <summary>
        /// Variety Field
        /// </summary>
        public Guid Variety;
        /// <summary>
        /// Country of Origin Field
        /// </summary>
        public Guid Country;
        /// <summary>
        /// Region of Origin Field
        /// </summary>
        public Guid Region;
        /// <summary>
        /// Comments Field
        /// </summary>
        public string Comments;
        /// <summary>
        /// Created Units Field
        /// </summary>
        public decimal CreatedUnits;
        /// <summary>
        /// Created Units in Tray Field
        /// </summary>
        public decimal CreatedUnitsInTray;
        /// <summary>
        /// Harvest Date Field
        /// </summary>
        public DateTime? HarvestDate;
        /// <summary>
        /// Temperature Field
        /// </summary>
        public decimal? Temperature;
        /// <summary>
        /// Humidity Field
        /// </summary>
        public decimal? Humidity;
        /// <summary>
        /// Average Temperature Field
        /// </summary>
        public decimal? AverageTemperature;
        /// <summary>
        /// QA Status Override Flag Field
        /// </summary>
        public bool QAStatusOverride;
        /// <summary>
        /// Original Gross Weight Field
        /// </summary>
        public decimal OriginalGrossWeight;
        /// <summary>
        /// Original Net Weight Field
        /// </summary>
        public decimal OriginalNetWeight;
        /// <summary>
        /// Current Gross Weight Field
        /// </summary>
        public decimal CurrentGrossWeight;
        /// <summary>
        /// Current Net Weight Field
        /// </summary>
        public decimal CurrentNetWeight;
        /// <summary>
        /// Original QA Status Field
        /// </summary>
        public Guid? OriginalQaStatus;
        /// <summary>
        /// Lot Field
        /// </summary>
        public Guid Lot;
        /// <summary>
        /// Extending Pallet Flag Field
        /// </summary>
        public bool ExtendingPallet;
        /// <summary>
        /// Packed Out Avg Weight Field
        /// </summary>
        public decimal PackedOutAvgWeight;
        /// <summary>
        /// Packed Out Unit Count Field
        /// </summary>
        public decimal PackedOutUnitCount;
        /// <summary>
        /// Packed Out Total Weight Field
        /// </summary>
        public decimal PackedOutTotalWeight;
        /// <summary>
        /// Depot Date Field
        /// </summary>
        public DateTime? DepotDate;
        
        //</Table>

        //<Subtable>

        public decimal AvgTrayWeight { get; set; }
        public DateTime? MinimumDepotDate { get; set; }
        public DateTime? MaximumDepotDate { get; set; }

        //</Subtable>

        #region Constructors

        public Pallet()
        {
        }


        #endregion
        
        #region Data Load

        //<Load>

        /// <summary>
        /// Load Details based on UID
        /// </summary>
        /// <param name="UID">Primary Key of the record we wish to display</param>
        /// <returns>Data of the Pallet record select</returns>
        public static Pallet Load(Guid UID)
        {
            return LoadDetails(UID, null);
        }
        /// <summary>
        /// Load Details based on Number
        /// </summary>
        /// <param name="Number">Number of the record we wish to display</param>
        /// <returns>Data of the Pallet record select</returns>
        public static Pallet Load(int Number)
        {
            return LoadDetails(null, Number);
        }

        /// <summary>
        /// Load record based on primary key
        /// </summary>
        /// <param name="UID">Primary Key of the record we wish to display</param>
        /// <returns>Data of the pallet record</returns>
        protected static Pallet LoadDetails(Guid? UID, int? Number)
        {
            Pallet pPallet = null;

            try
            {
                Dictionary<string, string> pVariables = new Dictionary<string, string>();
                DataTransfer_Web pProxyDT = new DataTransfer_Web(Database_Connection.WebServiceURI);
                string Route;

                if (UID != null && UID != Guid.Empty)
                {
                    pVariables.Add("UID", UID.ToString());
                    Route = "/Pallet/ID/";
                }
                else
                {
                    pVariables.Add("UID", Number.ToString());
                    Route = "/Pallet/Number/"; 
                }

                DataTransfer_Web.Response pResponse = pProxyDT.GetData(Route, pVariables, "API-KEY-PLACEHOLDER");

                if (pResponse.Status == System.Net.HttpStatusCode.OK)
                {
                    try
                    {
                        pPallet = JsonConvert.DeserializeObject<Pallet>(pResponse.Data);
                    }
                    catch (Exception pException)
                    {
                        string pExceptionMessage = pException.Message;

                        if (Number <= 0)
                        {
                            throw new Exception(string.Format(Localistaion.Strings.Pallet_Invalid, Number));
                        }

                        throw new Exception(string.Format(Localistaion.Strings.Pallet_Invalid, string.Empty));
                    }
                }
                else
                {
                    throw new Exception(string.Format(Localistaion.Strings.WebServiceError, pResponse.Status, pResponse.Message));
                }
            }
            catch (Exception pException)
            {
                throw new Exception(pException.Message + System.Environment.NewLine + "{Pallet.LoadDetails");
            }

            return pPallet;
        }

        /// <summary>
        /// Insert/Update the display object
        /// </summary>
        /// <returns>A reloaded version of the current object, this includes the UID if a new record was saved</returns>
        public Pallet Save(User User)
        {
            try
            {
                Dictionary<string, string> pVariables = new Dictionary<string, string>();
                DataTransfer_Web pProxyDT = new DataTransfer_Web(Database_Connection.WebServiceURI);
                string Path = "/Pallet/Save/";
                LastModifiedBy = User.ID;
                DataTransfer_Web.Response pResponse = pProxyDT.SendData(Path, pVariables, JsonConvert.SerializeObject(this), DataTransfer_Web.DataType.JSON, "API-KEY-PLACEHOLDER");

                if (pResponse.Status == System.Net.HttpStatusCode.OK)
                {
                    try
                    {
                        Pallet pPallet = JsonConvert.DeserializeObject<Pallet>(pResponse.Data);

                        return pPallet;
                    }
                    catch (Exception pException)
                    {
                        string pExceptionMessage = pException.Message;

                        if (this.Number <= 0)
                        {
                            throw new Exception(string.Format(Localistaion.Strings.Pallet_Invalid, this.Number));
                        }

                        throw new Exception(string.Format(Localistaion.Strings.Pallet_Invalid, string.Empty));
                    }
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
        
        //</Load>

        #endregion Data Load

        #region LOGGING

        public struct LogMessage
        {
            public Guid User;
            public Guid Pallet;
            public string Message;
            public string Toipc;
        }

        /// <summary>
        /// Logging function
        /// </summary>
        public void Log(User User, string Message, string Topic)
        {
            try
            {
                LogMessage mLog;
                mLog.User = User.ID;
                mLog.Pallet = this.ID;
                mLog.Message = Message;
                mLog.Toipc = Topic;

                Dictionary<string, string> pVariables = new Dictionary<string, string>();
                DataTransfer_Web pProxyDT = new DataTransfer_Web(Database_Connection.WebServiceURI);
                string Path = "/Pallet/Log/";
                DataTransfer_Web.Response pResponse = pProxyDT.SendData(Path, pVariables, JsonConvert.SerializeObject(mLog), DataTransfer_Web.DataType.JSON, "API-KEY-PLACEHOLDER");

                if (pResponse.Status == System.Net.HttpStatusCode.OK)
                {
                }
                else
                {
                    throw new Exception(string.Format(Localistaion.Strings.WebServiceError, pResponse.Status, pResponse.Message));
                }
            }
            catch (Exception pException)
            {
                throw new Exception(pException.Message + System.Environment.NewLine + "{Pallet.Log");
            }
        }

        #endregion LOGGING

        #region Spliting

        /// <summary>
        /// [miscellaneous functions] Makes a pallet out of another pallet.
        /// </summary>
        /// <param name="QtyToRemove">Quantity to remove from this pallet and put into a new pallet.</param>
        public Pallet Split(User CurrentUser, decimal QtyToRemove, bool TouchscreenOffStockOverride = false)
        {
            Pallet pResult = new Pallet();
            
            try
            {
                Dictionary<string, string> pVariables = new Dictionary<string, string>();
                DataTransfer_Web pProxyDT = new DataTransfer_Web(Database_Connection.WebServiceURI);

                pVariables.Add("UID", ID.ToString());
                pVariables.Add("Quantity", QtyToRemove.ToString());
                pVariables.Add("StockOverride", TouchscreenOffStockOverride.ToString());
                pVariables.Add("CurrentUser", CurrentUser.ID.ToString());

                string Route = "/Pallet/Split/";

                DataTransfer_Web.Response pResponse = pProxyDT.GetData(Route, pVariables, "API-KEY-PLACEHOLDER");

                if (pResponse.Status == System.Net.HttpStatusCode.OK)
                {
                    try
                    {
                        pResult = JsonConvert.DeserializeObject<Pallet>(pResponse.Data);
                    }
                    catch (Exception pException)
                    {
                        string pExceptionMessage = pException.Message;

                        if (Number <= 0)
                        {
                            throw new Exception(string.Format(Localistaion.Strings.Pallet_Invalid, Number));
                        }

                        throw new Exception(string.Format(Localistaion.Strings.Pallet_Invalid, string.Empty));
                    }
                }
                else
                {
                    throw new Exception(string.Format(Localistaion.Strings.WebServiceError, pResponse.Status, pResponse.Message));
                }
            }
            catch (Exception pException)
            {
                throw new Exception(pException.Message + System.Environment.NewLine + "{Pallet.Spilt");
            }

            return pResult;
        }
       
        #endregion

        #region Pallet producer

        /// <summary>
        /// Maange Receipt: Method to decide which potentail pallet has the oldest valid depotDate that fits with supplier
        /// </summary>
        public static Pallet OldestValidDepotDatePallet(Guid Product,  DateTime? MinDepotDate, DateTime? DepotDate)
        {
            Pallet pResult;

            try
            {
                Dictionary<string, string> pVariables = new Dictionary<string, string>();
                DataTransfer_Web pProxyDT = new DataTransfer_Web(Database_Connection.WebServiceURI);
                pVariables.Add("Product", Product.ToString());
                pVariables.Add("MinDepotDate", MinDepotDate.ToString());
                pVariables.Add("DepotDate", DepotDate.ToString());
                string Route = "/Pallet/OldestValidDepotDatePallet/";

                DataTransfer_Web.Response pResponse = pProxyDT.GetData(Route, pVariables, "API-KEY-PLACEHOLDER");

                try
                {
                    if (pResponse.Status != System.Net.HttpStatusCode.OK) throw new Exception(pResponse.Message);
                    pResult = JsonConvert.DeserializeObject<Pallet>(pResponse.Data);
                }
                catch (Exception)
                {
                    try
                    {
                        throw new Exception(string.Format(Localistaion.Strings.WebServiceError, pResponse.Status, pResponse.Message));
                    }
                    catch (Exception E)
                    {
                        string Message = E.Message;
                        throw new Exception(E.Message, E);
                    }
                }
            }
            catch (Exception pException)
            {
                throw new Exception(pException.Message + System.Environment.NewLine + "{Pallet.OldestValidDepotDatePallet");
            }

            return pResult;
        }

        #endregion

    }
}
