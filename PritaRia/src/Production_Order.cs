/*
 * Production order record with quantities, dates, line, batch and depot-date fields, loaded from
 * the web service. Both Load overloads go through LoadDetails, which chooses /ProductionOrder/ID/
 * when the Guid is non-empty and /ProductionOrder/Number/ otherwise, always under the UID
 * parameter, and deserializes the JSON reply. A non-Ok status is raised with the localised
 * WebServiceError text, and every layer rethrows a new exception that keeps only the message and
 * adds a label line.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Core_Details_Portable;
using PritaRia.Localistaion;

namespace PritaRia
{
    public class Production_Order
    {
        public Guid ID;
        public int Number;
        public Guid Customer;
        public Guid SalesOrderDetail;
        public Guid Product;
        public Guid Status;
        /// <summary>
        /// RequiredQty, ProducedQty and RemainingQty are separate stored values; nothing in this
        /// class derives one from the others.
        /// </summary>
        public decimal RequiredQty;
        public decimal ProducedQty;
        public decimal RemainingQty;
        public DateTime RequiredDate;
        public DateTime Started;
        public DateTime Finished;
        public Guid CreatedBy;
        public DateTime CreatedDate;
        public Guid ModifiedBy;
        public DateTime ModifiedDate;
        public Guid ProductionLine;
        public bool BatchPending;
        public DateTime LastBatchDate;
        public Guid Variety;
        public Guid PalletType;
        public Guid TrayType;
        /// <summary>
        /// The depot dates may be null, unlike the other dates, which stay at DateTime.MinValue
        /// when they are absent from the reply.
        /// </summary>
        public DateTime? DepotDate;
        public DateTime? MinimumDepotDate;
        public DateTime? MaximumDepotDate;

        // Static Methods
        public static Production_Order Load(Guid UID)
        {
            // The 0 number is ignored unless UID is Guid.Empty, which turns this call into a
            // lookup of order number 0.
            try
            {
                Production_Order _Obj_Loaded;
                _Obj_Loaded = LoadDetails(UID, 0);
                return _Obj_Loaded;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "{Production_Order.New(Guid)}");
            }
        }
        /// <summary>
        /// Loads by order number by passing Guid.Empty; for example Load(120) sends UID="120" to
        /// /ProductionOrder/Number/.
        /// </summary>
        public static Production_Order Load(int Number)
        {
            try
            {
                Production_Order _Obj_Loaded;
                _Obj_Loaded = LoadDetails(Guid.Empty, Number);
                return _Obj_Loaded;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "{Production_Order.New(Guid)}");
            }
        }
        protected static Production_Order LoadDetails(Guid ID, int Number)
        {
            Production_Order _ReturnVal;
            _ReturnVal = null;

            try
            {
                Dictionary<string, string> _params = new Dictionary<string, string>();
                DataTransfer_Web web = new DataTransfer_Web(Database_Connection.WebServiceURI);
                string item;

                // A non-empty ID always wins, so Number is read only when the caller passed
                // Guid.Empty.
                if (ID != Guid.Empty)
                {
                    _params.Add("UID", ID.ToString());
                    item = "/ProductionOrder/ID/";
                }
                else
                {
                    _params.Add("UID", Number.ToString());
                    item = "/ProductionOrder/Number/";
                }

                var customers = web.GetData(item, _params, "WEB_SERVICE_KEY_PLACEHOLDER");
                if (customers.Status == DataTransfer_Web.ResponseCode.Ok)
                {
                    // Fields missing from the JSON keep their default values, and a JSON null
                    // reply yields a null return.
                    _ReturnVal = JsonConvert.DeserializeObject<Production_Order>(customers.Data);
                }
                else
                {
                    throw new Exception(string.Format(Strings.WebServiceError, customers.Status, customers.Message));
                }
            }
            catch (Exception ex)
            {
                // Rethrows as a new exception keeping only the message plus this label; the
                // calling Load overload then appends its own label line.
                throw new Exception(ex.Message + Environment.NewLine + "{Production_Order.LoadDetails");
            }


            return _ReturnVal;
        }

    }
}
