/*
 * Carries one person record as plain data: identity, name and address, pay settings, per-day
 * overtime thresholds, clock-in state and a photo, with no loading or saving of its own.
 */
using System;
using Newtonsoft.Json;
using Core_Details_Portable;


namespace PritaRia
{
    public class Person
    {
        public Guid ID;
        public int Number;
        public string ExternalNumber;
        public string Salut;
        public string FirstName;
        public string MiddleName;
        public string Surname;
        public string Gender;
        public DateTime DateOfBirth;
        public string AddressLine1;
        public string AddressLine2;
        public string AddressLine3;
        public string Town;
        public string County;
        public string PostCode;
        public Guid JobRole;
        public decimal HourlyPayRate;
        public decimal Salary;
        public bool Enabled;
        public DateTime CreatedDate;
        public DateTime LastModified;
        public Guid LastModifiedBy;
        public string PayType;
        public decimal OvertimePayRate;
        public decimal NormalHours;
        public string Identifier;
        /// <summary>
        /// Site is an auto-property while its neighbours are fields; Json.NET reads and writes both
        /// public forms the same way.
        /// </summary>
        public Guid Site { get; set; }
        public Guid Gang;
        /// <summary>
        /// A byte array, which Json.NET writes as a Base64 string.
        /// </summary>
        public byte[] Photo;

        /// <summary>
        /// One threshold per weekday plus a weekly one, all whole numbers of hours.
        /// </summary>
        public int HoursBeforeOvertime_Monday;
        public int HoursBeforeOvertime_Tuesday;
        public int HoursBeforeOvertime_Wednesday;
        public int HoursBeforeOvertime_Thursday;
        public int HoursBeforeOvertime_Friday;
        public int HoursBeforeOvertime_Saturday;
        public int HoursBeforeOvertime_Sunday;
        public int HoursBeforeOvertime_Weekly;

        public bool ClockedIn;

        public string FacialRecognition_PersonID;

        #region Constructors

        public Person()
        {
        }

        #endregion

    }
}
