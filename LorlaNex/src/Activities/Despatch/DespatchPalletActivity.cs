/*
 * Android screen that takes a typed pallet number, checks whether that pallet may go onto one line
 * of a despatch, and then records it on that line. The user and despatch header arrive as JSON
 * extras, and the line is loaded on a worker thread. Search runs a chain of checks on a worker
 * thread, changing views only through RunOnUiThread and blocking on ManualResetEventSlim while
 * yes/no dialogs are answered. Save works from the Pallet and DespatchDetail fields that search
 * left behind. An active temperature alert detours through two child activities, then search
 * (checks bypassed) and save rerun.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using PritaRia;
using Newtonsoft.Json;
using System;
using System.Threading;

namespace LorlaNex.Activities.Despatch
{
    [Activity(Label = "Despatch Pallets")]
    public class DespatchPalletActivity : Activity
    {
        /// <summary>
        /// Gate a worker thread waits on while a yes/no dialog is open.
        /// CheckPalletIsGoodForDespatch replaces it with a fresh unset instance before each
        /// question, and AnsweredYes, AnsweredNo and AnsweredClear set it.
        /// </summary>
        ManualResetEventSlim mreWaitForMe = new ManualResetEventSlim(false);
        /// <summary>
        /// Stays Canceled until btnSave_Click completes a load; OnDestroy hands this value back as
        /// the activity result.
        /// </summary>
        Result ResultMode = Result.Canceled;
        /// <summary>
        /// Answer to the current dialog: true for Yes, false for No, null when not yet answered or
        /// reset by AnsweredClear. The checks stop only on an explicit false, so null lets them
        /// continue the same as Yes.
        /// </summary>
        bool? AnsweredQuestionYes = null;
        /// <summary>
        /// ID of the pallet that hit an active temperature alert. It is set when the yes/no
        /// activity is launched and cleared if either child activity is cancelled.
        /// LoadPalletToDespatch compares it to decide whether to write the supervisor's
        /// authorisation log entry.
        /// </summary>
        Guid OverridenPallet = Guid.Empty;
        /// <summary>
        /// Filled from the supervisor override result (request code 3) and read only when writing
        /// that extra pallet log entry.
        /// </summary>
        User AuthorisingUser = null;string OverrideReason = null;

        User CurrentUser = null;
        PritaRia.Despatch DespatchHeader = null;
        PritaRia.Despatch_Detail DespatchDetail = null;
        /// <summary>
        /// Pallet found by the last search. Save and the details panel read it, and an override
        /// rerun of the search keeps it as it is rather than reloading it.
        /// </summary>
        PritaRia.Pallet Pallet = null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(LorlaNex.Resource.Layout.DespatchPallet);

            // Both extras are JSON. The current user goes into every save and log entry and is
            // passed on to the split screen.
            CurrentUser = JsonConvert.DeserializeObject<User>(Intent.GetStringExtra("CurrentUser"));

            DespatchHeader = JsonConvert.DeserializeObject<PritaRia.Despatch>(Intent.GetStringExtra("DespatchHeader"));

            try
            {
                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.Title_NowLoading), GetString(Resource.String.Message_NowLoadingDetails));

                // The line is loaded off the UI thread. View lookups happen on this thread, but
                // every change to a view is posted back with RunOnUiThread.
                Thread newThread = new Thread(new ThreadStart(delegate
                {
                    try
                    {
                        // The line ID arrives as a JSON string too, so it is deserialised as a
                        // Guid before loading.
                        Guid DespatchDetailID = JsonConvert.DeserializeObject<Guid>(Intent.GetStringExtra("DespatchDetailID"));
                        DespatchDetail = PritaRia.Despatch_Detail.Load(DespatchDetailID);

                        NumberPicker numLocation = FindViewById<NumberPicker>(Resource.Id.despatchpallet_location);

                        Button btnSearch = FindViewById<Button>(Resource.Id.btnSearch);
                        Button btnSave = FindViewById<Button>(Resource.Id.btnSave);

                        // Button handlers are attached only after the line has loaded, so a click
                        // before then does nothing.
                        this.RunOnUiThread(new Action(() =>
                        {
                            // The picker and save button stay hidden until a pallet passes the
                            // checks and LoadPalletDetails reveals them.
                            numLocation.Visibility = Android.Views.ViewStates.Invisible;
                            btnSave.Visibility = Android.Views.ViewStates.Invisible;

                            btnSearch.Click += new EventHandler(btnSearch_Click);
                            btnSave.Click += new EventHandler(btnSave_Click);

                            // Load positions run from 1 to 30; the chosen value is stored as the
                            // Despatch_Pallet position.
                            numLocation.MinValue = 1;
                            numLocation.MaxValue = 30;

                            ClearData();
                        }));

                        LoadData();
                    }
                    catch (Exception exT)
                    {
                        // Failures on the worker thread are shown here, because the outer catch
                        // only sees errors raised while creating or starting the thread.
                        this.RunOnUiThread(new Action(() =>
                        {
                            Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                            ad.SetTitle(Resource.String.Title_message);
                            ad.SetMessage(string.Format("{0}{1}({2})", exT.Message, Environment.NewLine, "DespatchPalletActivity"));
                            ad.Show();
                        }));
                    }

                    // Reached after both the success and the error path, since the catch above
                    // swallows the exception.
                    Progress.Hide();
                }));

                newThread.Start();
            }
            catch (System.Exception ex)
            {
                Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                ad.SetTitle(Resource.String.Title_message);
                ad.SetMessage(string.Format("{0}{1}({2})", ex.Message, Environment.NewLine, "DespatchPalletActivity"));
                ad.Show();
            }
        }

        protected void LoadData()
        { 
        }

        /// <summary>
        /// Reports ResultMode, which is Ok once any save has succeeded during this visit and
        /// Canceled otherwise.
        /// </summary>
        protected override void OnDestroy()
        {
            Intent ReturnIntent = new Intent();
            this.SetResult(ResultMode, ReturnIntent);

            base.OnDestroy();
        }

        /// <summary>
        /// Loads the current Pallet onto the line on a worker thread, with the positive-release
        /// setting choosing the path. It relies on a search having set Pallet first, and it is also
        /// called directly after a supervisor override.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.Title_NowLoading), GetString(Resource.String.Message_NowLoadingDetails));

                Thread newThread = new Thread(new ThreadStart(delegate
                {
                    try
                    {
                        // The setting is upper-cased before comparing, so "true" or "True" both
                        // select the pre-despatch path. Any other value loads straight onto the
                        // despatch.
                        if (PritaRia.Settings.Setting("PositiveReleaseBeforeFirstPalletLoaded").ToUpper() == "TRUE")
                        {
                            LoadPalletToPreDespatch();
                        }
                        else
                        {
                            LoadPalletToDespatch();
                        }

                        // Success handling runs on the UI thread: the panel is cleared and the Ok
                        // result is set at once, as well as again in OnDestroy.
                        this.RunOnUiThread(new Action(() =>
                        {
                            ClearData();

                            ResultMode = Result.Ok;
                            Intent ReturnIntent = new Intent();
                            this.SetResult(ResultMode, ReturnIntent);

                            // The remaining quantity decides whether the screen closes. With 100
                            // required and 100 despatched it finishes; with 100 required and 60
                            // despatched it stays open for another pallet. In this activity only
                            // LoadPalletToDespatch raises DespatchedQuantity.
                            if (DespatchDetail.QuantityRequired - DespatchDetail.DespatchedQuantity <= 0)
                            {
                                Finish();
                            }
                            else
                            {
                                Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                                ad.SetTitle(Resource.String.Title_Success);
                                ad.SetMessage(Resource.String.Message_PalletLoadSuccess);
                                ad.Show();
                            }

                            Progress.Hide();
                        }));
                    }
                    catch (Exception exT)
                    {
                        // The message already carries the inner method name after " | ", and this
                        // adds the handler name on a new line. For example, "message |
                        // LoadPalletToDespatch" is followed by "(btnSave_Click)".
                        this.RunOnUiThread(new Action(() =>
                        {
                            Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                            ad.SetTitle(Resource.String.Title_message);
                            ad.SetMessage(string.Format("{0}{1}({2})", exT.Message, Environment.NewLine, "btnSave_Click"));
                            ad.Show();

                            Progress.Hide();
                        }));
                    }
                }));

                newThread.Start();
            }
            catch (Exception ex)
            {
                Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                ad.SetTitle(Resource.String.Title_message);
                ad.SetMessage(string.Format("{0}{1}({2})", ex.Message, Environment.NewLine, "btnSave_Click"));
                ad.Show();
            }
        }

        /// <summary>
        /// Creates a pre-despatch header for the despatch under the current user. Failures are
        /// rethrown with this method's name appended so btnSave_Click can show where they came
        /// from.
        /// </summary>
        private void LoadPalletToPreDespatch()
        {
            try
            {
                PritaRia.PreDespatch_Header.Create(CurrentUser, DespatchHeader);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0} | {1}", ex.Message, "LoadPalletToPreDespatch"));
            }
        }

        /// <summary>
        /// Runs on the save worker thread. Records the pallet's position on the line, takes the
        /// pallet off stock and logs it, then adds its quantity to the line. It then recomputes the
        /// despatch header status and links any positive-release header to this line.
        /// </summary>
        private void LoadPalletToDespatch()
        {
            try
            {
                bool allPalletsLoaded = true;
                int intLocation = 1;
                // Views may only be read on the UI thread, so the picker value is fetched there.
                // This thread blocks on the event until the value arrives; without the wait,
                // intLocation could still be 1.
                ManualResetEventSlim mreLocation = new ManualResetEventSlim(false);

                this.RunOnUiThread(new Action(() =>
                {
                    NumberPicker numLocation = FindViewById<NumberPicker>(Resource.Id.despatchpallet_location);
                    intLocation = numLocation.Value;
                    mreLocation.Set();
                }));
                mreLocation.Wait();

                Despatch_Pallet Despatch_Pallet = new Despatch_Pallet();
                Despatch_Pallet.LineID = DespatchDetail.ID;
                Despatch_Pallet.Pallet = Pallet.ID;
                Despatch_Pallet.Position = intLocation;
                Despatch_Pallet.Save(CurrentUser);
                //Load the pallet
                Pallet.Status = PritaRia.Status.Load("OFFSTOCK", "Pallet").ID;
                // Once the status is OFFSTOCK, a later search for this pallet is refused as
                // already despatched.
                Pallet.Save(CurrentUser);
                // The log text uses the line's despatched quantity from before this pallet is
                // added. For example, it shows 40 if 40 were loaded before this pallet.
                Pallet.Log(CurrentUser, string.Format(GetString(Resource.String.Message_DespatchPalletLog), DespatchDetail.DespatchedQuantity), GetString(Resource.String.Title_Despatched));

                // The extra entry is logged under the authorising supervisor only when this exact
                // pallet went through the temperature-alert override.
                if (OverridenPallet != Guid.Empty && OverridenPallet == Pallet.ID)
                {
                    Pallet.Log(AuthorisingUser, string.Format(GetString(Resource.String.Authorised_DespatchingExpiringPallet), DespatchHeader.Number, OverrideReason), GetString(Resource.String.Warning_Overridden));
                }

                // A pallet of 30 on a line that already has 40 despatched brings the line to 70.
                DespatchDetail.DespatchedQuantity += Pallet.CurrentQuantity;
                DespatchDetail.Save();

                //set the status of the despatch to READY if lines have had enough pallets added to them, otherwise leave as progress.
                foreach (var Line in PritaRia.Despatch_Detail.List(DespatchHeader.ID))
                {
                    // One short line is enough to keep the header in progress. Lines at 100 of 100
                    // and 20 of 50 leave the status at PROGRESS; it becomes READY only when no
                    // line is below its required quantity.
                    if (Line.QuantityRequired > Line.DespatchedQuantity)
                    {
                        allPalletsLoaded = false;
                        break;
                    }
                }

                if (allPalletsLoaded)
                {
                    DespatchHeader.Status = PritaRia.Status.Load("READY", "Despatch").ID;
                }
                else
                {
                    DespatchHeader.Status = PritaRia.Status.Load("PROGRESS", "Despatch").ID;
                }

                // The load time is overwritten on every pallet, so it reflects the most recent
                // one.
                DespatchHeader.TimeLoaded = DateTime.Now;
                DespatchHeader.Save(CurrentUser.ID, true);

                // Ties the pallet's positive-release record to this line. When positive release is
                // required, a later search refuses the pallet on any other line.
                QA_Positive_Release_Header Header = QA_Positive_Release_Header.FromPallet(Pallet);
                if (Header != null && Header.ID != Guid.Empty)
                {
                    Header.DespatchLineID = DespatchDetail.ID;
                    Header.Save();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0} | {1}", ex.Message, "LoadPalletToDespatch"));
            }
        }

        /// <summary>
        /// Click handler that searches without override, so every check runs.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                btnSearchClick(sender, e, false);
            }
            catch (Exception ex)
            {
                this.RunOnUiThread(new Action(() =>
                {
                    Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                    ad.SetTitle(Resource.String.Title_message);
                    ad.SetMessage(string.Format("{0}{1}({2})", ex.Message, Environment.NewLine, "btnSearch_Click"));
                    ad.Show();

                    ClearData();
                }));
            }
        }

        /// <summary>
        /// Shows a progress screen and runs the checks on a worker thread; when they pass, the
        /// pallet details are shown. With Override set, the checks are skipped and the pallet from
        /// the previous search is used unchanged.
        /// </summary>
        private void btnSearchClick(object sender, EventArgs e, bool Override = false)
        {
            try
            {
                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.Title_NowLoading), this.GetString(Resource.String.Message_NowLoadingDetails));
                Thread newThread = new Thread(new ThreadStart(delegate
                {
                    try
                    {
                        if (CheckPalletIsGoodForDespatch(Override))
                        {
                            LoadPalletDetails();
                        }
                    }
                    catch (Exception exT)
                    {
                        this.RunOnUiThread(new Action(() =>
                        {
                            Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                            ad.SetTitle(Resource.String.Title_message);
                            ad.SetMessage(string.Format("{0}{1}({2})", exT.Message, Environment.NewLine, "btnSearch_Click"));
                            ad.Show();

                            ClearData();
                        }));
                    }
                    finally
                    {
                        // Runs in finally, so the progress screen goes away whether the checks
                        // pass, reject or throw.
                        Progress.Hide();
                    }
                }));
                newThread.Start();
            }
            catch (Exception ex)
            {
                Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                ad.SetTitle(Resource.String.Title_message);
                ad.SetMessage(string.Format("{0}{1}({2})", ex.Message, Environment.NewLine, "btnSearch_Click"));
                ad.Show();
            }
        }

        /// <summary>
        /// Runs on a worker thread and returns true when the pallet may be loaded. Most rejections
        /// post a message, clear the panel and return false. Two checks instead pause this thread
        /// for a yes/no answer. With Override set, it returns true without looking at anything.
        /// </summary>
        private bool CheckPalletIsGoodForDespatch(bool Override)
        {
            int intPallet = 0;
            // ClearData does not empty this entry box, so the typed number survives a rejection
            // and is still there for the split screen.
            EditText pallNumber = FindViewById<EditText>(Resource.Id.despatch_palletNumber);

            if (!Override)
            {
                // Input that is not a number falls to the else branch at the end and is reported
                // as an unknown pallet.
                if (int.TryParse(pallNumber.Text, out intPallet))
                {
                    Pallet = PritaRia.Pallet.Load(intPallet);

                    // A loaded pallet with an empty ID is treated as not found.
                    if (Pallet.ID == Guid.Empty)
                    {
                        this.RunOnUiThread(new Action(() =>
                        {
                            Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                            ad.SetTitle(Resource.String.Title_Unable);
                            ad.SetMessage(Resource.String.Message_UnknownPallet);
                            ad.Show();
                        }));

                        return false;
                    }

                    Status PalletStatus = PritaRia.Status.Load(Pallet.Status);
                    // A pallet that is already OFFSTOCK is refused either way; only the message
                    // depends on the lookup below.
                    if (PalletStatus.Code.ToString().ToUpper() == "OFFSTOCK")
                    {
                        ///so either this pallet has already been loaded, or has incorrect status - so check if it's on the same despatch?

                        Despatch_Pallet LoadedPallet = Despatch_Pallet.Load(Pallet);
                        // With no Despatch_Pallet record the general already-despatched message is
                        // shown; with a record, the message for this order is shown.
                        if (LoadedPallet.ID == Guid.Empty)
                        {
                            this.RunOnUiThread(new Action(() =>
                            {
                                Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                                ad.SetTitle(Resource.String.Title_Unable);
                                ad.SetMessage(Resource.String.Message_PalletAlreadyDespatched);
                                ad.Show();

                                ClearData();
                            }));

                            return false;
                        }
                        else
                        {
                            this.RunOnUiThread(new Action(() =>
                            {
                                Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                                ad.SetTitle(Resource.String.Title_Unable);
                                ad.SetMessage(Resource.String.Message_PalletAlreadyDespatchedThisOrder);
                                ad.Show();

                                ClearData();
                            }));

                            return false;
                        }
                    }
                    else if (PalletStatus.Code.ToString().ToUpper() == "NEW")
                    {
                        // A pallet in NEW status has not been stocked yet and is refused.
                        this.RunOnUiThread(new Action(() =>
                        {
                            Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                            ad.SetTitle(Resource.String.Title_Unable);
                            ad.SetMessage(Resource.String.Message_PalletNotYetStocked);
                            ad.Show();

                            ClearData();
                        }));

                        return false;
                    }

                    //now check the pallet is not finished, and if so alert and remove
                    Product PalletProduct = PritaRia.Product.Load(Pallet.Product);
                    // The product is loaded before this check so the Finished test below can use
                    // it. A pallet whose product differs from the line's product is refused first.
                    if (Pallet.Product != DespatchDetail.Product)
                    {
                        this.RunOnUiThread(new Action(() =>
                        {
                            Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                            ad.SetTitle(Resource.String.Title_Unable);
                            ad.SetMessage(Resource.String.Despatch_WrongProduct);
                            ad.Show();

                            ClearData();
                        }));

                        return false;
                    }

                    // A pallet whose product is not marked Finished is refused.
                    if (PalletProduct.Finished == false)
                    {
                        this.RunOnUiThread(new Action(() =>
                        {
                            Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                            ad.SetTitle(Resource.String.Title_Unable);
                            ad.SetMessage(Resource.String.Message_PalletCannotBeDespatched);
                            ad.Show();

                            ClearData();
                        }));

                        return false;
                    }

                    // Fires when the pallet's depot date is earlier than the despatch's required
                    // date. With the hard-expire setting equal to TRUE (upper-cased before
                    // comparing), the pallet is refused outright; otherwise the user is asked
                    // whether to go on.
                    if (Pallet.DepotDate != null && Pallet.DepotDate < DespatchHeader.RequiredDate)
                    {
                        if (PritaRia.Settings.Setting("Despatch_DepotDate_HardExpire").ToUpper() == true.ToString().ToUpper())
                        {
                            this.RunOnUiThread(new Action(() =>
                            {
                                Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                                ad.SetTitle(Resource.String.Title_Error);
                                ad.SetMessage(Resource.String.Message_PalletExpired);
                                ad.Show();

                                ClearData();
                            }));

                            return false;
                        }

                        // A fresh, unset gate is created before the dialog is posted, so the
                        // button handlers set the same instance this thread is about to wait on.
                        mreWaitForMe = new ManualResetEventSlim(false);
                        this.RunOnUiThread(new Action(() =>
                        {
                            Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                            ad.SetTitle(Resource.String.Title_Error);
                            ad.SetMessage(Resource.String.Despatch_PalletIsExpiredTryAnyway);
                            // The Yes and No handlers record the answer and release the waiting
                            // thread.
                            ad.SetPositiveButton(Resource.String.Title_Yes, AnsweredYes);
                            ad.SetNegativeButton(Resource.String.Title_No, AnsweredNo);
                            ad.Show();

                            if (AnsweredQuestionYes != null && AnsweredQuestionYes == false)
                            {
                                ClearData();
                            }
                        }));
                        // Blocks this worker thread, not the UI thread, until a dialog button is
                        // pressed.
                        mreWaitForMe.Wait();

                        // No refuses the pallet and Yes continues. Either way the answer is reset
                        // to null so the next question starts from no answer.
                        if (AnsweredQuestionYes != null && AnsweredQuestionYes == false)
                        {
                            AnsweredClear();
                            return false;
                        }
                        else
                        {
                            AnsweredClear();
                        }
                    }

                    // Only pallets with a depot date go through the older-pallet lookup. If it
                    // returns a different pallet, the user sees that pallet's number and is asked
                    // whether to continue, using the same wait as above.
                    if (Pallet.DepotDate != null)
                    {
                        PritaRia.Pallet OlderPallet = PritaRia.Pallet.OldestValidDepotDatePallet(Pallet.Product, Pallet.MinimumDepotDate, DespatchHeader.RequiredDate);

                        if (OlderPallet != null)
                        {
                            if (OlderPallet.ID != Pallet.ID)
                            {
                                mreWaitForMe = new ManualResetEventSlim(false);
                                this.RunOnUiThread(new Action(() =>
                                {
                                    Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                                    ad.SetTitle(Resource.String.Title_Error);
                                    ad.SetMessage(string.Format(this.GetString(Resource.String.Message_OlderPalletAvailable), OlderPallet.Number));
                                    ad.SetPositiveButton(Resource.String.Title_Yes, AnsweredYes);
                                    ad.SetNegativeButton(Resource.String.Title_No, AnsweredNo);
                                    ad.Show();
                                    if (AnsweredQuestionYes != null && AnsweredQuestionYes == false)
                                    {
                                        ClearData();
                                    }

                                }));
                                mreWaitForMe.Wait();

                                if (AnsweredQuestionYes != null && AnsweredQuestionYes == false)
                                {
                                    AnsweredClear();
                                    return false;
                                }
                                else
                                {
                                    AnsweredClear();
                                }
                            }
                        }
                    }

                    ///finally, if the pallet is in quarantine - alert and remove
                    Guid RedStatus = PritaRia.Status.Load("RED", "QA_RAG").ID;
                    // A pallet whose QA status is the RED entry of QA_RAG is refused, with its
                    // number in the message.
                    if (Pallet.QAStatus == RedStatus)
                    {
                        this.RunOnUiThread(new Action(() =>
                        {
                            Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                            ad.SetTitle(Resource.String.Title_Unable);
                            ad.SetMessage(string.Format(GetString(Resource.String.Message_PalletInQuarantine), Pallet.Number.ToString()));
                            ad.Show();

                            ClearData();
                        }));

                        return false;
                    }

                    // A pallet larger than what the line still needs is refused. With 100 required
                    // and 70 despatched, 30 remain, so a pallet of 40 fails. Yes on this dialog
                    // opens the split screen.
                    if (Pallet.CurrentQuantity > DespatchDetail.QuantityRequired - DespatchDetail.DespatchedQuantity)
                    {
                        this.RunOnUiThread(new Action(() =>
                        {
                            Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                            ad.SetTitle(Resource.String.Title_Unable);
                            ad.SetMessage(Resource.String.Message_PalletTooBigForLine);
                            ad.SetPositiveButton(Resource.String.Title_Yes, SplitPalletConfirmClick);
                            ad.SetNegativeButton(Resource.String.Title_No, SplitPalletDeclineClick);
                            ad.Show();

                            ClearData();
                        }));

                        return false;
                    }

                    //Now check if the pallet is onhold - and display to the warehouse
                    if (PritaRia.Settings.Setting("PositiveReleaseBeforeFirstPalletLoaded").ToString().ToUpper() == "TRUE")
                    {
                        QA_Positive_Release_Header QAHeader = QA_Positive_Release_Header.FromPallet(Pallet);

                        if (QAHeader == null || QAHeader.ID == Guid.Empty)
                        {
                            this.RunOnUiThread(new Action(() =>
                            {
                                Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                                ad.SetTitle(Resource.String.Title_Unable);
                                ad.SetMessage(Resource.String.Message_PalletNoPositiveRelease);
                                ad.Show();

                                ClearData();
                            }));

                            return false;
                        }

                        if (QAHeader.PassedForRelease == false)
                        {
                            this.RunOnUiThread(new Action(() =>
                            {
                                Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                                ad.SetTitle(Resource.String.Title_Unable);
                                ad.SetMessage(Resource.String.Message_PalletNotPassedForRelease);
                                ad.Show();

                                ClearData();
                            }));

                            return false;
                        }

                        // An empty DespatchLineID means the header is not tied to any line yet, so
                        // this line may take the pallet.
                        if (QAHeader.DespatchLineID != Guid.Empty)
                        {
                            if (DespatchDetail.ID != QAHeader.DespatchLineID)
                            {
                                this.RunOnUiThread(new Action(() =>
                                {
                                    Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                                    ad.SetTitle(Resource.String.Title_Unable);
                                    ad.SetMessage(Resource.String.Message_PalletAssignedToDifferentLine);
                                    ad.Show();
                                    ClearData();
                                }));

                                return false;
                            }
                        }
                    }
                }
                else
                {
                    this.RunOnUiThread(new Action(() =>
                    {
                        Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                        ad.SetTitle(Resource.String.Title_Unable);
                        ad.SetMessage(Resource.String.Message_UnknownPallet);
                        ad.Show();

                        ClearData();
                    }));
                    return false;
                }

                //finally check for temperature alerts
                Pallet_Temperature_Alert ExistingAlert = Pallet_Temperature_Alert.Load(Pallet);
                if (ExistingAlert != null && ExistingAlert.ID != Guid.Empty)
                {
                    if (ExistingAlert.CurrentlyActive)
                    {
                        this.RunOnUiThread(new Action(() =>
                        {
                            Intent mIntent = new Intent(this, typeof(LorlaNex.Activities.Interfaces.YesNoDialogActivity));
                            mIntent.PutExtra("Title", GetString(Resource.String.Title_Unable));
                            mIntent.PutExtra("Content", GetString(Resource.String.Message_StillRedAlert));
                            StartActivityForResult(mIntent, 2);

                            OverridenPallet = Pallet.ID;
                        }));
                        // Returning false keeps the details hidden; they appear only when the
                        // override rerun of the search succeeds.
                        return false;
                    }
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Fills the details panel from Pallet and reveals the picker and save button. The product,
        /// consignment, production and store lookups all run inside the UI-thread action.
        /// </summary>
        private void LoadPalletDetails()
        {
            if (Pallet != null)
            {
                this.RunOnUiThread(new Action(() =>
                {
                    NumberPicker numLocation = FindViewById<NumberPicker>(Resource.Id.despatchpallet_location);

                    Button btnSave = FindViewById<Button>(Resource.Id.btnSave);
                    TextView palletNumber = FindViewById<TextView>(Resource.Id.despatchpallet_packnumber);
                    TextView source = FindViewById<TextView>(Resource.Id.despatchpallet_packsource);
                    TextView prodCode = FindViewById<TextView>(Resource.Id.despatchpallet_prodCode);
                    TextView prodDescription = FindViewById<TextView>(Resource.Id.despatchpallet_prodDescription);
                    TextView csQuantity = FindViewById<TextView>(Resource.Id.despatchpallet_csQuantity);
                    TextView ecSource = FindViewById<TextView>(Resource.Id.despatchpallet_egcsource);

                    Product Prod = PritaRia.Product.Load(Pallet.Product);
                    palletNumber.Text = Pallet.Number.ToString();

                    prodCode.Text = Prod.ProductCode;
                    prodDescription.Text = Prod.Name;
                    csQuantity.Text = Pallet.CurrentQuantity.ToString();

                    // The source is the consignment supplier's name, or else the production order
                    // number. With neither set, the source text is left as it was.
                    if (Pallet.ConsignmentHeader != Guid.Empty)
                    {
                        PritaRia.Consignment Cons = PritaRia.Consignment.Load(Pallet.ConsignmentHeader);
                        Supplier Sup = PritaRia.Supplier.Load(Cons.Supplier);
                        source.Text = Sup.Name;
                    }
                    else if (Pallet.Production != Guid.Empty)
                    {
                        Production_Order Prod_Order = PritaRia.Production_Order.Load(Pallet.Production);
                        source.Text = string.Format("{0}: {1}", GetString(Resource.String.ProductionLiteral), Prod_Order.Number);
                    }

                    // Shows the cold store name when one is set, otherwise the production line's
                    // name.
                    if (Pallet.ColdStore != Guid.Empty)
                    {
                        ColdStore CS = PritaRia.ColdStore.Load(Pallet.ColdStore);
                        ecSource.Text = CS.Name;
                    }
                    else
                    {
                        Production_Line PL = PritaRia.Production_Line.Load(Pallet.ProductionLine);
                        ecSource.Text = PL.Name;
                    }

                    numLocation.Visibility = Android.Views.ViewStates.Visible;
                    btnSave.Visibility = Android.Views.ViewStates.Visible;
                }));
            }
        }

        /// <summary>
        /// Dialog button handler on the UI thread. It stores the answer before releasing the
        /// waiting worker, so the worker reads the new value once it wakes.
        /// </summary>
        private void AnsweredNo(object sender, DialogClickEventArgs e)
        {
            AnsweredQuestionYes = false;
            mreWaitForMe.Set();
        }

        private void AnsweredYes(object sender, DialogClickEventArgs e)
        {
            AnsweredQuestionYes = true;
            mreWaitForMe.Set();
        }

        /// <summary>
        /// Resets the answer to null. Setting the gate again has no effect here, because a button
        /// press has already set it.
        /// </summary>
        private void AnsweredClear()
        {
            AnsweredQuestionYes = null;
            mreWaitForMe.Set();
        }

        /// <summary>
        /// Opens the split screen with the current user and the number still in the entry box. It
        /// is started without a request code, so nothing comes back to OnActivityResult.
        /// </summary>
        protected void SplitPalletConfirmClick(object sender, DialogClickEventArgs e)
        {
            try
            {
                EditText txtPalletNumber = (EditText)FindViewById(LorlaNex.Resource.Id.despatch_palletNumber);

                Intent mIntent = new Intent(this, typeof(LorlaNex.Activities.PalletDetails.PalletSplitActivity));
                mIntent.PutExtra("CurrentUser", JsonConvert.SerializeObject(CurrentUser));
                mIntent.PutExtra("PalletNumber", txtPalletNumber.Text);
                this.StartActivity(mIntent);
            }
            catch (System.Exception ex)
            {
                Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                ad.SetTitle(Resource.String.Title_message);
                ad.SetMessage(string.Format("{0}{1}({2})", ex.Message, Environment.NewLine, "SplitPalletConfirmClick"));
                ad.Show();
            }
        }

        protected void SplitPalletDeclineClick(object sender, DialogClickEventArgs e)
        {

        }

        /// <summary>
        /// Must run on the UI thread. Empties the details panel and hides the picker and save
        /// button; the entry box and the Pallet field are left as they are.
        /// </summary>
        protected void ClearData()
        {
            NumberPicker numLocation = FindViewById<NumberPicker>(Resource.Id.despatchpallet_location);

            Button btnSave = FindViewById<Button>(Resource.Id.btnSave);
            TextView palletNumber = FindViewById<TextView>(Resource.Id.despatchpallet_packnumber);
            TextView source = FindViewById<TextView>(Resource.Id.despatchpallet_packsource);
            TextView prodCode = FindViewById<TextView>(Resource.Id.despatchpallet_prodCode);
            TextView prodDescription = FindViewById<TextView>(Resource.Id.despatchpallet_prodDescription);
            TextView csQuantity = FindViewById<TextView>(Resource.Id.despatchpallet_csQuantity);
            TextView ecSource = FindViewById<TextView>(Resource.Id.despatchpallet_egcsource);

            palletNumber.Text = string.Empty;
            source.Text = string.Empty;
            prodCode.Text = string.Empty;
            prodDescription.Text = string.Empty;
            csQuantity.Text = string.Empty;
            ecSource.Text = string.Empty;

            numLocation.Visibility = Android.Views.ViewStates.Invisible;
            btnSave.Visibility = Android.Views.ViewStates.Invisible;
        }

        /// <summary>
        /// Handles results from child activities. Code 1 returns a pallet number to search, code 2
        /// is the yes/no answer for an active temperature alert, and code 3 is the supervisor
        /// override.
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
                        // This method already runs on the UI thread, where RunOnUiThread runs the
                        // action at once. The entry box is therefore filled before the search
                        // thread reads it.
                        this.RunOnUiThread(new Action(() =>
                        {
                            EditText txt = (EditText)FindViewById(Resource.Id.despatch_palletNumber);
                            txt.Text = data.GetStringExtra("PalletNumber");
                        }));

                        btnSearch_Click(this, new EventArgs());
                    }
                }
                //this is the request for the checkxn overide.yesno activity result
                if (requestCode == 2)
                {
                    // Yes leads on to the supervisor override under request code 3. Cancelling
                    // clears the panel and forgets the overridden pallet.
                    if (resultCode == Result.Ok)
                    {
                        this.RunOnUiThread(new Action(() =>
                        {
                            Intent mIntent = new Intent(this, typeof(LorlaNex.Activities.Interfaces.SupervisorOverrideActivity));
                            StartActivityForResult(mIntent, 3);
                        }));
                    }
                    else if (resultCode == Result.Canceled)
                    {
                        ClearData();
                        OverridenPallet = Guid.Empty;
                    }
                }
                else if (requestCode == 3)
                {
                    if (resultCode == Result.Ok)
                    {
                        // The authoriser and reason are stored before the rerun so that
                        // LoadPalletToDespatch can write them into the pallet log.
                        this.AuthorisingUser = User.Load(data.GetStringExtra("AuthorisingUser").ToString());
                        this.OverrideReason = data.GetStringExtra("Reason").ToString();

                        // Search reruns with Override, which accepts the earlier Pallet without
                        // checks and shows its details, then save starts. Each starts its own
                        // worker thread, and save does not wait for the search thread.
                        btnSearchClick(this, new EventArgs(), true);
                        btnSave_Click(this, new EventArgs());
                    }
                    else if (resultCode == Result.Canceled)
                    {
                        ClearData();
                        OverridenPallet = Guid.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                Android.App.AlertDialog.Builder ad = new AlertDialog.Builder(this);
                ad.SetTitle(Resource.String.Title_message);
                ad.SetMessage(string.Format("{0}{1}({2})", ex.Message, Environment.NewLine, "OnActivityResult"));
                ad.Show();
            }
        }
    }
}
