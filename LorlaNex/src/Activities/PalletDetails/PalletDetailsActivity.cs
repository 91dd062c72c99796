/*
 * Shows the details of one pallet after the user types or is sent a pallet number. A search runs
 * on a background thread, loads the pallet and hands it to LoadDetails. LoadDetails loads the
 * related product, statuses, parent pallet, source and location, then fills the labels in one
 * UI-thread callback. The Pallet field is shared by the search, the detail loader and the
 * parent-pallet button, so each screen fill reflects whichever pallet was loaded last. ClearData
 * blanks every label first, because LoadDetails leaves a label untouched when its value is absent.
 */
using System;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using PritaRia;
using Newtonsoft.Json;
using System.Threading;

namespace LorlaNex.Activities.PalletDetails
{
    /// <summary>
    /// Screen activity registered with Android under the title "Pallet Details"; it expects a
    /// JSON-serialised user in the "CurrentUser" intent extra.
    /// </summary>
    [Activity(Label="Pallet Details")]
    public class PalletDetailsActivity : Activity
    {
        #region Class Variable Declarations

        /// <summary>
        /// Deserialised from the launching intent's "CurrentUser" string extra in OnCreate.
        /// </summary>
        User CurrentUser;
        /// <summary>
        /// Pallet currently shown; replaced by each successful search and by each tap on the
        /// parent-pallet button, and read by LoadDetails.
        /// </summary>
        Pallet Pallet;

        #endregion

        #region Activity Event Methods

        /// <summary>
        /// Builds the screen, reads the user passed in, wires both buttons and starts from a blank
        /// screen; any failure here is shown as an error dialog rather than crashing the activity.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);

                // Set our view from the "PalletDetails" layout resource
                SetContentView(Resource.Layout.PalletDetails);

                // Assign the a pieces of data we recived from the previous activity into the local variables.
                CurrentUser = JsonConvert.DeserializeObject<User>(Intent.GetStringExtra("CurrentUser"));

                // Wire up the events of the buttons on the form.
                Button btnSearch = FindViewById<Button>(Resource.Id.PalletDetails_Search_btnSearch);
                // Handlers are attached once per creation, so a recreated activity gets fresh
                // wiring against its new views.
                btnSearch.Click += new EventHandler(btnSearch_Click);

                Button btnParentPallet = FindViewById<Button>(Resource.Id.PalletDetails_btnParentPallet);
                btnParentPallet.Click += new EventHandler(btnParentPallet_Click);

