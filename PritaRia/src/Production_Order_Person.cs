/*
 * Holds a person's start and stop times against a production order, with logging stamps, in
 * private fields only.
 */
using System;

namespace PritaRia
{
    public class Production_Order_Person
    {
        private Guid ID;
        private Guid ProductionOrder;
        private Guid Person;
        private DateTime StartTime;
        private DateTime StopTime;
        private DateTime LoggedDate;
        private Guid LoggedBy;

    }
}
