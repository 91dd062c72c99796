/*
 * Data record for one attendance clocking of a person at a site, with clock-in time, optional
 * clock-out, lunch minutes and update stamp.
 */
using System;

using PritaRia;
using PritaRia.Localistaion;
using Newtonsoft.Json;

namespace PritaRia
{
    public class Time_of_Attendance_Clocking
    {
        #region "Properties"

        public Guid ID = new Guid();
        public Guid Person = new Guid();
        public DateTime Clocked_In = new DateTime();
        /// <summary>
        /// Nullable, so a clocking with no clock-out can hold null here, while Clocked_In always
        /// has a value.
        /// </summary>
        public DateTime? Clocked_Out;
        public DateTime LastUpdated = new DateTime();
        public Guid LastUpdatedBy = new Guid();
        public Guid Site = new Guid();
        public int LunchMinutes = 0;

        #endregion
    }
}
