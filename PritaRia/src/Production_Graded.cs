/*
 * Plain data for one grading run: the consignment and line graded, who started it and when,
 * whether it completed, its end yield and its production order.
 */
using System;


namespace PritaRia
{
    public class Production_Graded
    {
        public Guid ID;
        public int Number;
        public Guid Consignment;
        public Guid ConsignmentLine;
        public DateTime StartedDate;
        public Guid StartedBy;
        public bool Completed;
        public decimal End_Yield;
        public Guid Production_Order;

        #region Constructors
        
        public Production_Graded() 
        { 
        }


        #endregion
    }
}