                // Hides the parent-pallet button and its title until a pallet with a parent is
                // loaded.
                ClearData();
            }
            catch (Exception er)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.alert_title_error);
                // The method name is appended in brackets on a new line, e.g. "Some message"
                // becomes "Some message", newline, "(OnCreate)", so the dialog shows where the
                // error came from.
                builder.SetMessage(string.Format("{0}{1}({2})", er.Message, System.Environment.NewLine, "OnCreate"));
                builder.Show();
            }
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// This function will clear the data on the screen.
        /// </summary>
        protected void ClearData()
        {
            // Looks up every detail label plus the parent-pallet controls and resets them, so a
            // new search never shows values from the previous pallet.
            try
            {
                TextView lblPalletNumber = FindViewById<TextView>(Resource.Id.PalletDetails_lblPalletNumber);
                TextView lblSupplier = FindViewById<TextView>(Resource.Id.PalletDetails_lblSupplier);
                TextView lblProductCode = FindViewById<TextView>(Resource.Id.PalletDetails_lblProductCode);
                TextView lblProductName = FindViewById<TextView>(Resource.Id.PalletDetails_lblProductName);
                TextView lblOriginalQuantity = FindViewById<TextView>(Resource.Id.PalletDetails_lblOriginalQuantity);
                TextView lblCurrentQuantity = FindViewById<TextView>(Resource.Id.PalletDetails_lblCurrentQuantity);
                TextView lblUsedQuantity = FindViewById<TextView>(Resource.Id.PalletDetails_lblUsedQuantity);
                TextView lblLocation = FindViewById<TextView>(Resource.Id.PalletDetails_lblLocation);
                TextView lblCreatedDate = FindViewById<TextView>(Resource.Id.PalletDetails_lblCreatedDate);
                TextView lblQAStatus = FindViewById<TextView>(Resource.Id.PalletDetails_lblQAStatus);
                TextView lblStatus = FindViewById<TextView>(Resource.Id.PalletDetails_lblStatus);
                TextView PalletDetails_lblDepotDate = FindViewById<TextView>(Resource.Id.PalletDetails_lblDepotDate);
                TextView PalletDetails_lblMinDepotDate = FindViewById<TextView>(Resource.Id.PalletDetails_lblMinDepotDate);
                TextView PalletDetails_lblMaxDepotDate = FindViewById<TextView>(Resource.Id.PalletDetails_lblMaxDepotDate);

                Button btnParentPallet = FindViewById<Button>(Resource.Id.PalletDetails_btnParentPallet);
                TextView lblParentPallet_Title = FindViewById<TextView>(Resource.Id.lblPalletDetails_ParentPallet_title);

                lblPalletNumber.Text = string.Empty;
                lblSupplier.Text = string.Empty;
                lblProductCode.Text = string.Empty;
                lblProductName.Text = string.Empty;
                lblOriginalQuantity.Text = string.Empty;
                lblCurrentQuantity.Text = string.Empty;
                lblUsedQuantity.Text = string.Empty;
                lblLocation.Text = string.Empty;
                lblCreatedDate.Text = string.Empty;
                lblQAStatus.Text = string.Empty;
                lblStatus.Text = string.Empty;
                PalletDetails_lblDepotDate.Text = string.Empty;
                PalletDetails_lblMinDepotDate.Text = string.Empty;
                PalletDetails_lblMaxDepotDate.Text = string.Empty;

                // Invisible rather than gone, so the layout keeps the button's space and the other
                // labels do not shift when it appears.
                btnParentPallet.Visibility = ViewStates.Invisible;
                lblParentPallet_Title.Visibility = ViewStates.Invisible;
            }
            catch (Exception er)
            {
                // Rethrows with "(ClearData)" appended and the original as inner exception; the
                // caller's catch adds its own name, giving a trail such as "message (ClearData)
                // (btnSearch_Click)".
                throw new Exception(string.Format("{0}{1}({2})", er.Message, System.Environment.NewLine, "ClearData"), er);
            }
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// Shows a progress screen, blanks the details, then parses and loads the pallet on a new
        /// thread so the lookup does not block the UI; dialogs and text-box changes from that
        /// thread are posted back with RunOnUiThread.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the background delegate can capture it and hide it when
            // the lookup finishes.
            ProgressScreen Progress = null;

            try
            {
                Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.screen_Title_PleaseWait), GetString(Resource.String.screen_Title_Searching));

                // Clear the Data before loading the actual data.
                ClearData();

                // Everything below runs on a worker thread; the outer catch only covers starting
                // the thread, and errors inside it are reported by the inner catch.
                new Thread(new ThreadStart(delegate
                {
                    // The inner catch turns any lookup failure into an error dialog tagged
                    // "btnSearch_Click", including errors rethrown by LoadDetails.
                    try
                    {
                        // Only whole numbers in int range pass TryParse; "12A", an empty box or a
                        // number beyond int.MaxValue all go to the not-found dialog below.
                        int PalletNumber = 0;

                        // Reads the text box here, after ClearData, so the number typed (or set by
                        // OnActivityResult) is the one searched.
                        EditText txtPalletNumber = FindViewById<EditText>(Resource.Id.PalletDetails_Search_txtPalletNumber);

                        // Get the available filter options from the screen and make sure they meet the validation rules.
                        if (int.TryParse(txtPalletNumber.Text, out PalletNumber))
                        {
                            // Attempt to load the pallet into memory
                            Pallet = Pallet.Load(PalletNumber);

                            // A loaded pallet whose ID is Guid.Empty is treated as not found; the
                            // Pallet field still holds that empty pallet afterwards.
                            if (Pallet.ID == Guid.Empty)
                            {
                                // Could not find the pallet requested, so let the screen know.

                                RunOnUiThread(new Action(delegate
                                {
                                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                                    builder.SetTitle(Resource.String.DataLookUp_NoPallet_Title);
                                    builder.SetMessage(Resource.String.DataLookUp_NoPallet_Message);
                                    builder.Show();
                                }));
                            }
                            else
                            {
                                // Runs on this worker thread: the related records are loaded here
                                // and only the label updates are posted to the UI thread.
                                LoadDetails();
                            }
                        }
                        else
                        {
                            // Something went wrong with the entered data, so let the screen know.
                            RunOnUiThread(new Action(delegate
                            {
                                // Unparseable input shows the same "no pallet" title and message
                                // as a pallet that does not exist.
                                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                                builder.SetTitle(Resource.String.DataLookUp_NoPallet_Title);
                                builder.SetMessage(Resource.String.DataLookUp_NoPallet_Message);
                                builder.Show();
                            }));
                        }

                        // Runs for found, not-found and unparseable numbers alike, so the box is
                        // empty and ready for the next scan after every attempt.
                        RunOnUiThread(new Action(delegate
                        {
                            // Clear the Pallet Number from the screen
                            txtPalletNumber.Text = string.Empty;
                        }));
                    }
                    catch (Exception er)
                    {
                        RunOnUiThread(new Action(delegate
                        {
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            builder.SetTitle(Resource.String.alert_title_error);
                            builder.SetMessage(string.Format("{0}{1}({2})", er.Message, System.Environment.NewLine, "btnSearch_Click"));
                            builder.Show();
                        }));
                    }

                    // Placed after the try/catch so the progress screen is hidden on success and
                    // on error alike.
                    Progress.Hide();

                })).Start();

            }
            catch (Exception er)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.alert_title_error);
                builder.SetMessage(string.Format("{0}{1}({2})", er.Message, System.Environment.NewLine, "btnSearch_Click"));
                builder.Show();
            }
        }

        /// <summary>
        /// Loads the records linked to the Pallet field on the calling thread, then writes them to
        /// the labels in a single UI-thread callback; it expects ClearData to have run first, as
        /// fields without a value are skipped, not blanked.
        /// </summary>
        protected void LoadDetails()
        {
            try
            {

                TextView lblPalletNumber = FindViewById<TextView>(Resource.Id.PalletDetails_lblPalletNumber);
                TextView lblSupplier = FindViewById<TextView>(Resource.Id.PalletDetails_lblSupplier);
                TextView lblProductCode = FindViewById<TextView>(Resource.Id.PalletDetails_lblProductCode);
                TextView lblProductName = FindViewById<TextView>(Resource.Id.PalletDetails_lblProductName);
                TextView lblOriginalQuantity = FindViewById<TextView>(Resource.Id.PalletDetails_lblOriginalQuantity);
                TextView lblCurrentQuantity = FindViewById<TextView>(Resource.Id.PalletDetails_lblCurrentQuantity);
                TextView lblUsedQuantity = FindViewById<TextView>(Resource.Id.PalletDetails_lblUsedQuantity);
                TextView lblLocation = FindViewById<TextView>(Resource.Id.PalletDetails_lblLocation);
                TextView lblCreatedDate = FindViewById<TextView>(Resource.Id.PalletDetails_lblCreatedDate);
                TextView lblQAStatus = FindViewById<TextView>(Resource.Id.PalletDetails_lblQAStatus);
                TextView lblStatus = FindViewById<TextView>(Resource.Id.PalletDetails_lblStatus);
                TextView PalletDetails_lblDepotDate = FindViewById<TextView>(Resource.Id.PalletDetails_lblDepotDate);
                TextView PalletDetails_lblMinDepotDate = FindViewById<TextView>(Resource.Id.PalletDetails_lblMinDepotDate);
                TextView PalletDetails_lblMaxDepotDate = FindViewById<TextView>(Resource.Id.PalletDetails_lblMaxDepotDate);

                Button btnParentPallet = FindViewById<Button>(Resource.Id.PalletDetails_btnParentPallet);
                TextView lblParentPallet_Title = FindViewById<TextView>(Resource.Id.lblPalletDetails_ParentPallet_title);



                // Load the Remaining paraent Pallet, product and delivery items
                Product Product = Product.Load(Pallet.Product);

                // Status and QAStatus are both looked up with Status.Load from two different IDs
                // on the pallet.
                Status Status = Status.Load(Pallet.Status);

                Status QAStatus = Status.Load(Pallet.QAStatus);

                // These stay null when the pallet has no link of that kind, and the UI callback
                // uses null to pick what to display.
                Pallet ParentPallet = null;
                PritaRia.Consignment Consignment = null;
                Supplier Supplier = null;
                Production_Order Order = null;
                ColdStore ColdStore = null;
                Production_Line Line = null;

                // A parent is loaded only to show its number on the button; navigating to it
                // reloads it in btnParentPallet_Click.
                if (Pallet.ParentPallet != Guid.Empty)
                {
                    ParentPallet = Pallet.Load(Pallet.ParentPallet);
                }

                // A consignment takes precedence: a pallet with both a consignment and a
                // production order shows only the supplier.
                if (Pallet.ConsignmentHeader != Guid.Empty)
                {
                    Consignment = PritaRia.Consignment.Load(Pallet.ConsignmentHeader);
                    // The supplier comes from the consignment, not the pallet, so it is loaded
                    // only on the consignment branch.
                    Supplier = Supplier.Load(Consignment.Supplier);
                }
                else if (Pallet.Production != Guid.Empty)
                {
                    Order = Production_Order.Load(Pallet.Production);
                }

                // Cold store takes precedence over production line for the location, matching the
                // else-if order in the UI callback.
                if (Pallet.ColdStore != Guid.Empty)
                {
                    ColdStore = ColdStore.Load(Pallet.ColdStore);
                }
                else if (Pallet.ProductionLine != Guid.Empty)
                {
                    Line = Production_Line.Load(Pallet.ProductionLine);
                }

                // All view updates are posted here so they run on the UI thread; when LoadDetails
                // is already on the UI thread, as from the parent button, Android runs the action
                // at once.
                RunOnUiThread(new Action(delegate
                {
                    // Pallet details
                    lblPalletNumber.Text = Pallet.Number.ToString();
                    lblProductCode.Text = Product.ProductCode;
                    lblProductName.Text = Product.Name;
                    lblOriginalQuantity.Text = Pallet.OriginalQuanity.ToString();
                    lblCurrentQuantity.Text = Pallet.CurrentQuantity.ToString();
                    lblUsedQuantity.Text = Pallet.UsedQuantity.ToString();
                    lblQAStatus.Text = QAStatus.Display;
                    lblStatus.Text = Status.Display;

                    //Finished Good Dates
                    if (Pallet.DepotDate.HasValue)
                    {
                        // Each depot date is written only when it has a value; otherwise the label
                        // keeps the blank set by ClearData.
                        PalletDetails_lblDepotDate.Text = Pallet.DepotDate.Value.ToShortDateString();
                    }
                    if (Pallet.MinimumDepotDate.HasValue)
                    {
                        PalletDetails_lblMinDepotDate.Text = Pallet.MinimumDepotDate.Value.ToShortDateString();
                    }
                    if (Pallet.MaximumDepotDate.HasValue)
                    {
                        PalletDetails_lblMaxDepotDate.Text = Pallet.MaximumDepotDate.Value.ToShortDateString();
                    }

                    // Shows the booked-in date when there is one, otherwise the creation date,
                    // both in full date-and-time form, unlike the short dates above.
                    if (!Pallet.BookedInDate.HasValue)
                    {
                        lblCreatedDate.Text = Pallet.CreatedDate.ToString();
                    }
                    else
                    {
                        lblCreatedDate.Text = Pallet.BookedInDate.Value.ToString();
                    }

                    // Button and title show or hide together; the button's text is the parent's
                    // pallet number, and tapping it loads that pallet.
                    if (ParentPallet == null)
                    {
                        btnParentPallet.Visibility = ViewStates.Invisible;
                        lblParentPallet_Title.Visibility = ViewStates.Invisible;
                    }
                    else
                    {
                        btnParentPallet.Text = ParentPallet.Number.ToString();
                        btnParentPallet.Visibility = ViewStates.Visible;
                        lblParentPallet_Title.Visibility = ViewStates.Visible;
                    }

                    // Now load the Delivery items
                    if (Consignment != null)
                    {
                        lblSupplier.Text = Supplier.Name;
                    }
                    else if (Order != null)
                    {
                        // Production pallets show the localised order label and number, e.g.
                        // "Order: 1234" if that resource reads "Order"; with neither source the
                        // label stays blank.
                        lblSupplier.Text = string.Format("{0}: {1}", Resources.GetString(Resource.String.PTL_Order), Order.Number);
                    }

                    //Now Load the locations
                    if (Pallet.Status == Status.Load("OFFSTOCK", "Pallet").ID)
                    {
                        lblLocation.Text = string.Empty;
                    }
                    else if (ColdStore != null)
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

                }));




            }
            catch (Exception er)
            {
                // Rethrows with "(LoadDetails)" appended so the caller's dialog shows which step
                // failed.
                throw new Exception(string.Format("{0}{1}({2})", er.Message, System.Environment.NewLine, "LoadDetails"));
            }
        }
        
        /// <summary>
        /// Replaces the Pallet field with its parent and redraws, so repeated taps walk up the
        /// chain one pallet at a time; this runs on the UI thread, with no progress screen.
        /// </summary>
        protected void btnParentPallet_Click(object sender, EventArgs e)
        {
            try
            {
                // Blanking first is needed because LoadDetails skips fields the parent has no
                // value for.
                ClearData();

                // The button is only made visible when a parent was found, so this check mainly
                // guards against a pallet with no parent link.
                if (Pallet.ParentPallet != Guid.Empty)
                {
                    // Attempt to load the parent pallet into memory
                    Pallet = Pallet.Load(Pallet.ParentPallet);

                    LoadDetails();
                }
            }
            catch (Exception er)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.alert_title_error);
                builder.SetMessage(string.Format("{0}{1}({2})", er.Message, System.Environment.NewLine, "btnParentPallet_Click"));
                builder.Show();
            }


        }

        #endregion

        /// <summary>
        /// Handles a result from a screen started with request code 1: the returned "PalletNumber"
        /// extra is put in the search box and a search is run as if the button were pressed.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                if (requestCode == 1)
                {
                    if (resultCode == Result.Ok)
                    {
                        // OnActivityResult already runs on the UI thread, so Android executes this
                        // action at once and the box holds the new number before the search thread
                        // reads it.
                        RunOnUiThread(new Action(delegate
                        {
                            EditText txtPalletNumber = (EditText)FindViewById(Resource.Id.PalletDetails_Search_txtPalletNumber);
                            txtPalletNumber.Text = data.GetStringExtra("PalletNumber");
                        }));

                        // Calls the click handler directly, so the search uses the same progress
                        // screen, validation and error dialogs as a manual search.
                        btnSearch_Click(this, new EventArgs());
                    }
                }

            }
            catch (Exception er)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.alert_title_error);
                builder.SetMessage(string.Format("{0}{1}({2})", er.Message, System.Environment.NewLine, "OnActivityResult"));
                builder.Show();
            }
        }
    }
}
