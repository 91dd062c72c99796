/*
 * Plain data for one clock-in/clock-out span of a person on an indirect task, with minute totals
 * split into normal and overtime and the pay for each.
 */
using System;


namespace PritaRia
{
    public class Person_Time_Of_Attendance_Indirect_Tasks
    {
        public Guid ID;
		public Guid Person;
        public Guid Task;
		public DateTime ClockedIn;
		public DateTime? ClockedOut;
		public DateTime LastModified;
		public Guid LastModifiedBy;

        public int LunchMinutes;
        public int TotalMinutes;
        public int NormalMinutes;
        public int OvertimeMinutes;
        public decimal TotalPay;
        public decimal TotalOvertimePay;

        #region Constructors
        
        public Person_Time_Of_Attendance_Indirect_Tasks() 
        { 
        }


        #endregion
    }
}
