/*
 * Holds one product's catalogue, packing, QA, costing and accounting settings and loads a product
 * from the web service by ID or by product code. Both Load overloads funnel into LoadDetails and
 * pass an empty value for the key they do not use. LoadDetails sends one GET and deserializes the
 * JSON reply. Failures, including the check for a missing key, are rethrown with a newline and the
 * method name appended to the message.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Core_Details_Portable;


namespace PritaRia
{
    public class Product
    {  
        public Guid ID;
        public string ProductCode;
        public string Name;
        public decimal Unit;  
        public Guid UnitOfMeasure;  
        public Guid PreferredCustomer;  
        public bool RawMaterial;  
        public bool Finished;  
        public bool Enabled;  
        public DateTime CreatedOn;  
        public DateTime LastModifiedOn;  
        public Guid LastModifiedBy;   
        public Guid ProductGroup;  
        public bool Produce;  
        public int DefaultTraysPerPallet;  
        public Guid PalletType;  
        public Guid TrayType;  
        public int UnitsInTray;  
        public string AccountingCode; 
        public bool BinProduct { get; set; }  
        public int QARetestDays;  
        public int OldStockDays;
		public Guid VatCode;
		public bool BOMPercentage;
		public Guid Specification;
		public decimal DefaultTrayWeight;
		/// <summary>
		/// Defaults to 100 and stays 100 when the response JSON omits it, because deserialization
		/// starts from the parameterless constructor and runs field initializers.
		/// </summary>
		public decimal Grading_Last_Yield = 100;
		public string NominalCode;
        public bool BulkProduct;
        public string AjaCode;
        public decimal Costing_Overhead_Rate_Tray;
        public decimal Costing_Transport_Rate_Tray;
        public string ExternalCode;
        public Guid DefaultColdStore;
        public string Tag { get; set; }
        public bool WarnBeforeUsingOnTS;

        #region Constructors
        
        public Product() 
        { 
        }


        #endregion


        #region Data Load

        public static Product Load(Guid ID)
        {
            return Product.LoadDetails(ID, string.Empty);
        }

        public static Product Load(string Code)
        {
            return Product.LoadDetails(Guid.Empty, Code);
        }

        /// <summary>
        /// Load record based on primary key or product code
        /// </summary>
        /// <param name="ID">Primary Key of the record we wish to display</param>
        /// <returns>Data of the product record</returns>
        protected static Product LoadDetails(Guid ID, string Code)
        {
            Product pProduct = null;

            try
            {
                Dictionary<string, string> pVariables = new Dictionary<string, string>();
                DataTransfer_Web pProxyDT = new DataTransfer_Web(Database_Connection.WebServiceURI);
                string Route;

                // The ID takes priority and the code is consulted only when the ID is Guid.Empty,
                // so Load(string) always goes to the code branch or to the error.
                if (ID != Guid.Empty)
                {
                    pVariables.Add("UID", ID.ToString());
                    Route = "/Product/ID/";
                }
                else if (Code.Trim().Length > 0)
                {
                    // The code is sent untrimmed, as given; only the emptiness check trims, so "
                    // " is rejected but " AB " goes out with its spaces.
                    pVariables.Add("UID", Code.ToString());
                    Route = "/Product/Code/";
                }
                else
                {
                     // Thrown inside the try, so it reaches the caller with the method name
                     // appended; a null code fails earlier at Trim and is wrapped the same way.
                     throw new Exception(Localistaion.Strings.Product_Invalid);
                }

                DataTransfer_Web.Response pResponse = pProxyDT.GetData(Route, pVariables, "API-KEY-PLACEHOLDER");

                if (pResponse.Status == System.Net.HttpStatusCode.OK)
                {
                    pProduct = JsonConvert.DeserializeObject<Product>(pResponse.Data);
                }
                else
                {
                    throw new Exception(string.Format(Localistaion.Strings.WebServiceError, pResponse.Status, pResponse.Message));
                }
            }
            catch (Exception pException)
            {
                throw new Exception(pException.Message + System.Environment.NewLine + "Product.LoadDetails");
            }

            return pProduct;
        }


        #endregion Data Load
    }
}
