/*
 * Data record for a site with code, name, last-change stamp and a MassStockLastComplete time; it
 * can be built empty or around an existing ID.
 */
using System;

using Newtonsoft.Json;

using PritaRia;

namespace PritaRia
{
    public class Site
    {
        #region "Properties"

        /// <summary>
        /// new Guid() equals Guid.Empty and new DateTime() below is DateTime.MinValue, so unset
        /// values read as those defaults.
        /// </summary>
        public Guid ID = new Guid() ;

        public string Code;
        public string Name;

        public Guid LastModifiedBy = new Guid();
        public DateTime LastModified = new DateTime();

        public DateTime MassStockLastComplete = new DateTime();

        #endregion


        #region "Public Methods"

        public Site()
        {
        }

        /// <summary>
        /// Sets only ID; the other fields keep their defaults, and any exception is rethrown with
        /// "New(Guid)" appended on a new line.
        /// </summary>
        public Site(Guid UID)
        {
            try
            {
                ID = UID;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "New(Guid)");
            }
        }
        #endregion

    }
}
