/*
 * One queued label print for a pallet, giving the printer address and port and whether a raw
 * pallet label is wanted.
 */
using System;
using PritaRia;
using Core_Details_Portable;
using Newtonsoft.Json;

namespace PritaRia
{
    public class Label_Print_Queue
    {
        public Guid ID;
        public Guid Pallet;
        public string PrinterAddress;
        public bool RawPalletLabel;
        public int Port;


        public Label_Print_Queue()
        {
        }
    }
}
