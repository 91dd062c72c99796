/*
 * Lets the user split a received tray quantity across the pallets passed in through the Intent,
 * then saves the lot, pallets, consignment detail and consignment once the split matches. OnCreate
 * shows a progress screen and runs LoadDetails on a worker thread, which deserializes the Intent
 * extras, numbers the pallets from 1 and adds one label and edit box per pallet on the UI thread.
 * Each edit box's TextChanged handler moves the allocated total label by the difference between
 * the new and the stored pallet quantity. The label text itself is the running sum, and the save
 * handler compares it with the tray total label before writing anything.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Newtonsoft.Json;

using PritaRia;

namespace LorlaNex.Activities.Consignment
{
    /// <summary>
    /// NoHistory keeps this activity out of the back stack once the user navigates away from it.
    /// </summary>
    [Activity(Label = "Pallet Allocation", NoHistory = true)]
    public class ConsignmentPalletAllocationActivity : Activity
    {
        protected User User;
        protected PritaRia.Consignment Consignment;
        protected Consignment_Detail Consignment_Detail;
        protected Consignment_Lot Consignment_Lot;
        /// <summary>
        /// Each pallet is keyed by its 1-based position, and the key's string form is stored as the
        /// matching EditText's Tag so the text handler can find the pallet again.
        /// </summary>
        protected List<KeyValuePair<int, Pallet>> PalletsWithIDs = new List<KeyValuePair<int, Pallet>>();
        protected List<EditText> lstTxtPallets;
        /// <summary>
        /// Read from the "QuantityToRecieve" extra, defaulting to 0; the allocated sum must equal
        /// this before saving.
        /// </summary>
        protected int TrayTotal;
        /// <summary>
        /// Lets the non-numeric warning appear once per run of invalid input; a valid number turns
        /// it back on.
        /// </summary>
        protected bool ShowCharacterErrorMessage = true;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.ConsignmentPalletAllocationLayout);

            try
            {
                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.Loading), GetString(Resource.String.Loading1));

                Button btnSave = FindViewById<Button>(Resource.Id.btnSave);
                btnSave.Click += BtnSave_Click;

                // The view is already inflated, so the worker thread can build the pallet rows
                // while the progress screen shows.
                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    LoadDetails();
                    Progress.Hide();
                })).Start();
            }
            catch (Exception ex)
            {
                Android.App.AlertDialog.Builder ab = new Android.App.AlertDialog.Builder(this);
                ab.SetTitle(Resource.String.Error);
                // The method name in parentheses tells which handler raised the error.
                ab.SetMessage(ex.Message + Environment.NewLine + "(" + "OnCreate" + ")");
                ab.Show();
            }
        }

        private void LoadDetails()
        {
            try
            {
                // Attaches a message queue to this worker thread, since Android objects that
                // create a Handler throw on a thread without one.
                Looper.Prepare();

                User = Newtonsoft.Json.JsonConvert.DeserializeObject<User>(Intent.GetStringExtra("CurrentUser"));

                TrayTotal = Intent.GetIntExtra("QuantityToRecieve", 0);

                Consignment = Newtonsoft.Json.JsonConvert.DeserializeObject<PritaRia.Consignment>(Intent.GetStringExtra("Consignment"));

                Consignment_Detail = Newtonsoft.Json.JsonConvert.DeserializeObject<Consignment_Detail>(Intent.GetStringExtra("ConsignmentDetail"));

                Consignment_Lot = Newtonsoft.Json.JsonConvert.DeserializeObject<Consignment_Lot>(Intent.GetStringExtra("Consignment_Lot"));

                List<Pallet> lstPallets = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Pallet>>(Intent.GetStringExtra("Pallets"));

                // With three pallets in the extra, the keys become 1, 2 and 3 and the rows read
                // "Tray 1", "Tray 2", "Tray 3".
                int i = 1;

                foreach (Pallet p in lstPallets)
                {
                    PalletsWithIDs.Add(new KeyValuePair<int, Pallet>(i, p));
                    i = i + 1;
                }

                List<KeyValuePair<TextView, EditText>> lstPalletsText = new List<KeyValuePair<TextView, EditText>>();
                foreach (KeyValuePair<int, Pallet> p in PalletsWithIDs)
                {
                    TextView lblOuterCarton = new TextView(this);
                    lblOuterCarton.Text = string.Format("{0} {1}", GetString(Resource.String.Tray), p.Key.ToString());

                    EditText txtPackages = new EditText(this);
                    // The text is set before the TextChanged handler is attached, so filling in
                    // the starting value does not run the allocation arithmetic.
                    txtPackages.Text = p.Value.OriginalQuanity.ToString();
                    txtPackages.Tag = p.Key.ToString();
                    txtPackages.TextChanged += TxtPallet_TextChanged;

                    lstPalletsText.Add(new KeyValuePair<TextView, EditText>(lblOuterCarton, txtPackages));
                }

                // Views may only be added to the layout from the UI thread, so the built rows are
                // attached here.
                RunOnUiThread(() =>
                {
                    LinearLayout lnlPallets = FindViewById<LinearLayout>(Resource.Id.lnlPallets);
                    TextView lblAllocatedTotal = FindViewById<TextView>(Resource.Id.lblAllocatedTotal);
                    TextView lblTrayTotal = FindViewById<TextView>(Resource.Id.lblTrayTotal);

                    // Both labels start at TrayTotal; later edits only add or subtract
                    // differences, so the allocated label holds this starting figure plus all net
                    // changes.
                    lblAllocatedTotal.Text = TrayTotal.ToString();
                    lblTrayTotal.Text = TrayTotal.ToString();

                    foreach (KeyValuePair<TextView, EditText> kp in lstPalletsText)
                    {
                        lnlPallets.AddView(kp.Key);
                        lnlPallets.AddView(kp.Value);
                    }
                });
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    Android.App.AlertDialog.Builder ab = new Android.App.AlertDialog.Builder(this);
                    ab.SetTitle(Resource.String.Error);
                    ab.SetMessage(ex.Message + Environment.NewLine + "(" + "LoadDetails" + ")");
                    ab.Show();
                });
            }         
        }

        private void TxtPallet_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                // Runs on every change to any pallet box, so a user typing "12" passes through "1"
                // first and the total follows each step.
                TextView lblAllocatedTotal = FindViewById<TextView>(Resource.Id.lblAllocatedTotal);

                EditText txtPallets = (EditText)sender;

                Pallet pallet = null;

                // Blank text is ignored, leaving the pallet and the total at their previous values
                // until a number is typed.
                if (!string.IsNullOrWhiteSpace(txtPallets.Text))
                {
                    decimal decQty;

                    if (decimal.TryParse(txtPallets.Text, out decQty))
                    {
                        foreach (KeyValuePair<int, Pallet> kp in PalletsWithIDs)
                        {
                            // Pallets are matched by comparing the key's string with the Tag set
                            // in LoadDetails.
                            if (kp.Key.ToString() == txtPallets.Tag.ToString())
                            {
                                pallet = kp.Value;
                                break;
                            }
                        }

                        // Example: total 10, this pallet's CurrentQuantity 4, new entry 6 gives 10
                        // - 4 + 6 = 12, which shows red if TrayTotal is 10.
                        decimal NewAllocatedTotal = Convert.ToDecimal(lblAllocatedTotal.Text);
                        NewAllocatedTotal = NewAllocatedTotal - pallet.CurrentQuantity;
                        NewAllocatedTotal = NewAllocatedTotal + decQty;

                        // Storing the new value on the pallet makes the next edit subtract this
                        // amount rather than the old one, and it is the quantity saved later.
                        pallet.OriginalQuanity = decQty;
                        pallet.CurrentQuantity = decQty;

                        // Red marks a total that does not match the tray total; black marks a
                        // match.
                        if (NewAllocatedTotal != TrayTotal)
                        {
                            RunOnUiThread(() =>
                            {
                                lblAllocatedTotal.SetTextColor(this.Resources.GetColor(Resource.Color.red, null));
                                lblAllocatedTotal.Text = NewAllocatedTotal.ToString();
                            });
                        }                            
                        else
                        {
                            RunOnUiThread(() =>
                            {
                                lblAllocatedTotal.SetTextColor(this.Resources.GetColor(Resource.Color.black, null));
                                lblAllocatedTotal.Text = NewAllocatedTotal.ToString();
                            });
                        }

                        ShowCharacterErrorMessage = true;
                    }
                    else
                    {
                        // Throwing here reuses the catch block's error dialog; clearing the flag
                        // first keeps further invalid keystrokes from raising another dialog until
                        // a valid number is entered.
                        if (ShowCharacterErrorMessage)
                        {
                            ShowCharacterErrorMessage = false;
                            throw new Exception(string.Format(GetString(Resource.String.nonNumericCharacters), GetString(Resource.String.Tray) + " " + txtPallets.Tag));
                        }                            
                    }
                }
            }
            catch (Exception ex)
            {
                Android.App.AlertDialog.Builder ab = new Android.App.AlertDialog.Builder(this);
                ab.SetTitle(Resource.String.Error);
                ab.SetMessage(ex.Message + Environment.NewLine + "(" + "TxtPallet_TextChanged" +")");
                ab.Show();
            }
        }

        /// <summary>
        /// Save the Consignment_Lot to the database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            // The labels are found here on the UI thread, and the worker thread below reads their
            // text.
            TextView lblAllocatedTotal = FindViewById<TextView>(Resource.Id.lblAllocatedTotal);
            TextView lblTrayTotal = FindViewById<TextView>(Resource.Id.lblTrayTotal);

            try
            {
                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.Loading), GetString(Resource.String.Loading1));

                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    try
                    {
                        // The check uses the two label texts, so it follows whatever running total
                        // the text handler last displayed.
                        decimal decAllocated = Convert.ToDecimal(lblAllocatedTotal.Text);
                        decimal decTotalTrays = Convert.ToDecimal(lblTrayTotal.Text);

                        if (decAllocated == decTotalTrays)
                        {
                            // The lot is saved before the pallets because each pallet is stamped
                            // with the lot's ID in the loop below.
                            Consignment_Lot.Save(User);

                            foreach (KeyValuePair<int, Pallet> kp in PalletsWithIDs)
                            {
                                kp.Value.Lot = Consignment_Lot.ID;

                                // The pallet returned by Save is the one sent to the printer.
                                Pallet newPallet = kp.Value.Save(User);

                                // A print failure is swallowed so the remaining pallets are still
                                // saved and printed.
                                try
                                {
                                    Classes.Printer.Print(newPallet);
                                }
                                catch { }                           
                            }

                            // The detail and consignment are saved with the user's ID, while the
                            // lot and pallets above take the whole User.
                            Consignment_Detail.Save(User.ID);
                            Consignment.Save(User.ID);

                            RunOnUiThread(() =>
                            {
                                // Returns Ok to the calling activity and closes this one once
                                // everything is saved.
                                SetResult(Result.Ok, new Intent());
                                Finish();
                            });
                        }
                        else
                        {
                            RunOnUiThread(() =>
                            {
                                Android.App.AlertDialog.Builder ab = new Android.App.AlertDialog.Builder(this);
                                ab.SetTitle(Resource.String.Error);
                                ab.SetMessage(Resource.String.AmountAllocated);
                                ab.Show();
                                // Nothing has been saved on this path; the progress screen is
                                // hidden so the user can correct the quantities.
                                Progress.Hide();
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        RunOnUiThread(() =>
                        {
                            Android.App.AlertDialog.Builder ab = new Android.App.AlertDialog.Builder(this);
                            ab.SetTitle(Resource.String.Error);
                            ab.SetMessage(ex.Message + Environment.NewLine + "(" + "BtnSave_Click" + ")");
                            ab.Show();
                            Progress.Hide();
                        });
                    }
                })).Start();
            }
            catch (Exception ex)
            {
                // This catch only covers setup before the worker thread starts; errors inside the
                // thread are reported by the inner catch.
                Android.App.AlertDialog.Builder ab = new Android.App.AlertDialog.Builder(this);
                ab.SetTitle(Resource.String.Error);
                ab.SetMessage(ex.Message + Environment.NewLine + "(" + "BtnSave_Click" + ")");
                ab.Show();
            }
        }


        protected override void OnDestroy()
        {
            Intent resultIntent = new Intent();

            // Sets an Ok result with an empty Intent whenever the activity is destroyed, including
            // when the user leaves without saving.
            SetResult(Result.Ok, resultIntent);
            base.OnDestroy();
        }
    }
}
