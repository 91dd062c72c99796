/*
 * Data holder for adding a person to or removing them from a production line, with a start date, a
 * nullable end date, lunch minutes and change stamps.
 */
using System;

namespace PritaRia
{
    public class Production_Line_Person_Allocations
    {
        public Guid ID;
        public Guid Person;
        public Guid ProductionLine;
        public ModeType Action;
        public DateTime StartDate;
        public DateTime? EndDate;
        public Guid EnteredBy;
        public DateTime LastModified;
        public Guid LastModifiedBy;
        public int LunchMinutes;
        /// <summary>
        /// Explicit values 0 to 2 fix each action's number wherever it is stored or serialized as
        /// an integer.
        /// </summary>
        public enum ModeType
        {
            AddToLine = 0,
            RemoveFromLine = 1,
            Nothing = 2,
        }
    }
}
