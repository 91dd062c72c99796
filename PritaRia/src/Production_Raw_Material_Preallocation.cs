/*
 * Data holder linking a pallet to a production line and a production order.
 */
using System;

namespace PritaRia
{
    public class Production_Raw_Material_Preallocation
    {
       public Guid Id;
        public Guid ProductionLine;
        public Guid ProductionOrder;
        public Guid Pallet;

    }
}
