/*
 * Data record for one remote sensor device: its identity, enabled flag, most recent reading and
 * time, and the last error reported against it.
 */
using System;

namespace PritaRia.External
{
    public class Remote_Sensor
    {
        #region "Properties"

        public Guid ID;
        public string DeviceID;
        public string DeviceName;
        public SensorReading LastValue;
        public Guid DeviceType;
        public DateTime? LastReading;
        public bool Enabled;
        /// <summary>
        /// Marked obsolete without the error flag, so existing uses still build; it keeps a default
        /// of false.
        /// </summary>
        [Obsolete("This value is now DEPRECIATED", false)]
        public bool SensorUp = false;
        public string errorCode;
        public string errorMessage;
        public DateTime? errorDate;
        public string ResultType;

        #endregion

        #region "Structures"

        /// <summary>
        /// Every reading field is nullable, so a device can report only some of temperature,
        /// humidity and counter while the rest stay null.
        /// </summary>
        public struct SensorReading
        {
            public decimal? Temperature;
            public decimal? Humidity;
            public int? Counter;
        }

        #endregion
    }
}
