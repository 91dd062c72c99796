/*
 * Looks up a pallet by number, checks that it can be split, and shows its product, source and
 * location. It then splits a chosen quantity off into a new pallet, prints the new pallet and
 * reports its number and quantity. The search runs on a background thread that loads the records
 * and sends the display back through RunOnUiThread. The Pallet field is the state shared by the
 * search and btnSplitPallet_Click. ClearData resets the labels, hides the split controls and sets
 * Pallet to null, so a split always needs a successful search first.
 */
using System;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using PritaRia;
using Newtonsoft.Json;

namespace LorlaNex.Activities.PalletDetails
{
    [Activity(Label = "Split Pallet")]
    public class PalletSplitActivity : Activity
    {
        /// <summary>
        /// Deserialized from the "CurrentUser" extra and passed to Pallet.Split as the user doing
        /// the split.
        /// </summary>
        private User CurrentUser;

        /// <summary>
        /// Set by the search and set to null by ClearData; btnSplitPallet_Click won't split while
        /// it is null.
        /// </summary>
        private Pallet Pallet;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.layout_pallet_split);

            // JsonConvert throws on a null string, so the caller must always supply this extra as
            // JSON.
            CurrentUser = JsonConvert.DeserializeObject<User>(Intent.GetStringExtra("CurrentUser"));

            var btnSearch = FindViewById<Button>(Resource.Id.btnPalletSplit_Search);
            var btnSplitPallet = FindViewById<Button>(Resource.Id.btnPalletSplit_Split);

            btnSearch.Click += btnSearch_Click;
            btnSplitPallet.Click += btnSplitPallet_Click;

            // Starts cleared, so the split button and the quantity picker stay hidden until a
            // search succeeds.
            ClearData();

