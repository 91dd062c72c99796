/*
 * Books in one pallet in two steps. A search loads the pallet on a worker thread, checks it, loads
 * its product, status, source and location records, and then shows them with an editable actual
 * quantity and a second-class flag. Save writes the quantity, the flag, the booked-in date and the
 * on-stock status, logs the change, records a pallet source row, prints a label and closes the
 * screen. The Pallet field joins the two steps: the search sets it, ClearData nulls it and hides
 * the save controls, so Save can only be pressed after a search that passed every check. Worker
 * threads post their UI changes back through RunOnUiThread.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;

using Newtonsoft.Json;
using PritaRia;

namespace LorlaNex.Activities.PalletDetails
{
    /// <summary>
    /// NoHistory keeps this activity out of the back stack once the user leaves it, so pressing
    /// back from a later screen does not return here.
    /// </summary>
    [Activity(Label = "Book In Pallet", NoHistory = true)]
    public class PalletBookInActivity : Activity
    {
        /// <summary>
        /// Rebuilt from the "CurrentUser" extra in OnCreate and passed to Save and Log, so changes
        /// are recorded against that user.
        /// </summary>
        PritaRia.User CurrentUser;
        /// <summary>
        /// Holds the pallet from the last search that got past the empty-ID check; null before any
        /// search and after ClearData. The search worker thread writes it, and btnSave_Click and
        /// its worker read it.
        /// </summary>
        PritaRia.Pallet Pallet;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.layout_Pallet_BookIn);

            CurrentUser = JsonConvert.DeserializeObject<PritaRia.User>(this.Intent.GetStringExtra("CurrentUser"));

            Button btnSearch = FindViewById<Button>(Resource.Id.buttonSearch);
            btnSearch.Click += btnSearch_Click;

            Button btnSave = FindViewById<Button>(Resource.Id.buttonSave);
            btnSave.Click += btnSave_Click;

            // Starts in the empty state, which hides the quantity, second-class and save controls
            // until a search succeeds.
            ClearData();
        }

        /// <summary>
        /// Resets the screen to its state before any search: blanks the detail labels, hides and
        /// unchecks the edit controls, hides the save button and drops the loaded pallet. It
        /// touches views, so the worker threads reach it only through RunOnUiThread. The pallet
        /// number box is not cleared here.
        /// </summary>
        protected void ClearData()
        {
            try
            {
                TextView lblPalletNumber = FindViewById<TextView>(Resource.Id.textViewPalletNumber);
                TextView lblSupplier = FindViewById<TextView>(Resource.Id.textViewSupplier);
                TextView lblProductCode = FindViewById<TextView>(Resource.Id.textViewProductCode);
                TextView lblProductName = FindViewById<TextView>(Resource.Id.textViewProductName);
                TextView lblCurrentQuantity = FindViewById<TextView>(Resource.Id.textViewCurrentQuantity);
                TextView lblLocation = FindViewById<TextView>(Resource.Id.textViewLocation);
                TextView lblActualQuantity = FindViewById<TextView>(Resource.Id.textviewActualQuantity);
                EditText txtActaulQuantity = FindViewById<EditText>(Resource.Id.editTextActualQuantity);
                TextView lblSecondClass = FindViewById<TextView>(Resource.Id.textViewSecondClass);
                CheckBox chkSecondClass = FindViewById<CheckBox>(Resource.Id.checkBoxSecondClass);
                Button btnSave = FindViewById<Button>(Resource.Id.buttonSave);

                lblPalletNumber.Text = string.Empty;
                lblSupplier.Text = string.Empty;
                lblProductCode.Text = string.Empty;
                lblProductName.Text = string.Empty;
                lblCurrentQuantity.Text = string.Empty;
                lblLocation.Text = string.Empty;

                lblActualQuantity.Visibility = Android.Views.ViewStates.Gone;
                txtActaulQuantity.Visibility = Android.Views.ViewStates.Gone;
                lblSecondClass.Visibility = Android.Views.ViewStates.Gone;
                chkSecondClass.Visibility = Android.Views.ViewStates.Gone;
                chkSecondClass.Checked = false;
                btnSave.Visibility = Android.Views.ViewStates.Gone;

                // Nulling the pallet while the save button is hidden keeps btnSave_Click from
                // acting on a pallet left over from an earlier search.
                Pallet = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up the views on the UI thread and captures them for the worker delegate, which
        /// loads the data and posts the results back. Checks run in order, and the first one that
        /// fails shows a dialog, clears the screen and returns: a non-numeric number, an empty
        /// pallet ID, a zero current quantity, then a status code other than NEW.
        /// </summary>
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            try
            {
                TextView lblPalletNumber = FindViewById<TextView>(Resource.Id.textViewPalletNumber);
                TextView lblSupplier = FindViewById<TextView>(Resource.Id.textViewSupplier);
                TextView lblProductCode = FindViewById<TextView>(Resource.Id.textViewProductCode);
                TextView lblProductName = FindViewById<TextView>(Resource.Id.textViewProductName);
                TextView lblCurrentQuantity = FindViewById<TextView>(Resource.Id.textViewCurrentQuantity);
                TextView lblLocation = FindViewById<TextView>(Resource.Id.textViewLocation);
                TextView lblActualQuantity = FindViewById<TextView>(Resource.Id.textviewActualQuantity);
                EditText txtActaulQuantity = FindViewById<EditText>(Resource.Id.editTextActualQuantity);
                TextView lblSecondClass = FindViewById<TextView>(Resource.Id.textViewSecondClass);
                CheckBox chkSecondClass = FindViewById<CheckBox>(Resource.Id.checkBoxSecondClass);
                Button btnSave = FindViewById<Button>(Resource.Id.buttonSave);

                // The progress dialog is shown before the thread starts and hidden in the worker's
                // finally block, so it closes on every path, including the early returns and
                // exceptions.
                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.Message_SearchForPallet), GetString(Resource.String.StatusLoading));

                System.Threading.Thread thread = new System.Threading.Thread(delegate ()
                {
                    try
                    {
                        int PalletNumber = 0;
                        // The number box is found and read on the worker thread, after this click
                        // handler has already returned.
                        EditText txtPalletNumber = FindViewById<EditText>(Resource.Id.editText1);

                        // Text that is not a whole number, for example "12A" or an empty box,
                        // fails TryParse and goes to the else branch, which shows the failure
                        // dialog and clears the screen.
                        if (int.TryParse(txtPalletNumber.Text, out PalletNumber))
                        {
                            Pallet = PritaRia.Pallet.Load(PalletNumber);

                            // An empty ID stops the search here. Because Pallet was already
                            // assigned, the ClearData posted below is what nulls it again.
                            if (this.Pallet.ID == Guid.Empty)
                            {
                                this.RunOnUiThread(delegate ()
                                {
                                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                                    builder.SetTitle(Resource.String.Status_VerifyFail);
                                    builder.SetMessage(Resource.String.Message_PalletPrevioslyVerified);
                                    builder.Show();

                                    ClearData();
                                });
                                // Returning here skips the final step that clears the pallet
                                // number box, so the entered number stays on screen; the same is
                                // true of the two status checks below.
                                return;
                            }

                            // A zero current quantity is rejected before any related records are
                            // loaded.
                            if (Pallet.CurrentQuantity == 0)
                            {
                                this.RunOnUiThread(delegate ()
                                {
                                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                                    builder.SetTitle(Resource.String.Status_VerifyFail);
                                    builder.SetMessage(Resource.String.Message_QuantityCannotZero);
                                    builder.Show();

                                    ClearData();
                                });
                                return;
                            }

                            // The status must be loaded before the status check below can read its
                            // code.
                            PritaRia.Product Product = PritaRia.Product.Load(Pallet.Product);
                            PritaRia.Status Status = PritaRia.Status.Load(Pallet.Status);

                            PritaRia.Consignment Consignment = null;
                            PritaRia.Supplier Supplier = null;

                            PritaRia.Production_Order Order = null;

                            PritaRia.ColdStore ColdStore = null;
                            PritaRia.Production_Line Line = null;

                            // Only status code NEW passes; the code is upper-cased first, so "new"
                            // passes and "ONSTOCK" is rejected.
                            if (Status.Code.ToString().ToUpper() != "NEW")
                            {
                                this.RunOnUiThread(delegate ()
                                {
                                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                                    builder.SetTitle(Resource.String.Status_VerifyFail);
                                    builder.SetMessage(Resource.String.Message_ExceptionPalletStatus);
                                    builder.Show();

                                    ClearData();
                                });
                                return;
                            }

                            // The source is chosen by priority: a consignment header, with its
                            // supplier, is used before a production order, so at most one of the
                            // two sources is loaded.
                            if (Pallet.ConsignmentHeader != Guid.Empty)
                            {
                                Consignment = PritaRia.Consignment.Load(Pallet.ConsignmentHeader);
                                Supplier = PritaRia.Supplier.Load(Consignment.Supplier);
                            }
                            else if (Pallet.Production != Guid.Empty)
                            {
                                Order = PritaRia.Production_Order.Load(Pallet.Production);
                            }

                            // Location follows the same rule: the cold store is used before the
                            // production line. With neither set, both stay null and the location
                            // label is blanked.
                            if (Pallet.ColdStore != Guid.Empty)
                            {
                                ColdStore = PritaRia.ColdStore.Load(Pallet.ColdStore);
                            }
                            else if (Pallet.ProductionLine != Guid.Empty)
                            {
                                Line = PritaRia.Production_Line.Load(Pallet.ProductionLine);
                            }

                            // Labels and control visibility change on the UI thread, using the
                            // views captured before the thread started.
                            this.RunOnUiThread(delegate ()
                            {
                                lblPalletNumber.Text = Pallet.Number.ToString();
                                lblProductCode.Text = Product.ProductCode;
                                lblProductName.Text = Product.Name;
                                lblCurrentQuantity.Text = Pallet.CurrentQuantity.ToString();
                                chkSecondClass.Checked = Pallet.SecondClass;
                                // The actual-quantity box starts at the original quantity, not the
                                // current one, so saving without editing books in the original
                                // amount.
                                txtActaulQuantity.Text = Pallet.OriginalQuanity.ToString();

                                if (Consignment != null)
                                {
                                    lblSupplier.Text = Supplier.Name;
                                }
                                else if (Pallet.Production != Guid.Empty)
                                {
                                    // Order was loaded above under the same condition (a
                                    // production ID and no consignment), giving for example
                                    // "<batch caption>: 1234".
                                    lblSupplier.Text = string.Format("{0}: {1}", GetString(Resource.String.BatchNumber), Order.Number);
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

                                // This is the only place that makes the save controls visible;
                                // ClearData hides them again.
                                lblActualQuantity.Visibility = Android.Views.ViewStates.Visible;
                                txtActaulQuantity.Visibility = Android.Views.ViewStates.Visible;
                                lblSecondClass.Visibility = Android.Views.ViewStates.Visible;
                                chkSecondClass.Visibility = Android.Views.ViewStates.Visible;
                                btnSave.Visibility = Android.Views.ViewStates.Visible;
                            });
                        }
                        else
                        {
                            this.RunOnUiThread(delegate ()
                            {
                                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                                builder.SetTitle(Resource.String.Status_VerifyFail);
                                builder.SetMessage(Resource.String.Message_PalletPrevioslyVerified);
                                builder.Show();

                                ClearData();
                            });
                        }


                        // Reached after a successful display or after the non-numeric branch,
                        // emptying the number box for the next entry; the early returns above skip
                        // it.
                        this.RunOnUiThread(delegate ()
                        {
                            txtPalletNumber.Text = string.Empty;
                        });
                    }
                    catch (Exception ex)
                    {
                        // Any exception while loading, including those from the related-record
                        // loads, shows the error with the btnSearch_Click tag and resets the
                        // screen.
                        this.RunOnUiThread(delegate ()
                        {
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            builder.SetTitle(Resource.String.Error);
                            builder.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "btnSearch_Click"));
                            builder.Show();

                            ClearData();
                        });
                    }
                    finally
                    {
                        Progress.Hide();
                    }
                });

                // The handler returns at once and the loading continues on the worker, so the
                // catch below covers only the view lookups, the progress dialog and starting the
                // thread.
                thread.Start();
            }
            catch (Exception ex)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.Error);
                builder.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "btnSearch_Click"));
                builder.Show();
            }
        }

        /// <summary>
        /// Checks the entered actual quantity on the UI thread, then saves on a worker thread.
        /// Pallet is set here because the Save button is visible only after a search passed all
        /// checks. A quantity that does not parse, or one over the limit, is thrown as an exception
        /// and caught by this method's own catch, which shows it with the btnSave_Click tag.
        /// </summary>
        protected void btnSave_Click(object Sender, System.EventArgs E)
        {
            try
            {
                EditText txtActaulQuantity = FindViewById<EditText>(Resource.Id.editTextActualQuantity);
                CheckBox chkSecondClass = FindViewById<CheckBox>(Resource.Id.checkBoxSecondClass);

                decimal ActulQuantity = 0;

                Console.WriteLine("SAVE POS 1");

                // decimal.TryParse uses the current culture, so the accepted decimal separator
                // depends on the device settings.
                if (decimal.TryParse(txtActaulQuantity.Text, out ActulQuantity))
                {
                    // The actual quantity must be strictly below twice the original quantity; with
                    // an original of 40, 79.99 is accepted and 80 is rejected with the
                    // ActualMoreMax message.
                    if ((Pallet.OriginalQuanity * 2) > ActulQuantity)
                    {
                        ProgressScreen Progress = new ProgressScreen(this);
                        Progress.Show(GetString(Resource.String.Message_SearchForPallet), GetString(Resource.String.StatusLoading));

                        System.Threading.Thread thread = new System.Threading.Thread(delegate ()
                        {
                            try
                            {
                                Console.WriteLine("SAVE POS 2");

                                //Update Pallet...

                                Pallet.CurrentQuantity = ActulQuantity;

                                // Together with the quantity set just above, these fields change
                                // only the in-memory pallet until Save stores them below.
                                Pallet.SecondClass = chkSecondClass.Checked;
                                Pallet.BookedInDate = PritaRia.WELTERA_Functions.CurrentDateTime();

                                // The status ID is looked up by the code "ONSTOCK" and the
                                // "Pallet" argument. It moves the pallet off NEW, so a second
                                // search for the same pallet fails the status check.
                                Pallet.Status = PritaRia.Status.Load("ONSTOCK", "Pallet").ID;

                                // Save runs before the log, the source row and the label print, so
                                // if any later step throws, the pallet stays saved as on stock and
                                // the error shows the btnSave_Click(Inner) tag.
                                Pallet.Save(CurrentUser);
                                // The log text puts the new current quantity and then the original
                                // quantity into the Message_BookInActual format string.
                                Pallet.Log(CurrentUser, string.Format(GetString(Resource.String.Message_BookInActual), Pallet.CurrentQuantity, Pallet.OriginalQuanity), GetString(Resource.String.BookedInOnStock));

                                Console.WriteLine("SAVE POS 3");

                                // Records the pallet as its own raw source at 100 percent, with
                                // the supplier taken from the consignment loaded by the pallet's
                                // ConsignmentHeader.
                                PritaRia.Pallet_Source Source = new PritaRia.Pallet_Source();
                                PritaRia.Consignment Consignment = PritaRia.Consignment.Load(Pallet.ConsignmentHeader);

                                Console.WriteLine("SAVE POS 4");

                                Source.Pallet = Pallet.ID;
                                Source.RawPallet = Pallet.ID;
                                Source.Percentage = 100;
                                Source.Supplier = Consignment.Supplier;

                                Source.Save(CurrentUser);

                                Console.WriteLine("SAVE POS 5");

                                //Print Label

                                Classes.Printer.Print(Pallet);

                                Console.WriteLine("SAVE POS 6");

                                // After a successful save a toast shows the pallet number and the
                                // screen closes, so the next pallet needs this screen opened
                                // again.
                                RunOnUiThread(delegate ()
                                {
                                    Toast toast = Toast.MakeText(this, string.Format(GetString(Resource.String.Message_BookInSuccess), Pallet.Number.ToString()), ToastLength.Long);
                                    toast.Show();

                                    Finish();
                                });
                            }
                            catch (Exception ex)
                            {
                                RunOnUiThread(delegate ()
                                {
                                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                                    builder.SetTitle(Resource.String.Error);
                                    builder.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "btnSave_Click(Inner)"));
                                    builder.Show();
                                });
                            }
                            finally
                            {
                                // ProgressScreen.Hide posts to the UI thread itself, so it can be
                                // called from this worker.
                                Progress.Hide();
                            }
                        });

                        thread.Start();
                    }
                    else
                    {
                        // Thrown before any thread or progress dialog starts, so the outer catch
                        // only has to show the message.
                        throw new Exception(GetString(Resource.String.ActualMoreMax));
                    }
                }
                else
                {
                    throw new Exception(GetString(Resource.String.ActualCantConvert));
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.Error);
                builder.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "btnSave_Click"));
                builder.Show();
            }
        }

        /// <summary>
        /// Handles request code 1 only: on an OK result it puts the returned "PalletNumber" extra
        /// into the number box and runs a search as if Search had been clicked. Other request codes
        /// and non-OK results are ignored.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                switch (requestCode)
                {
                    case 1:
                        if (resultCode == Result.Ok)
                        {
                            // This callback already runs on the UI thread, so RunOnUiThread sets
                            // the text at once, before btnSearch_Click starts the worker that
                            // reads it.
                            this.RunOnUiThread(delegate ()
                            {
                                EditText txtPalletNumber = (EditText)this.FindViewById(Resource.Id.editText1);
                                txtPalletNumber.Text = data.GetStringExtra("PalletNumber");
                            });

                            btnSearch_Click(this, new System.EventArgs());
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.Error);
                builder.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "OnActivityResult"));
                builder.Show();
            }
        }

    }
}
