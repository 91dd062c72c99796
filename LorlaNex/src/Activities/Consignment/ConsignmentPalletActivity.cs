/*
 * Takes one consignment line, shows how much is still to receive, and turns the operator's
 * quantity, pallet count and QA checks into the objects the allocation activity needs. LoadDetails
 * reads the user and line ID from the intent and loads the line, its header and its product into
 * fields on a worker thread. The Allocate button runs AllocatePallets on another worker thread. It
 * validates input, builds a lot, splits the quantity across pallets and updates line and header
 * status, then sends everything as JSON extras to the allocation activity with request code 1.
 * Returning with that code reloads the details.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using MiteMex;
using User = PritaRia.User;
using PritaRia;
using Newtonsoft.Json;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace LorlaNex.Activities.Consignment
{
    [Activity(Label = "Consignment Pallet", NoHistory = true)]
    public class ConsignmentPalletActivity : Activity
    {
        /// <summary>
        /// Set by LoadDetails. AllocatePallets reads these fields, so a load must have succeeded
        /// before it runs.
        /// </summary>
        User CurrentUser;
        PritaRia.Consignment_Detail ConsignmentDetail;
        PritaRia.Consignment Consignment;
        PritaRia.Product Product;
        /// <summary>
        /// Filled by AllocatePallets and sent to the allocation activity as JSON.
        /// </summary>
        List<PritaRia.Pallet> Pallets = new List<PritaRia.Pallet>();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ConsignmentPallet);

            try
            {
                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.Strap_PleaseWait), GetString(Resource.String.Msg_Wait));

                Button BtnAllocate = FindViewById<Button>(Resource.Id.btnAllocate);
                BtnAllocate.Click += BtnAllocate_Click;

                // LoadDetails catches its own errors, so Hide always runs.
                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    LoadDetails(false);
                    Progress.Hide();
                })).Start();

            }
            catch (Exception ex)
            {
                AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                AlertBuilder.SetTitle(Resource.String.Msg_Warning);
                AlertBuilder.SetMessage(ex.Message + System.Environment.NewLine + "(OnCreate)");
                AlertBuilder.Show();
            }
        }

        /// <summary>
        /// Runs on a worker thread: the loads happen here, and only the text views and the optional
        /// dialog go through RunOnUiThread.
        /// </summary>
        protected void LoadDetails(bool ShowPalletMessage = false)
        {
            try
            {
                // The intent extras are re-read on every call; the user is kept in the field for
                // AllocatePallets.
                CurrentUser = JsonConvert.DeserializeObject<User>(Intent.GetStringExtra("CurrentUser"));
                // "ConsignmentLineID" holds a JSON-serialized Guid, which is quoted text, so it is
                // deserialized rather than parsed.
                ConsignmentDetail = Consignment_Detail.Load(
                    JsonConvert.DeserializeObject<Guid>(Intent.GetStringExtra("ConsignmentLineID").ToString()));
                // The header and product are loaded from IDs on the line, so these calls depend on
                // the line load above.
                this.Consignment = PritaRia.Consignment.Load(ConsignmentDetail.HeaderID);
                Product = PritaRia.Product.Load(ConsignmentDetail.ProductID);

                RunOnUiThread(() =>
                {
                    TextView TxtConsNum = FindViewById<TextView>(Resource.Id.txtConsNum);
                    TextView TxtProduct = FindViewById<TextView>(Resource.Id.txtProduct);
                    TextView TxtRemaining = FindViewById<TextView>(Resource.Id.txtRemaining);

                    TxtConsNum.Text = this.GetString(Resource.String.Strap_ConsignmentNumber) + " " + this.Consignment.ConsNo.ToString();
                    TxtProduct.Text = Product.Name;
                    // Remaining is ordered minus received: 100 ordered with 40 received shows 60.
                    // The figure is not clamped, so receiving more than ordered shows a negative
                    // number.
                    TxtRemaining.Text = (ConsignmentDetail.Quantity - ConsignmentDetail.QuantityReceived).ToString();

                    // True only when called from OnActivityResult after the allocation activity
                    // returns.
                    if (ShowPalletMessage)
                    {
                        AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                        AlertBuilder.SetTitle(Resource.String.Msg_Message);
                        AlertBuilder.SetMessage(Resource.String.Msg_PreviousPalletSaved);
                        AlertBuilder.Show();
                    }
                });

            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                    AlertBuilder.SetTitle(Resource.String.Msg_Warning);
                    AlertBuilder.SetMessage(ex.Message + System.Environment.NewLine + "(ConsignmentPalletActivity.LoadDetails)");
                    AlertBuilder.Show();
                });
            }
        }

        private void BtnAllocate_Click(object sender, EventArgs e)
        {
            try
            {
                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.Strap_PleaseWait), GetString(Resource.String.Msg_Wait));

                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    AllocatePallets();
                    Progress.Hide();
                })).Start();

            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                    AlertBuilder.SetTitle(Resource.String.Msg_Warning);
                    AlertBuilder.SetMessage(ex.Message + System.Environment.NewLine + "(ConsignmentPalletActivity.BtnAllocate_Click)");
                    AlertBuilder.Show();
                });
            }
        }

        private void AllocatePallets()
        {
            // A stage marker, updated as the method advances and appended to any error message so
            // that a report shows which stage failed.
            string ErrorLocation = "0";

            try
            {
                int QuantityToRecieve = 0;
                int PalletSplit = 0;
                int AmountPerPallet = 0;
                int AmountForFirstPallet = 0;

                ErrorLocation = "1 Control Setup";
                // Get controls and inputed values
                EditText TxtQuantity = FindViewById<EditText>(Resource.Id.txtQuantity);
                EditText TxtNumberOfPallets = FindViewById<EditText>(Resource.Id.txtNumPallets);
                EditText TxtSupplierDeliveryNote = FindViewById<EditText>(Resource.Id.txtSuppDelNote);
                CheckBox ChkDeliveryVehicle = FindViewById<CheckBox>(Resource.Id.chkDeliveryVehicle);
                CheckBox ChkPackagingFreeOfContaminents = FindViewById<CheckBox>(Resource.Id.chkPackContaminents);
                CheckBox ChkPalletsIntact = FindViewById<CheckBox>(Resource.Id.chkPalletsIntact);
                CheckBox ChkSecondClass = FindViewById<CheckBox>(Resource.Id.chkOutGrade);
                DatePicker DatHarvestDate = FindViewById<DatePicker>(Resource.Id.datHarvestDate);
                // One timestamp, taken up front, serves both the harvest-date check and every
                // created or modified field, so they all match.
                DateTime DateTimeNow = PritaRia.WELTERA_Functions.CurrentDateTime();

                ErrorLocation = "2 Current User";
                // The intent is filled step by step and only started at the end, so any early
                // return discards it.
                Intent PalletAllocation = new Intent(this, typeof(Activities.Consignment.ConsignmentPalletAllocationActivity));
                PalletAllocation.PutExtra("CurrentUser", JsonConvert.SerializeObject(CurrentUser));

                // Each check shows a warning on the UI thread and returns with nothing prepared.
                // Together the checks require 1 <= pallets <= quantity, so a quantity of 0 or less
                // is always rejected by the third check.
                ErrorLocation = "3 Validation";
                //Validation
                if (!Int32.TryParse(TxtQuantity.Text, out QuantityToRecieve) || TxtQuantity.Text.Trim() == string.Empty)
                {
                    RunOnUiThread(() =>
                    {
                        AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                        AlertBuilder.SetTitle(Resource.String.Msg_Warning);
                        AlertBuilder.SetMessage(string.Format(GetString(Resource.String.Msg_GenericInvalid), GetString(Resource.String.Strap_Quantity)));
                        AlertBuilder.Show();
                    });
                    return;
                }

                // The pallet count must parse and be at least 1, which also keeps the division and
                // remainder below from dividing by zero.
                if (!Int32.TryParse(TxtNumberOfPallets.Text, out PalletSplit) || TxtNumberOfPallets.Text.Trim() == string.Empty || PalletSplit < 1)
                {
                    RunOnUiThread(() =>
                    {
                        AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                        AlertBuilder.SetTitle(Resource.String.Msg_Warning);
                        AlertBuilder.SetMessage(string.Format(GetString(Resource.String.Msg_GenericInvalid), GetString(Resource.String.Strap_Pallets)));
                        AlertBuilder.Show();
                    });
                    return;
                }

                // More pallets than units would leave empty pallets: 3 units over 5 pallets would
                // give 3 on the first pallet and 0 on the other four.
                if (PalletSplit > QuantityToRecieve)
                {
                    RunOnUiThread(() =>
                    {
                        AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                        AlertBuilder.SetTitle(Resource.String.Msg_Warning);
                        AlertBuilder.SetMessage(this.GetString(Resource.String.Msg_PalletSplitToHigh));
                        AlertBuilder.Show();
                    });
                    return;
                }

                //Harvest date cannot be higher than current date
                if (DatHarvestDate.DateTime > DateTimeNow)
                {
                    RunOnUiThread(() =>
                    {
                        AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                        AlertBuilder.SetTitle(Resource.String.Msg_Warning);
                        AlertBuilder.SetMessage(this.GetString(Resource.String.Msg_HavestDateInFuture));
                        AlertBuilder.Show();
                    });
                    return;
                }

                ErrorLocation = "5 Consignment";
                // Prepeare consignment Lot
                Consignment_Lot LotNumber = new Consignment_Lot();
                LotNumber.ID = Guid.Empty;
                LotNumber.DetailID = ConsignmentDetail.ID;
                LotNumber.LastModifiedBy = CurrentUser.ID;
                LotNumber.HarvestDate = DatHarvestDate.DateTime;
                LotNumber.LastModified = DateTimeNow;
                // The lot goes to the allocation activity as JSON, and the pallets below take its
                // ID.
                PalletAllocation.PutExtra("Consignment_Lot", JsonConvert.SerializeObject(LotNumber));

                ErrorLocation = "6 Settings and Status";
                // Prepare pallet
                Guid PalletStatus = Status.Load("ONSTOCK", "Pallet").ID;
                bool AutoBook;
                // A missing or unparseable setting leaves AutoBook false, so no cold store is set
                // on the pallets.
                bool.TryParse(Settings.Setting("AutoBookIntoLocation"), out AutoBook);
                Guid ColdStore = Guid.Empty;
                // With auto-booking on, the product's own default cold store is used. Otherwise
                // the HoldingArea setting is used, and if that does not parse as a Guid, ColdStore
                // is left unchanged and the pallet loop skips assigning it.
                if (AutoBook)
                {
                    if (Product.DefaultColdStore == Guid.Empty)
                    {
                        Guid.TryParse(Settings.Setting("HoldingArea"), out ColdStore);
                    }
                    else
                    {
                        ColdStore = Product.DefaultColdStore;
                    }
                }

                // The division is integer division done before the cast, so the result is the
                // whole-number quotient: 10 units over 3 pallets gives 3.
                AmountPerPallet = (int)(Math.Round((decimal)(QuantityToRecieve / PalletSplit),0));
                // The whole remainder goes to the first pallet: 10 over 3 leaves 1, so the pallets
                // hold 4, 3 and 3, which sum back to 10.
                AmountForFirstPallet = QuantityToRecieve % PalletSplit;

                ErrorLocation = "7 Prep pallets";
                // Cleared so that a repeated press does not add to the previous split.
                Pallets.Clear();
                for (int i = 0; i < PalletSplit; i++)
                {
                    //loop each pallet split into segments
                    PritaRia.Pallet NewPallet = new Pallet();
                    if (i == 0)
                    {
                        NewPallet.OriginalQuanity = AmountPerPallet + AmountForFirstPallet;
                        NewPallet.CurrentQuantity = AmountPerPallet + AmountForFirstPallet;
                    }
                    else
                    {
                        NewPallet.OriginalQuanity = AmountPerPallet;
                        NewPallet.CurrentQuantity = AmountPerPallet;
                    }


                    // Every pallet shares the same timestamps, line, product, origin fields,
                    // delivery note, lot, status and second-class flag; only the quantities
                    // differ.
                    NewPallet.BookedInDate = DateTimeNow;
                    NewPallet.ConsignmentHeader = this.Consignment.ID;
                    NewPallet.ConsignmentLine = ConsignmentDetail.ID;
                    NewPallet.Product = Product.ID;
                    NewPallet.CreatedDate = DateTimeNow;
                    NewPallet.SupplierDeliveryNote = TxtSupplierDeliveryNote.Text;
                    NewPallet.Lot = LotNumber.ID;
                    NewPallet.Country = ConsignmentDetail.Country;
                    NewPallet.Region = ConsignmentDetail.Region;
                    NewPallet.Variety = ConsignmentDetail.Variety;
                    NewPallet.AvgTrayWeight = Product.DefaultTrayWeight;
                    NewPallet.Status = PalletStatus;
                    NewPallet.SecondClass = ChkSecondClass.Checked;

                    // A cold store is assigned only when the auto-booking branch produced one.
                    if (ColdStore != Guid.Empty)
                    {
                        NewPallet.ColdStore = ColdStore;
                    }
                    Pallets.Add(NewPallet);
                }

                PalletAllocation.PutExtra("QuantityToRecieve", QuantityToRecieve);

                PalletAllocation.PutExtra("Pallets", JsonConvert.SerializeObject(Pallets));

                ErrorLocation = "8 Consignment";
                // Prep Consignment
                ConsignmentDetail = Consignment_Detail.Load(ConsignmentDetail.ID);
                Status status_detail;
                // The line stays in progress while the ordered quantity exceeds this receipt plus
                // TotalOriginalQuantity. With 100 ordered and 60 already counted, receiving 30
                // gives 90 and stays Progress, while receiving 40 gives 100 and becomes Complete.
                if (ConsignmentDetail.Quantity > QuantityToRecieve + ConsignmentDetail.TotalOriginalQuantity)
                {
                    status_detail = Status.Load("Progress", "Consignment");
                }
                else
                {
                    status_detail = Status.Load("Complete", "Consignment");
                }

                // Added to the freshly loaded figure; the updated line is passed on as JSON.
                ConsignmentDetail.QuantityReceived += QuantityToRecieve;
                ConsignmentDetail.Status = status_detail.ID;
                ConsignmentDetail.LastModifiedBy = CurrentUser.ID;
                PalletAllocation.PutExtra("ConsignmentDetail", JsonConvert.SerializeObject(ConsignmentDetail));

                // The header starts as Complete and drops to Progress as soon as any line differs,
                // and once it is Progress it does not return to Complete. The current line is
                // judged by its new status ID; the others are judged by their listed status
                // against the status's display text.
                ErrorLocation = "8.1 Consignment Header";
                //Determin new status for header
                Status header_status = Status.Load("Complete", "Consignment");
                List<Consignment_Detail.ListItem> colDetails = Consignment_Detail.List(this.Consignment.ID);
                foreach (Consignment_Detail.ListItem item in colDetails)
                {
                    if (item.ID == ConsignmentDetail.ID)
                    {
                        if (ConsignmentDetail.Status != header_status.ID)
                        {
                            header_status = Status.Load("Progress", "Consignment");
                        }
                    }
                    else
                    {
                        if (item.Status != header_status.Display)
                        {
                            header_status = Status.Load("Progress", "Consignment");
                        }
                    }
                }
                // The header status and the three QA check boxes are copied onto the loaded header
                // before it is serialized.
                this.Consignment.Status = header_status.ID;
                this.Consignment.QA_Delivery_Vehicle_Clean = ChkDeliveryVehicle.Checked;
                this.Consignment.QA_Packaging_Free_Of_Contaminents = ChkPackagingFreeOfContaminents.Checked;
                this.Consignment.QA_Pallets_Intact = ChkPalletsIntact.Checked;
                this.Consignment.ModifiedBy = CurrentUser.ID;
                PalletAllocation.PutExtra("Consignment", JsonConvert.SerializeObject(this.Consignment));

                ErrorLocation = "9 Complete";
                // Started from the UI thread; request code 1 matches the check in
                // OnActivityResult.
                RunOnUiThread(() =>
                {
                    StartActivityForResult(PalletAllocation, 1);
                });

            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                    AlertBuilder.SetTitle(Resource.String.Msg_Warning);
                    // The error text carries the stage marker, as in
                    // "(ConsignmentPalletActivity.BtnAllocate_Click - 6 Settings and Status)".
                    AlertBuilder.SetMessage(ex.Message + System.Environment.NewLine + "(" + "ConsignmentPalletActivity.BtnAllocate_Click" + " - " + ErrorLocation + ")");
                    AlertBuilder.Show();
                });
            }
        }

        protected override void OnDestroy()
        {
            // Sets the result to Ok with an empty intent whenever this activity is destroyed,
            // whatever happened in it.
            Intent Return = new Intent();
            SetResult(Result.Ok, Return);

            base.OnDestroy();
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                // Only the allocation request code triggers a reload; the result code is not
                // checked.
                if (requestCode == 1)
                {
                    ProgressScreen Progress = new ProgressScreen(this);
                    Progress.Show(GetString(Resource.String.Strap_PleaseWait), GetString(Resource.String.Msg_Wait));

                    new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                    {
                        Progress.Dismiss();
                        // Reloading with the flag set shows the previous-pallet-saved message once
                        // the remaining quantity has been refreshed.
                        LoadDetails(true);

                    })).Start();
                    

                }
            }
            catch (Exception ex)
            {
                AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                AlertBuilder.SetTitle(Resource.String.Msg_Warning);
                AlertBuilder.SetMessage(ex.Message + System.Environment.NewLine + "(onActivityResult)");
                AlertBuilder.Show();
            }
        }
    }
}