            // A passed-in number only fills the box; no search runs until the user taps Search.
            if (Intent.GetStringExtra("PalletNumber") != null)
            {
                EditText txtPalletNumber = (EditText)FindViewById(Resource.Id.txtPalletSplit_PalletNumber);
                txtPalletNumber.Text = Intent.GetStringExtra("PalletNumber");
            }
        }

        protected void ClearData()
        {
            try
            {
                var lblPalletNumber = FindViewById<TextView>(Resource.Id.lblPalletSplit_PalletNumber);
                var lblSupplier = FindViewById<TextView>(Resource.Id.lblPalletSplit_Supplier);
                var lblProductCode = FindViewById<TextView>(Resource.Id.lblPalletSplit_ProductCode);
                var lblProductName = FindViewById<TextView>(Resource.Id.lblPalletSplit_ProductName);
                var lblCurrentQuantity = FindViewById<TextView>(Resource.Id.lblPalletSplit_CurrentQuantity);
                var lblLocation = FindViewById<TextView>(Resource.Id.lblPalletSplit_Location);
                
                var btnSplitPallet = FindViewById<Button>(Resource.Id.btnPalletSplit_Split);

                var numQuantity = FindViewById<NumberPicker>(Resource.Id.numPalletSplit_Quantity);
                
                lblPalletNumber.Text = string.Empty;
                lblSupplier.Text = string.Empty;
                lblProductCode.Text = string.Empty;
                lblProductName.Text = string.Empty;
                lblCurrentQuantity.Text = string.Empty;
                lblLocation.Text = string.Empty;

                // Invisible rather than Gone, so the layout keeps their space.
                btnSplitPallet.Visibility = ViewStates.Invisible;
                numQuantity.Visibility = ViewStates.Invisible;

                Pallet = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Views are looked up on the UI thread here and captured by the worker's closures.
                var lblPalletNumber = FindViewById<TextView>(Resource.Id.lblPalletSplit_PalletNumber);
                var lblSupplier = FindViewById<TextView>(Resource.Id.lblPalletSplit_Supplier);
                var lblProductCode = FindViewById<TextView>(Resource.Id.lblPalletSplit_ProductCode);
                var lblProductName = FindViewById<TextView>(Resource.Id.lblPalletSplit_ProductName);
                var lblCurrentQuantity = FindViewById<TextView>(Resource.Id.lblPalletSplit_CurrentQuantity);
                var lblLocation = FindViewById<TextView>(Resource.Id.lblPalletSplit_Location);
                
                var btnSplitPallet = FindViewById<Button>(Resource.Id.btnPalletSplit_Split);

                var numQuantity = FindViewById<NumberPicker>(Resource.Id.numPalletSplit_Quantity);

                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(this.GetString(Resource.String.ProgressScreen_LoadingTitle), this.GetString(Resource.String.ProgressScreen_LoadingMessage));
                new Thread(new ThreadStart(delegate
                {
                    try
                    {
                        var PalletNumber = 0;
                        var txtPalletNumber = FindViewById<EditText>(Resource.Id.txtPalletSplit_PalletNumber);

                        // Text that isn't a valid Int32, such as "12a" or an empty box, takes the
                        // not-found branch at the end.
                        if (Int32.TryParse(txtPalletNumber.Text, out PalletNumber))
                        {
                            // Written to the shared field before any checks, so a rejected pallet
                            // stays held until ClearData runs on the UI thread.
                            Pallet = PritaRia.Pallet.Load(PalletNumber);

                            // An empty ID is how a pallet that doesn't exist is recognised.
                            if (Pallet.ID == Guid.Empty)
                            {
                                RunOnUiThread(() =>
                                {
                                    AlertDialog.Builder Alert1 = new AlertDialog.Builder(this);
                                    Alert1.SetTitle(Resource.String.alert_title_information);
                                    Alert1.SetMessage(Resource.String.alert_msg_palletsplit_palletnotfound);
                                    Alert1.Show();
                                    ClearData();
                                });
                                return;
                            }
                            else
                            {
                                // A split must move at least one unit and leave at least one, so a
                                // quantity of 1 or less is rejected, for example 1.
                                if (Pallet.CurrentQuantity <= 1)
                                {
                                    RunOnUiThread(() =>
                                    {
                                        AlertDialog.Builder Alert1 = new AlertDialog.Builder(this);
                                        Alert1.SetTitle(Resource.String.alert_title_information);
                                        Alert1.SetMessage(Resource.String.alert_msg_palletsplit_quantitytoosmall);
                                        Alert1.Show();
                                        ClearData();
                                    });
                                    return;
                                }

                                var Product = PritaRia.Product.Load(Pallet.Product);
                                PritaRia.Consignment Consignment = null;
                                Supplier Supplier = null;
                                Production_Order Order = null;
                                ColdStore ColdStore = null;
                                Production_Line Line = null;

                                // Key false means the pallet can't be used, and Value is the
                                // message shown for it.
                                var PalletUsable = Classes.Pallet.PalletUsable(this, Pallet);
                                if (!PalletUsable.Key)
                                {
                                    RunOnUiThread(() =>
                                    {
                                        AlertDialog.Builder Alert1 = new AlertDialog.Builder(this);
                                        Alert1.SetTitle(Resource.String.alert_title_information);
                                        Alert1.SetMessage(PalletUsable.Value);
                                        Alert1.Show();
                                        ClearData();
                                    });
                                    return;
                                }

                                // A consignment source wins over a production order, and the
                                // supplier is loaded from the consignment.
                                if (Pallet.ConsignmentHeader != Guid.Empty)
                                {
                                    Consignment = PritaRia.Consignment.Load(Pallet.ConsignmentHeader);
                                    Supplier = PritaRia.Supplier.Load(Consignment.Supplier);
                                }
                                else if (Pallet.Production != Guid.Empty)
                                {
                                    Order = Production_Order.Load(Pallet.Production);
                                }

                                // A cold store wins over a production line as the location shown.
                                if (Pallet.ColdStore != Guid.Empty)
                                {
                                    ColdStore = PritaRia.ColdStore.Load(Pallet.ColdStore);
                                }
                                else if (Pallet.ProductionLine != Guid.Empty)
                                {
                                    Line = Production_Line.Load(Pallet.ProductionLine);
                                }

                                // Each failed check above returns before this point, so the split
                                // button appears only for a pallet that passed all of them.
                                RunOnUiThread(() =>
                                {
                                    btnSplitPallet.Visibility = ViewStates.Visible;
                                    lblPalletNumber.Text = Pallet.Number.ToString();
                                    lblProductCode.Text = Product.ProductCode;
                                    lblProductName.Text = Product.Name;
                                    lblCurrentQuantity.Text = Pallet.CurrentQuantity.ToString();

                                    if (Consignment != null)
                                    {
                                        lblSupplier.Text = Supplier.Name;
                                    }
                                    else if (Pallet.Production != Guid.Empty)
                                    {
                                        lblSupplier.Text = $"{GetString(Resource.String.generic_orderno)}: {Order.Number}";
                                    }
                                    else
                                    {
                                        lblSupplier.Text = string.Empty;
                                    }

                                    if (ColdStore != null)
                                    {
                                        lblLocation.Text = ColdStore.Name;
                                    }
                                    else if (Line != null)
                                    {
                                        lblLocation.Text = Line.Name;
                                    }
                                    else
                                    {
                                        lblLocation.Text = string.Empty;
                                    }

                                    // The range is 1 to CurrentQuantity−1, so at least one unit
                                    // stays on the original; a quantity of 10 gives 1 to 9.
                                    numQuantity.MinValue = 1;
                                    numQuantity.MaxValue = Convert.ToInt32(Pallet.CurrentQuantity - 1);
                                    numQuantity.Value = 1;
                                    numQuantity.Visibility = ViewStates.Visible;
                                });
                            }
                        }
                        else
                        {
                            RunOnUiThread(() =>
                            {
                                AlertDialog.Builder Alert1 = new AlertDialog.Builder(this);
                                Alert1.SetTitle(Resource.String.alert_title_information);
                                Alert1.SetMessage(Resource.String.alert_msg_palletsplit_palletnotfound);
                                Alert1.Show();
                                ClearData();
                            });
                        }

                        // Reached only after a successful display or a non-numeric entry; the
                        // early returns above leave the typed number in place.
                        RunOnUiThread(() =>
                        {
                            txtPalletNumber.Text = string.Empty;
                        });
                    }
                    catch (Exception ex)
                    {
                        // Any exception, including a failed load of a related record, shows the
                        // error and clears the form.
                        RunOnUiThread(() =>
                        {
                            AlertDialog.Builder Alert1 = new AlertDialog.Builder(this);
                            Alert1.SetTitle(Resource.String.alert_title_error);
                            Alert1.SetMessage(ex.Message + Environment.NewLine + "(" + "btnSearch_Click" + ")");
                            Alert1.Show();
                            ClearData();
                        });
                    }
                    finally
                    {
                        // Runs on every path, including the early returns, so the progress screen
                        // is always hidden.
                        Progress.Hide();
                    }
                })).Start();
            }
            catch (Exception ex)
            {
                AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                Alert.SetTitle(Resource.String.alert_title_error);
                Alert.SetMessage(ex.Message + Environment.NewLine + "(" + "btnSearch_Click" + ")");
                Alert.Show();
                return;
            }
        }

        /// <summary>
        /// Runs on the UI thread, and the split and the print both run here without a worker
        /// thread.
        /// </summary>
        private void btnSplitPallet_Click(object sender, EventArgs e)
        {
            var numQuantity = FindViewById<NumberPicker>(Resource.Id.numPalletSplit_Quantity);
            
            try
            {
                if (Pallet == null)
                {
                    RunOnUiThread(() =>
                    {
                        AlertDialog.Builder Alert1 = new AlertDialog.Builder(this);
                        Alert1.SetTitle(Resource.String.alert_title_information);
                        Alert1.SetMessage(Resource.String.alert_msg_palletsplit_palletnotfound);
                        Alert1.Show();
                    });
                    return;
                }

                // Moves numQuantity.Value units into a new pallet, which the call returns.
                var NewPallet = Pallet.Split(CurrentUser, numQuantity.Value, false);
                
                // If printing throws, the split has already taken place; the catch shows the error
                // and the form is not cleared.
                Classes.Printer.Print(NewPallet);
                
                RunOnUiThread(() =>
                {
                    AlertDialog.Builder Alert2 = new AlertDialog.Builder(this);
                    Alert2.SetTitle(Resource.String.alert_title_action);
                    // The success text gets the new pallet's quantity as {0} and its number as
                    // {1}.
                    Alert2.SetMessage(string.Format(GetString(Resource.String.alert_msg_palletsplit_success), 
                        NewPallet.CurrentQuantity, NewPallet.Number));
                    Alert2.Show();
                });

                // Clears the form, so another split means searching for the original pallet again
                // to load its new quantity.
                ClearData();
            }
            catch (Exception ex)
            {
                AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                Alert.SetTitle(Resource.String.alert_title_error);
                Alert.SetMessage(ex.Message + Environment.NewLine + "(" + "btnSplitPallet_Click" + ")");
                Alert.Show();
                return;
            }
        }
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                // Only request code 1 with an Ok result is handled; it fills in the returned
                // "PalletNumber" and starts a search.
                if (requestCode == 1)
                {
                    if (resultCode == Result.Ok)
                    {
                        RunOnUiThread(() =>
                        {
                            EditText txtPalletNumber = (EditText)FindViewById(Resource.Id.txtPalletSplit_PalletNumber);
                            txtPalletNumber.Text = data.GetStringExtra("PalletNumber");
                        });

                        // OnActivityResult runs on the UI thread, so the text above is already set
                        // when the search reads the box.
                        btnSearch_Click(this, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                Alert.SetTitle(Resource.String.alert_title_error);
                Alert.SetMessage(ex.Message + Environment.NewLine + "(" + "OnActivityResult" + ")");
                Alert.Show();
            }
        }
    }
}
