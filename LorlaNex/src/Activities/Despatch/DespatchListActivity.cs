/*
 * Lists despatches in NEW or PROGRESS status whose required date falls from today through a
 * configured number of days ahead, and opens the lines of a tapped despatch. OnCreate reads the
 * user from the intent and runs LoadDetails on a worker thread behind a progress screen.
 * LoadDetails queries the service, builds two-line rows, and posts the adapter and any empty-list
 * notice to the UI thread. A tap starts DespatchLinesActivity with the chosen despatch ID and then
 * reloads this list in the background.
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

using PritaRia;
using MiteMex;
using User = PritaRia.User;
using static MiteMex.Adapter;
using Newtonsoft.Json;

namespace LorlaNex.Activities.Despatch {
    [Activity(Label = "Despatches")]
    public class DespatchListActivity : Activity {
        User CurrentUser;
        /// <summary>
        /// Rebuilt on every LoadDetails call and handed to a new adapter each time.
        /// </summary>
        List<TwoLineData> lstDespatches;

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.DespatchList);

            CurrentUser = JsonConvert.DeserializeObject<User>(Intent.GetStringExtra("CurrentUser"));

            try {
                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.app_name), GetString(Resource.String.PleaseWait));

                ListView lstViewDespatches = FindViewById<ListView>(Resource.Id.lstViewDespatches);
                lstViewDespatches.ItemClick += lstViewDespatches_Click;

                // LoadDetails catches its own errors, so Progress.Hide is reached even when
                // loading fails.
                new System.Threading.Thread(new System.Threading.ThreadStart(delegate {
                    LoadDetails();

                    Progress.Hide();
                })).Start();
            } catch (System.Exception ex) {
                Android.App.AlertDialog.Builder Error = new Android.App.AlertDialog.Builder(this);
                Error.SetTitle(Resource.String.Error);
                Error.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "DespatchListActivity"));
                Error.Show();
            }
        }

        protected void LoadDetails() {
            try {
                string Setting = Settings.Setting("RDT_Despatch_Days_Ahead");
                // A missing or non-numeric setting falls back to one day ahead.
                int DayCount; if (!int.TryParse(Setting, out DayCount)) DayCount = 1;

                // The status filter is the IDs of the Despatch NEW and PROGRESS statuses, joined
                // by a comma.
                StringBuilder sbStatuses = new StringBuilder();
                sbStatuses.Append(Status.Load("NEW", "Despatch").ID.ToString());
                sbStatuses.Append(",");
                sbStatuses.Append(Status.Load("PROGRESS", "Despatch").ID.ToString());

                lstDespatches = new List<TwoLineData>();

                DateTime Start = DateTime.Now.Date;
                // End is the last second of the day DayCount days after today. With DayCount 1 the
                // range runs from today 00:00:00 to tomorrow 23:59:59.
                DateTime End = DateTime.Now.Date.AddDays(DayCount + 1).AddSeconds(-1);

                foreach (PritaRia.Despatch.ListItem Item in PritaRia.Despatch.List(Start, End, sbStatuses.ToString())) {
                    // First line is "number | customer"; second line is "depot | required date" in
                    // the app's DateFormat resource.
                    lstDespatches.Add(new TwoLineData(Item.ID,
                                        string.Format("{0} | {1}", Item.Number, Item.CustomerName),
                                        string.Format("{0} | {1}", Item.DepotName, Item.RequiredDate.ToString(GetString(Resource.String.DateFormat)))));
                }
                
                // The notice is only added on top: the empty adapter is still set below, which
                // clears any rows from an earlier load.
                if (lstDespatches.Count == 0) {
                    RunOnUiThread(delegate {
                        Android.App.AlertDialog.Builder NoDespatches = new Android.App.AlertDialog.Builder(this);
                        NoDespatches.SetTitle(Resource.String.despatches_listTitle);
                        NoDespatches.SetMessage(Resource.String.despatches_nodespatches);
                        NoDespatches.Show();
                    });
                }

                TwoLineListAdapter ListAdapter = new TwoLineListAdapter(this, lstDespatches);

                RunOnUiThread(delegate {
                    ListView lstViewDespatches = FindViewById<ListView>(Resource.Id.lstViewDespatches);
                    lstViewDespatches.Adapter = ListAdapter;
                });
            } catch (System.Exception ex) {
                RunOnUiThread(delegate {
                    Android.App.AlertDialog.Builder Error = new Android.App.AlertDialog.Builder(this);
                    Error.SetTitle(Resource.String.Error);
                    Error.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "DespatchListActivity.LoadDetails"));
                    Error.Show();
                });
            }
        }

        /// <summary>
        /// The row view's tag holds the despatch ID as text; a tag that is not a Guid lands in the
        /// catch.
        /// </summary>
        void lstViewDespatches_Click(object sender, AdapterView.ItemClickEventArgs e) {
            try {
                Guid despatchID = new Guid(e.View.Tag.ToString());

                Intent DespatchIntent = new Intent(this, typeof(DespatchLinesActivity));
                DespatchIntent.PutExtra("CurrentUser", JsonConvert.SerializeObject(CurrentUser));
                DespatchIntent.PutExtra("Despatch", JsonConvert.SerializeObject(despatchID));
                // Started without a request code, so no result comes back here. This list is
                // reloaded straight away on a worker thread instead.
                this.StartActivity(DespatchIntent);

                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.app_name), GetString(Resource.String.PleaseWait));

                new System.Threading.Thread(new System.Threading.ThreadStart(delegate {
                    LoadDetails();

                    Progress.Hide();
                })).Start();
            } catch (System.Exception ex) {
                Android.App.AlertDialog.Builder Error = new Android.App.AlertDialog.Builder(this);
                Error.SetTitle(Resource.String.Error);
                Error.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "DespatchListActivity.lstViewDespatches_Click"));
                Error.Show();
            }
        }

    }
}
