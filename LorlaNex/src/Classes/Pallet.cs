/*
 * Decides whether a pallet may be used and returns a flag with a message that is empty when the
 * flag is true. The first overload rejects pallets whose upper-cased status code is OFFSTOCK or
 * NEW and accepts any other status. The second overload returns the first check's result when it
 * passes. Only when that check fails does it look at the despatch pallet: an empty despatch ID, or
 * a despatch whose header status is COMPLETE, gives false, and anything else gives true. So an
 * OFFSTOCK pallet on a despatch that is not complete comes back usable.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Content;

namespace LorlaNex.Classes
{
    class Pallet
    {
        public static KeyValuePair<bool, string> PalletUsable(Context context, PritaRia.Pallet pallet)
        {
            KeyValuePair <bool, string> result = new KeyValuePair<bool, string>();
            PritaRia.Status palletStatus = PritaRia.Status.Load(pallet.Status);

            if (palletStatus.Code.ToString().ToUpper() == "OFFSTOCK")
            {
                result = new KeyValuePair<bool, string>(false, context.GetString(Resource.String.Message_PalletOffStock));
                return result;
            }

            if (palletStatus.Code.ToString().ToUpper() == "NEW")
            {
                result = new KeyValuePair<bool, string>(false, context.GetString(Resource.String.Message_PalletNew));
                return result;
            }

            return new KeyValuePair<bool, string>(true, String.Empty);
        }

        public static KeyValuePair<bool, string> PalletUsable(Context context, PritaRia.Pallet pallet, PritaRia.Despatch_Pallet despatchPallet)
        {
            KeyValuePair<bool, string> result = PalletUsable(context, pallet);

            if (result.Key == true)
            {
                return result;
            }

            if (despatchPallet.ID == Guid.Empty)
            {
                result = new KeyValuePair<bool, string>(false, context.GetString(Resource.String.Message_PalletOffStock));
                return result;
            }

            // Loads the despatch detail line, then the despatch header, then the header's status,
            // each by the ID read from the record before it.
            PritaRia.Despatch_Detail line = PritaRia.Despatch_Detail.Load(despatchPallet.LineID);
            PritaRia.Despatch header = PritaRia.Despatch.Load(line.HeaderID);
            PritaRia.Status despatchStatus = PritaRia.Status.Load(header.Status);

            if (despatchStatus.Code.ToString().ToUpper() == "COMPLETE")
            {
                result = new KeyValuePair<bool, string>(false, context.GetString(Resource.String.Message_DespatchComplete));
                return result;
            }

            return new KeyValuePair<bool, string>(true, String.Empty);
        }
    }
}
