/*
 * Shows the lines of one despatch that still need stock, and hands a picked line to the pallet
 * screen. OnCreate reads the signed-in user from the intent, wires the list click, and runs
 * LoadDetails on a worker thread behind a progress screen. LoadDetails loads the despatch named by
 * the "Despatch" extra, builds one two-line row per unmet line, and posts the adapter back to the
 * UI thread. Tapping a row starts DespatchPalletActivity with request code 1, and OnActivityResult
 * reloads the lines when that screen closes, so lines now fully despatched drop out. Despatch and
 * lstDespatchLines are filled by LoadDetails and read by the click handler.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Newtonsoft.Json;

using PritaRia;
using LorlaNex.Classes;
using MiteMex;
using User = PritaRia.User;

namespace LorlaNex.Activities.Despatch
{
    [Activity(Label = "Despatch Lines")]
    public class DespatchLinesActivity : Activity
    {
        /// <summary>
        /// Deserialised from the "CurrentUser" extra in OnCreate and passed on, re-serialised, to
        /// the pallet screen.
        /// </summary>
        private User CurrentUser;
        /// <summary>
        /// Header loaded by LoadDetails on each reload; sent whole as JSON in the pallet screen's
        /// intent.
        /// </summary>
        private PritaRia.Despatch Despatch;

        /// <summary>
        /// Rows keyed by despatch detail ID, so a detail that comes back twice from the service
        /// still yields one row.
        /// </summary>
        private Dictionary<Guid, MiteMex.Adapter.TwoLineData> lstDespatchLines;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.layout_despatch_lines);

            // This runs before the try, so a failure to read the extra is not turned into the
            // error dialog below.
            CurrentUser = JsonConvert.DeserializeObject<User>(Intent.GetStringExtra("CurrentUser"));

            try
            {
                var lstViewDespatchLines = FindViewById<ListView>(Resource.Id.lstDespatchLine_DespatchLinesList);
                lstViewDespatchLines.ItemClick += lstViewDespatchLine_Click;

                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(this.GetString(Resource.String.ProgressScreen_LoadingTitle), this.GetString(Resource.String.ProgressScreen_LoadingMessage));
                // LoadDetails makes blocking service calls, so it runs off the UI thread;
                // everything it does to views goes through RunOnUiThread.
                new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    try
                    {
                        LoadDetails();
                    }
                    catch (Exception ex)
                    {
                        // Dialogs have to be built on the UI thread, so the error is passed back
                        // from the worker.
                        RunOnUiThread(() =>
                        {
                            AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                            Alert.SetTitle(Resource.String.alert_title_error);
                            Alert.SetMessage(ex.Message + Environment.NewLine + "(" + "LoadDetails" + ")");
                            Alert.Show();
                        });
                    }
                    // Reached after both success and a caught failure, so the progress screen
                    // closes either way.
                    Progress.Hide();
                })).Start();


            }
            catch (Exception e)
            {
                // Catches only failures while finding the list view or starting the thread; errors
                // on the worker are handled by the inner catch.
                AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                Alert.SetTitle(Resource.String.alert_title_error);
                Alert.SetMessage(e.Message + Environment.NewLine + "(" + "DespatchListActivity" + ")");
                Alert.Show();
            }
        }

        /// <summary>
        /// OnActivityResult passes "OnActivityResult" as sender after a successful return. Any
        /// other value, including the default empty string, keeps the empty-list alert.
        /// </summary>
        protected void LoadDetails(string sender = "")
        {
            var lstViewDespatchLines = FindViewById<ListView>(Resource.Id.lstDespatchLine_DespatchLinesList);

            // The extra holds a JSON-serialised Guid, as written by DespatchListActivity.
            Despatch = PritaRia.Despatch.Load(JsonConvert.DeserializeObject<Guid>(this.Intent.GetStringExtra("Despatch")));
            var lstDespatchLine = Despatch_Detail.List(Despatch.ID);

            // Each load starts from a fresh dictionary, so rows from an earlier load never carry
            // over.
            lstDespatchLines = null;
            lstDespatchLines = new Dictionary<Guid, MiteMex.Adapter.TwoLineData>();
            foreach (Despatch_Detail.ListItem DespatchDetail in lstDespatchLine)
            {
                // Example: required 10 and despatched 10 skips the line; required 10 and
                // despatched 4 shows it.
                if (DespatchDetail.QuantityRequired > DespatchDetail.DespatchedQuantity)
                {
                    //only show lines thats demand is not met.
                    string Tray = string.Empty;
                    string PalletType = string.Empty;

                    // A null tray or pallet type shows the localised "none" text. A non-null ID
                    // costs one Load call per shown line.
                    if (DespatchDetail.OrigTrayType != null)
                    {
                        Tray = TrayType.Load(DespatchDetail.OrigTrayType.Value).Name;
                    }
                    else
                    {
                        Tray = this.GetString(Resource.String.generic_none);
                    }

                    if (DespatchDetail.OrigPalletType != null)
                    {
                        PalletType = PritaRia.PalletType.Load(DespatchDetail.OrigPalletType.Value).Name;
                    }
                    else
                    {
                        PalletType = this.GetString(Resource.String.generic_none);
                    }

                    // Read inside the loop, so the setting is fetched once per shown line. Any
                    // value other than "true", in any letter case, shows whole numbers.
                    bool QtyIsDecimal = Settings.Setting("Despatch_Qty_IsDecimal").ToUpper() == "TRUE";

                    // The second line reads "despatched/required | tray | pallet type". Without
                    // decimals, Convert.ToInt32 rounds half to even, so 4.5 despatched of 10 shows
                    // as "4/10".
                    var line = new MiteMex.Adapter.TwoLineData(
                                    DespatchDetail.ID, DespatchDetail.ProductName, String.Format("{0}/{1} | {2} | {3}",
                                    ((QtyIsDecimal) ? DespatchDetail.DespatchedQuantity : Convert.ToInt32(DespatchDetail.DespatchedQuantity)), ((QtyIsDecimal) ? DespatchDetail.QuantityRequired : Convert.ToInt32(DespatchDetail.QuantityRequired)),
                                    string.Format("{0}: {1}", GetString(Resource.String.generic_input_tray), Tray),
                                    string.Format("{0}: {1}", GetString(Resource.String.generic_pallettype), PalletType)));
                    // Without this guard, a repeated detail ID would make Add throw and abort the
                    // whole load.
                    if (!lstDespatchLines.ContainsKey(line.ID))
                    {
                        lstDespatchLines.Add(line.ID, line);
                    }
                }
            }
                        
            // The adapter is built on the worker thread; only assigning it to the list view
            // happens on the UI thread.
            var LineListAdapter = new TwoLineListAdapter(this, lstDespatchLines.Values);

            RunOnUiThread(() =>
            {
                lstViewDespatchLines.Adapter = LineListAdapter;

                if (lstDespatchLines.Count == 0)
                {
                    // The comparison ignores case. After a successful return from the pallet
                    // screen an empty list stays silent; on first load or after any other result,
                    // the no-pending alert is shown.
                    if (sender.ToUpper() != "OnActivityResult".ToUpper()) 
                    { 
                        AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                        Alert.SetTitle(Resource.String.alert_title_no_information);
                        Alert.SetMessage(GetString(Resource.String.alert_msg_no_pendingdespatch));
                        Alert.Show();
                    }
                }
            });
        }

        private void lstViewDespatchLine_Click(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                //get item selected at launch requestCode 1
                Guid DespatchDetail_ID = new Guid(e.View.Tag.ToString());

                // The row view's tag holds the detail ID as text. The pallet screen then gets the
                // user, the whole despatch header and that ID, each as JSON.
                Intent DespatchPalletIntent = new Intent(this, typeof(DespatchPalletActivity));
                DespatchPalletIntent.PutExtra("CurrentUser", JsonConvert.SerializeObject(CurrentUser));
                DespatchPalletIntent.PutExtra("DespatchHeader", JsonConvert.SerializeObject(Despatch));
                DespatchPalletIntent.PutExtra("DespatchDetailID", JsonConvert.SerializeObject(DespatchDetail_ID));
                // OnActivityResult reacts only to request code 1.
                StartActivityForResult(DespatchPalletIntent, 1);
    
            }
            catch (Exception ex)
            {
                AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                Alert.SetTitle(Resource.String.alert_title_error);
                Alert.SetMessage(ex.Message + Environment.NewLine + "(" + "lstViewDespatchLine_Click" + ")");
                Alert.Show();

            }
        }

        /// <summary>
        /// Reloads the lines after the pallet screen closes, whatever its result. The result only
        /// decides which sender LoadDetails receives.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                if (requestCode == 1)
                {
                    ProgressScreen Progress = new ProgressScreen(this);
                    Progress.Show(this.GetString(Resource.String.ProgressScreen_LoadingTitle), this.GetString(Resource.String.ProgressScreen_LoadingMessage));
                    new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                    {
                        try
                        {
                            // Result.Ok reloads quietly, so a list emptied by a completed line
                            // shows no alert. Any other result reloads with the alert kept.
                            if (resultCode == Result.Ok)
                            {
                                LoadDetails("OnActivityResult");
                                Progress.Hide();
                            }
                            else
                            {
                                LoadDetails();
                                Progress.Hide();
                            }
                        }
                        catch (Exception ex)
                        {
                            RunOnUiThread(() =>
                            {
                                AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                                Alert.SetTitle(Resource.String.alert_title_error);
                                Alert.SetMessage(ex.Message + Environment.NewLine + "(" + "onActivityResult" + ")");
                                Alert.Show();
                                // The Hide calls in the try are skipped when LoadDetails throws,
                                // so the progress screen is closed here instead.
                                Progress.Hide();
                            });
                        }
                    })).Start();

                }
            }
            catch (Exception ex)
            {
                AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                Alert.SetTitle(Resource.String.alert_title_error);
                Alert.SetMessage(ex.Message + Environment.NewLine + "(" + "onActivityResult" + ")");
                Alert.Show();
            }
        }
    }
}
