/*
 * Lets a user look up a pallet by number and move it to a cold store, to a production line, or to
 * no location. OnCreate wires the buttons and spinners and calls ClearData, which hides the move
 * controls until a search succeeds. The search handler loads the pallet and its related records on
 * a background thread, then fills the labels and the two location spinners on the UI thread. It
 * keeps the loaded pallet and the cold store and line lists in fields, which the move handler
 * reads to map spinner positions back to IDs before saving. A barcode result arriving through
 * OnActivityResult fills the search box and starts the same search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Newtonsoft.Json;

using PritaRia;

using LorlaNex.Classes;

namespace LorlaNex.Activities.PalletDetails
{
    /// <summary>
    /// Screen state lives in the fields below: a search fills them and a move or ClearData resets
    /// the pallet, so move only works between a successful search and the next clear.
    /// </summary>
    [Activity(Label="Pallet Move")]
    public class PalletMoveActivity : Activity
    {
        /// <summary>
        /// Deserialized from the launching Intent in OnCreate; passed to every pallet Log call and
        /// to Save, so an Intent without a valid "CurrentUser" JSON extra leaves moves without a
        /// user.
        /// </summary>
        private User CurrentUser;

        /// <summary>
        /// Null until a search finds a pallet; ClearData sets it back to null, and
        /// btnMovePallet_Click does nothing when it is null.
        /// </summary>
        private PritaRia.Pallet Pallet = null;

        /// <summary>
        /// Filled by the search and read by the move handler; its order must match the store
        /// spinner after the placeholder row, so spinner position n is list index n-1.
        /// </summary>
        private List<ColdStore.ListItem> lstColdStores;

        /// <summary>
        /// Same pairing as lstColdStores but for the line spinner: position 0 is the "select
        /// production line" prompt and position n maps to index n-1.
        /// </summary>
        private List<Production_Line.ListItem> lstProductionLines;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.pallet_move);

            // Must run before any move, because the move path logs and saves with this user.
            this.CurrentUser = JsonConvert.DeserializeObject<User>(this.Intent.GetStringExtra("CurrentUser"));

            // events
            Button btnSearch = this.FindViewById<Button>(Resource.Id.search);
            // The search reads the number from the edit box itself, so the button and the barcode
            // path in OnActivityResult share this one handler.
            btnSearch.Click += new EventHandler(btnSearch_Click);
            Button btnMovePallet = this.FindViewById<Button>(Resource.Id.palletedit_movepallet_button);
            btnMovePallet.Click += new EventHandler(btnMovePallet_Click);
            Spinner spnLocationStores = this.FindViewById<Spinner>(Resource.Id.spnLocationStores);
            // The two selection handlers keep the store and line spinners mutually exclusive, so
            // at most one of them holds a real choice when Move is pressed.
            spnLocationStores.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spnLocationStores_SelectionChanged);
            Spinner spnLocationLines = this.FindViewById<Spinner>(Resource.Id.spnLocationLines);
            spnLocationLines.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spnLocationLines_SelectionChanged);

            // Starts the screen with empty labels and the spinners and move button hidden, so Move
            // cannot be pressed before a pallet is loaded.
            this.ClearData();
        }

        /// <summary>
        /// Resets every label, hides the location controls and drops the current pallet; it runs
        /// after each finished move, each failed lookup and each error during search.
        /// </summary>
        protected void ClearData()
        {
            try
            {
                TextView lblPalletNumber = this.FindViewById<TextView>(Resource.Id.palletedit_pallet_number);
                TextView lblSupplier = this.FindViewById<TextView>(Resource.Id.palletedit_supplier);
                TextView lblProductCode = this.FindViewById<TextView>(Resource.Id.palletedit_product_code);
                TextView lblProductName = this.FindViewById<TextView>(Resource.Id.palletedit_product_name);
                TextView lblCurrentQuantity = this.FindViewById<TextView>(Resource.Id.palletedit_current_quantity);
                TextView lblLocation = this.FindViewById<TextView>(Resource.Id.palletedit_location);
                Spinner spnLocationStores = this.FindViewById<Spinner>(Resource.Id.spnLocationStores);
                Spinner spnLocationLines = this.FindViewById<Spinner>(Resource.Id.spnLocationLines);
                Button btnMovePallet = this.FindViewById<Button>(Resource.Id.palletedit_movepallet_button);

                lblPalletNumber.Text = string.Empty;
                lblSupplier.Text = string.Empty;
                lblProductCode.Text = string.Empty;
                lblProductName.Text = string.Empty;
                lblCurrentQuantity.Text = string.Empty;
                lblLocation.Text = string.Empty;
                // Spinners
                spnLocationStores.Visibility = ViewStates.Invisible;
                // Only visibility changes here; the spinner adapters stay in place and are
                // replaced on the next successful search.
                spnLocationLines.Visibility = ViewStates.Invisible;
                // Buttons
                btnMovePallet.Visibility = ViewStates.Invisible;
                // Set up the "current" pallet
                this.Pallet = null;
            }
            catch (Exception exT)
            {
                throw exT;
            }
        }
        /// <summary>
        /// Shows a progress screen and does the database lookups on a new thread, and posts every
        /// view change back through RunOnUiThread; this outer catch only sees errors raised while
        /// setting up and starting that thread.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                TextView lblPalletNumber = this.FindViewById<TextView>(Resource.Id.palletedit_pallet_number);
                TextView lblProductName = this.FindViewById<TextView>(Resource.Id.palletedit_product_name);
                TextView lblProductCode = this.FindViewById<TextView>(Resource.Id.palletedit_product_code);
                TextView lblCurrentQuantity = this.FindViewById<TextView>(Resource.Id.palletedit_current_quantity);
                TextView lblSupplier = this.FindViewById<TextView>(Resource.Id.palletedit_supplier);
                TextView lblLocation = this.FindViewById<TextView>(Resource.Id.palletedit_location);
                Spinner spnLocationStores = this.FindViewById<Spinner>(Resource.Id.spnLocationStores);
                Spinner spnLocationLines = this.FindViewById<Spinner>(Resource.Id.spnLocationLines);
                Button btnMovePallet = this.FindViewById<Button>(Resource.Id.palletedit_movepallet_button);

                // Hidden in the worker's finally block, so it goes away on success, on each early
                // return and on error.
                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.loading), GetString(Resource.String.finding_pallet_check_colour_with_invoice));
                new System.Threading.Thread(new System.Threading.ThreadStart(() => {
                    try
                    {
                        int intPalletNumber = 0;
                        EditText txtPalletNumber = this.FindViewById<EditText>(Resource.Id.palletedit_search_edittext);
                        // Input that is not an integer, such as an empty box, falls to the else
                        // branch and shows the same "not found" message as an unknown number.
                        if (int.TryParse(txtPalletNumber.Text, out intPalletNumber))
                        {
                            // try and find the record
                            this.Pallet = PritaRia.Pallet.Load(intPalletNumber);
                            // Load returns an object with an empty ID rather than null when no
                            // pallet has that number, so the empty Guid is the not-found test.
                            if (this.Pallet.ID == Guid.Empty)
                            {
                                this.RunOnUiThread(delegate() {
                                    // Show a message
                                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                                    builder.SetTitle(Resource.String.invalid_operation_title);
                                    builder.SetMessage(Resource.String.pallet_edit_notfound_message);
                                    builder.Show();
                                    this.ClearData();
                                }   );
                                // Returning here skips the step that clears the search box, so the
                                // typed number stays visible after a not-found message; the
                                // finally block still hides the progress screen.
                                return;
                            }
                            else
                            {
                                Product Product = Product.Load(this.Pallet.Product);
                                Status status = Status.Load(this.Pallet.Status);
                                PritaRia.Consignment Consignment = null;
                                Supplier Supplier = null;
                                Production_Order Order = null;
                                ColdStore ColdStore = null;
                                Production_Line Line = null;
                                Despatch_Pallet DPL = Despatch_Pallet.Load(this.Pallet);
                                // Pallet can't be moved if it has been removed, or is in loading bay
                                var PalletUsable = LorlaNex.Classes.Pallet.PalletUsable(this, this.Pallet);
                                if (PalletUsable.Key == false)
                                {
                                    RunOnUiThread(delegate () {
                                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                                        builder.SetTitle(Resource.String.invalid_operation_title);
                                        builder.SetMessage(PalletUsable.Value);
                                        builder.Show();
                                        ClearData();
                                    });
                                    // As with not-found, this return leaves the search text in
                                    // place and leaves Pallet cleared by ClearData on the UI
                                    // thread.
                                    return;
                                }
                                // A pallet is treated as either received on a consignment, which
                                // gives a supplier, or made on a production order; if both IDs are
                                // set, the consignment wins and the order is not loaded.
                                if (this.Pallet.ConsignmentHeader != Guid.Empty)
                                {
                                    Consignment = PritaRia.Consignment.Load(this.Pallet.ConsignmentHeader);
                                    Supplier = Supplier.Load(Consignment.Supplier);
                                }
                                else if (this.Pallet.Production != Guid.Empty)
                                {
                                    Order = Production_Order.Load(this.Pallet.Production);
                                }
                                // Location is likewise one of two: a cold store takes precedence
                                // over a production line, and with neither set both stay null and
                                // the location label is cleared.
                                if (this.Pallet.ColdStore != Guid.Empty)
                                {
                                    ColdStore = ColdStore.Load(this.Pallet.ColdStore);
                                }
                                else if (this.Pallet.ProductionLine != Guid.Empty)
                                {
                                    Line = Production_Line.Load(this.Pallet.ProductionLine);
                                }
                                // Loaded on the worker thread and stored in fields so the move
                                // handler can turn spinner positions back into IDs without another
                                // query.
                                this.lstColdStores = ColdStore.List(true);
                                this.lstProductionLines = Production_Line.List(true);
                                // All view updates happen in this delegate because Android views
                                // may only be touched from the UI thread.
                                RunOnUiThread(delegate() 
                                {
                                    btnMovePallet.Visibility = ViewStates.Visible;
                                    spnLocationLines.Visibility = ViewStates.Visible;
                                    spnLocationStores.Visibility = ViewStates.Visible;
                                    // cold stores...
                                    List<string> lstColdStoresItems = new List<string>();
                                    // The prompt row takes position 0, which the move handler and
                                    // the selection handlers read as "nothing chosen".
                                    lstColdStoresItems.Add(GetString(Resource.String.select_cold_store));
                                    foreach (ColdStore.ListItem itm in this.lstColdStores)
                                    {
                                        lstColdStoresItems.Add(itm.Name);
                                    }

                                    ArrayAdapter<string> adpColdSores = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, lstColdStoresItems);
                                    adpColdSores.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                                    spnLocationStores.Adapter = adpColdSores;
                                    if (this.Pallet.ColdStore != Guid.Empty)
                                    {
                                        int intIdx = this.lstColdStores.FindIndex(x => x.ID == this.Pallet.ColdStore);
                                        // The +1 skips the prompt row; for example, a pallet in
                                        // the third listed store has index 2 and selection 3, and
                                        // a store missing from the list gives FindIndex -1, so the
                                        // spinner shows the prompt.
                                        spnLocationStores.SetSelection(intIdx + 1);
                                    }
                                    // production lines...
                                    List<string> lstProductionLinesItems = new List<string>();
                                    // Same layout as the cold store spinner: prompt first, then
                                    // lines in list order.
                                    lstProductionLinesItems.Add(GetString(Resource.String.select_production_line));
                                    foreach (Production_Line.ListItem itm in this.lstProductionLines)
                                    {
                                        lstProductionLinesItems.Add(itm.Name);
                                    }

                                    ArrayAdapter<string> adpProductionLines = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, lstProductionLinesItems);
                                    adpProductionLines.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                                    spnLocationLines.Adapter = adpProductionLines;
                                    if (this.Pallet.ProductionLine != Guid.Empty)
                                    {
                                        int intIdx = this.lstProductionLines.FindIndex(x => x.ID == this.Pallet.ProductionLine);
                                        // Preselects the pallet's current line the same way;
                                        // setting both spinners here fires the selection handlers,
                                        // which keep only one of them off the prompt.
                                        spnLocationLines.SetSelection(intIdx + 1);
                                    }
                                    // set display items
                                    lblPalletNumber.Text = this.Pallet.Number.ToString();
                                    lblProductCode.Text = Product.ProductCode;
                                    lblProductName.Text = Product.Name;
                                    lblCurrentQuantity.Text = this.Pallet.CurrentQuantity.ToString();
                                    // Tests Consignment because Supplier is only loaded alongside
                                    // it; an order pallet instead shows the localized "order"
                                    // label and the order number.
                                    if (Consignment != null)
                                    {
                                        lblSupplier.Text = Supplier.Name;
                                    }
                                    else if (Order != null)
                                    {
                                        lblSupplier.Text = string.Format("{0}: {1}", this.Resources.GetString(Resource.String.palletedit_order), Order.Number);
                                    }
                                    else
                                    {
                                        lblSupplier.Text = string.Empty;
                                    }
                                    // Mirrors the cold store before line precedence used when the
                                    // records were loaded.
                                    if (ColdStore != null)
                                    {
                                        lblLocation.Text = ColdStore.Name;
                                    } else if (Line != null)
                                    {
                                        lblLocation.Text = Line.Name;
                                    }
                                    else
                                    {
                                        lblLocation.Text = string.Empty;
                                    }
                                });
                            }
                        }
                        else
                        {
                            // Any text that does not parse as an integer ends here with the
                            // not-found message and a cleared form.
                            this.RunOnUiThread(delegate () {
                                // show a message and clear the form
                                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                                builder.SetTitle(Resource.String.invalid_operation_title);
                                builder.SetMessage(Resource.String.pallet_edit_notfound_message);
                                builder.Show();
                                this.ClearData();
                            });
                        }

                        // Clear the scanned pallet code, as we're done with it
                        this.RunOnUiThread(delegate () 
                        {
                            // Runs after a parse failure or a successful lookup, so the box is
                            // empty for the next scan; the not-found and unusable returns above
                            // skip it.
                            txtPalletNumber.Text = string.Empty;
                        });
                    }
                    catch (Exception exT)
                    {
                        this.RunOnUiThread(delegate () {
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            builder.SetTitle(Resource.String.error);
                            // The handler name is appended after a line break so the message shows
                            // where the error came from.
                            builder.SetMessage(string.Format("{0}{1}({2})", exT.Message, Environment.NewLine, "btnSearch_Click"));
                            builder.Show();
                            this.ClearData();
                        }   );
                    }
                    finally
                    {
                        // Hidden from the worker thread in every outcome, including the early
                        // returns inside the try.
                        Progress.Hide();
                    }
                }       )).Start();
            }
            catch (Exception exT)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.error);
                builder.SetMessage(string.Format("{0}{1}({2})", exT.Message, Environment.NewLine, "btnSearch_Click"));
                builder.Show();
            }
        }
        /// <summary>
        /// Applies the chosen location to the pallet loaded by the last search, on a background
        /// thread, then saves it and clears the form; if no pallet is loaded the thread ends
        /// quietly with only the progress screen shown and hidden.
        /// </summary>
        protected void btnMovePallet_Click(object sender, EventArgs e)
        {
            try
            {
                Spinner spnLocationStores = this.FindViewById<Spinner>(Resource.Id.spnLocationStores);
                Spinner spnLocationLines = this.FindViewById<Spinner>(Resource.Id.spnLocationLines);

                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.loading), GetString(Resource.String.finding_pallet_check_colour_with_invoice));
                new System.Threading.Thread(new System.Threading.ThreadStart(() => {
                    try
                    {
                        // Guards the case where ClearData has already dropped the pallet, such as
                        // after a failed search.
                        if (this.Pallet != null)
                        {
                            // remove from the despatch pallet, if present
                            Despatch_Pallet DP = Despatch_Pallet.Load(this.Pallet);
                            // A despatch pallet record whose ID is empty means the pallet is not
                            // on a despatch; otherwise the link is deleted and the pallet is put
                            // back to the ONSTOCK status of type PALLET before the move.
                            if (DP.ID != Guid.Empty)
                            {
                                DP.Delete();
                                // set pallet status
                                this.Pallet.Status = PritaRia.Status.Load("ONSTOCK", "PALLET").ID;
                                // log
                                this.Pallet.Log(this.CurrentUser, this.GetString(Resource.String.despatching), this.GetString(Resource.String.removed_from_despatch));
                            }
                            // Update the location based on the action selected
                            string strMovedLocationType;
                            string strMovedLocationName;
                            // Cold store is checked first; the selection handlers keep at most one
                            // spinner off position 0, so the order only matters if both were
                            // somehow set.
                            if (spnLocationStores.SelectedItemPosition != 0)
                            {
                                // Position minus one gives the list index; for example, spinner
                                // position 1 is lstColdStores[0], the first real store after the
                                // prompt.
                                this.Pallet.ColdStore = lstColdStores[spnLocationStores.SelectedItemPosition - 1].ID;
                                // Clearing the other location keeps the pallet in exactly one
                                // place, matching how the search reads cold store before line.
                                this.Pallet.ProductionLine = Guid.Empty;
                                strMovedLocationType = this.GetString(Resource.String.cold_store);
                                strMovedLocationName = lstColdStores[spnLocationStores.SelectedItemPosition - 1].Name;
                                this.Pallet.Log(this.CurrentUser, String.Format(this.GetString(Resource.String.pallet_edit_pallet_moved_to), strMovedLocationName), this.GetString(Resource.String.pallet_edit_pallet_moved_log));
                            }
                            else if (spnLocationLines.SelectedItemPosition != 0)
                            {
                                // Same position-to-index mapping as for cold stores, using the
                                // line list filled by the last search.
                                this.Pallet.ProductionLine = lstProductionLines[spnLocationLines.SelectedItemPosition - 1].ID;
                                this.Pallet.ColdStore = Guid.Empty;
                                strMovedLocationType = this.GetString(Resource.String.production_line);
                                strMovedLocationName = lstProductionLines[spnLocationLines.SelectedItemPosition - 1].Name;
                                this.Pallet.Log(this.CurrentUser, String.Format(this.GetString(Resource.String.pallet_edit_reallocated_to_line), strMovedLocationName), this.GetString(Resource.String.pallet_edit_pallet_moved_log));
                            }
                            else
                            {
                                // no stock
                                this.Pallet.ProductionLine = Guid.Empty;
                                // With both spinners on their prompt the pallet ends up with no
                                // location and is logged as moved to no stock.
                                this.Pallet.ColdStore = Guid.Empty;
                                strMovedLocationType = this.GetString(Resource.String.pallet_edit_nostock);
                                strMovedLocationName = string.Empty;
                                this.Pallet.Log(this.CurrentUser, this.GetString(Resource.String.reallocated_to_no_stock), this.GetString(Resource.String.pallet_edit_pallet_moved_log));
                            }
                            // Saves the status change, the location and any despatch removal in
                            // one call; the log entries above are written before this save.
                            this.Pallet.Save(this.CurrentUser);
                            // Confirm
                            this.RunOnUiThread(delegate () 
                            {
                                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                                builder.SetTitle(Resource.String.pallet_edit_pallet_moved_title);
                                // Formats the confirmation with the pallet number, the localized
                                // location type and the location name, which is empty for no
                                // stock.
                                builder.SetMessage(String.Format(this.GetString(Resource.String.pallet_edit_pallet_moved_log), this.Pallet.Number, strMovedLocationType, strMovedLocationName));
                                builder.Show();
                                // Clearing here drops the pallet, so another move needs a fresh
                                // search.
                                this.ClearData();
                            }   );
                        }
                    }
                    catch (Exception exT)
                    {
                        this.RunOnUiThread(delegate() {
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            builder.SetTitle(Resource.String.error);
                            builder.SetMessage(string.Format("{0}{1}({2})", exT.Message, Environment.NewLine, "btnSearch_Click"));
                            builder.Show();
                        }   );
                    }
                    finally
                    {
                        // Runs whatever happens in the try, so the progress screen never outlives
                        // the worker.
                        Progress.Hide();
                    }
                }   )).Start();
            }
            catch (Exception exT)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.error);
                builder.SetMessage(string.Format("{0}{1}({2})", exT.Message, Environment.NewLine, "btnMovePallet_Click"));
                builder.Show();
            }
        }

        /// <summary>
        /// Picking a real store resets the line spinner to its prompt; that reset fires the line
        /// handler, which sees position 0 and does nothing, so the two handlers do not loop.
        /// </summary>
        private void spnLocationStores_SelectionChanged(Object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spnLocationStores = this.FindViewById<Spinner>(Resource.Id.spnLocationStores);
            Spinner spnLocationLines = this.FindViewById<Spinner>(Resource.Id.spnLocationLines);

            // If either is selected, the other should be deselected
            if ((spnLocationLines.Count > 0) && ((spnLocationStores.SelectedItemPosition > 0)))
            {
                // The Count check above keeps this from running before the line spinner has an
                // adapter.
                spnLocationLines.SetSelection(0);
            }
        }
        /// <summary>
        /// Mirror of the store handler: a real line choice sends the store spinner back to its
        /// prompt.
        /// </summary>
        private void spnLocationLines_SelectionChanged(Object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spnLocationStores = this.FindViewById<Spinner>(Resource.Id.spnLocationStores);
            Spinner spnLocationLines = this.FindViewById<Spinner>(Resource.Id.spnLocationLines);

            // If either is selected, the other should be deselected
            if ((spnLocationStores.Count > 0) && ((spnLocationLines.SelectedItemPosition > 0)))
            {
                // The Count test skips this while the store spinner is still empty before the
                // first search.
                spnLocationStores.SetSelection(0);
            }
        }

        /// <summary>
        /// Handles the result of a scan started with request code 1: a successful result puts the
        /// scanned pallet number into the search box and runs the normal search.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                
                // Other request codes and cancelled results are ignored, leaving the form as it
                // was.
                if (requestCode == 1)
                {
                    if (resultCode == Result.Ok)
                    {
                        // This callback already runs on the UI thread, so Android runs the
                        // delegate at once and the text is set before the search below reads it.
                        this.RunOnUiThread(delegate() { 
                            var txtBarcode = (EditText)FindViewById(Resource.Id.palletedit_search_edittext);
                            txtBarcode.Text = data.GetStringExtra("PalletNumber");
                        }   );
                        // Calls the button handler directly with this activity as sender; it needs
                        // neither argument and starts its own worker thread.
                        this.btnSearch_Click(this, new EventArgs());
                    }
                }
            }
            catch (Exception exT)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.error);
                // Errors are reported with the method name, like the other handlers, and the form
                // is left as it was.
                builder.SetMessage(string.Format("{0}{1}({2})", exT.Message, Environment.NewLine, "OnActivityResult"));
                builder.Show();
            }
        }
    }
}
