/*
 * Prints a pallet label to the printer address in the settings. Production copies are used when
 * there is no consignment header, consignment copies when there is a header but no production
 * link, and one copy when both are set.
 */
using System;

namespace LorlaNex.Classes
{
    public class Printer
    {
        public static void Print(PritaRia.Pallet Pallet)
        {
            int copies = 1;

            if (Pallet.ConsignmentHeader == Guid.Empty)
            {
                // int.Parse throws if the setting is not a whole number, and the exception goes to
                // the caller.
                copies = int.Parse(PritaRia.Settings.Setting("Production_Pallet_Label_Copies"));
            }
            else if (Pallet.Production == Guid.Empty)
            {
                copies = int.Parse(PritaRia.Settings.Setting("Consignment_Pallet_Label_Copies"));
            }
   
            string Code = PritaRia.Settings.Setting("RDT_Auto_Printer_Address");
            string data = PritaRia.Label_Printer.GetPrintCode(Pallet.ID);

            MiteMex.Label_Printer.Print(Code, data, copies, 9100);
        }
    }
}
