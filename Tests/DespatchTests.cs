/*
 * Drives the despatch screens through the AppTest helpers, where Do sends a command such as tap,
 * type, row or dialog and returns the resulting screen as text. The tests then search that text
 * for widgets, list rows and dialogs. A typical path logs in, opens the despatch list, picks a
 * despatch and a line, scans a pallet number and saves. Afterwards the server's records are
 * checked through the PritaRia classes and Server.Data. Settings are changed by editing the
 * server's Settings rows directly, and ServiceDown makes the web service fail so that error
 * dialogs can be checked at each stage.
 */
using System;
using System.Linq;
using AndroidHost;
using Newtonsoft.Json.Linq;
using PritaRia;
using Xunit;

namespace Tests
{
    public class DespatchTests : AppTest
    {
        /// <summary>
        /// Detail-line IDs from the fixtures. LineOf3002 is the first line of despatch 3002, which
        /// list row 1 opens. AppleLineOf3001 is the first line of despatch 3001, the apple line
        /// that row 0 opens.
        /// </summary>
        private static readonly Guid LineOf3002 = Guid.Parse("30000000-0000-0000-0000-000000000103");
        private static readonly Guid AppleLineOf3001 = Guid.Parse("30000000-0000-0000-0000-000000000101");

        /// <summary>
        /// The argument is a row index in the despatch list, not a despatch number: with the
        /// fixture dates, 0 opens 3001 and 1 opens 3002.
        /// </summary>
        private string OpenLines(int despatch)
        {
            LogIn();
            Do("tap buttonDespatch");
            return Do("row lstViewDespatches " + despatch);
        }

        /// <summary>
        /// Types the pallet number into the search box and searches, returning the screen or dialog
        /// that follows.
        /// </summary>
        private string Scan(string number)
        {
            Do("type despatch_palletNumber " + number);
            return Do("tap btnSearch");
        }

        /// <summary>
        /// Changes a setting by editing its Settings row on the server, so it only affects screens
        /// that read settings afterwards.
        /// </summary>
        private void Setting(string name, string value) => Server.Data.Find("Settings", s => (string)s["Name"] == name)["Value"] = value;

        [Fact]
        public void ListShowsTheDespatchesDueAndOpensTheirLines()
        {
            LogIn();
            string list = Do("tap buttonDespatch");
            // Each list row reads index, despatch number, customer, depot and due date formatted
            // dd/MM/yyyy; despatch 3001 is due tomorrow.
            Assert.Contains("[0] 3001 | Fresh Mart | North DC | " + DateTime.Today.AddDays(1).ToString("dd/MM/yyyy"), list);
            Assert.Contains("[1] 3002 | Fresh Mart", list);
            // Despatch 3003 must be left out of the list.
            Assert.DoesNotContain("3003", list);
            string lines = Do("row lstViewDespatches 0");
            Assert.StartsWith("== DespatchLinesActivity ==", lines);
            // A line shows the product, despatched over required quantity, tray and pallet type,
            // with None where the line has neither.
            Assert.Contains("[0] Gala Apples 12x1kg | 0/100 | Tray: Euro tray | Pallet type: Euro pallet", lines);
            Assert.Contains("[1] Raw Apples | 0/50 | Tray: None | Pallet type: None", lines);
            // With Despatch_Qty_IsDecimal on, a part quantity of 12.5 shows as 12.5. The lines
            // screen is reopened because it reads quantities when it opens.
            Setting("Despatch_Qty_IsDecimal", "TRUE");
            Server.Data.ById("DespatchDetail", AppleLineOf3001)["DespatchedQuantity"] = 12.5m;
            Do("back");
            Assert.Contains("[0] Gala Apples 12x1kg | 12.5/100", Do("row lstViewDespatches 0"));
        }

        [Fact]
        public void NothingDueOrNothingLeftIsSaid()
        {
            // With zero days ahead no despatch falls due, so the list screen says so in a dialog
            // instead of showing rows.
            Setting("RDT_Despatch_Days_Ahead", "0");
            LogIn();
            Assert.Contains("-- dialog: Despatches | No open despatches are due", Do("tap buttonDespatch"));
            Do("dialog ok");
            Do("back");
            Setting("RDT_Despatch_Days_Ahead", "3");
            // Once every line is fully despatched, despatch 3001 is still listed, but opening it
            // reports nothing left to load.
            Server.Data["DespatchDetail"].ForEach(d => d["DespatchedQuantity"] = d["QuantityRequired"]);
            Do("tap buttonDespatch");
            Assert.Contains("-- dialog: Nothing to show | This despatch has no lines left to load", Do("row lstViewDespatches 0"));
        }

        [Fact]
        public void LoadingAPalletThatFillsTheLineReturnsToTheLines()
        {
            // Row 1 is despatch 3002, and its first line is LineOf3002.
            OpenLines(1);
            string screen = Do("row lstDespatchLine_DespatchLinesList 0");
            Assert.StartsWith("== DespatchPalletActivity ==", screen);
            screen = Scan("1003");
            // After the scan, the screen shows the pallet number, its source and line, and a
            // location picker from 1 to 30 that starts at 1.
            Assert.Contains("despatchpallet_packnumber [TextView]: 1003", screen);
            Assert.Contains("despatchpallet_packsource [TextView]: Production: 5001", screen);
            Assert.Contains("despatchpallet_egcsource [TextView]: Line 1", screen);
            Assert.Contains("despatchpallet_location [NumberPicker]: 1 (1..30)", screen);
            // The picked location is stored as the Position of the DespatchPallet row.
            Do("type despatchpallet_location 7");
            screen = Do("tap btnSave");
            // When the pallet fills the line, the screen goes straight back to the lines with no
            // dialog.
            Assert.StartsWith("== DespatchLinesActivity ==", screen);
            Assert.DoesNotContain("-- dialog", screen);

            // Loading writes a DespatchPallet row tying the pallet to the line and takes the
            // pallet off stock. It logs the quantity despatched before, here 0, and raises the
            // line's DespatchedQuantity to 20. It also moves the despatch header to READY with
            // TimeLoaded set.
            Pallet pallet = Pallet.Load(1003);
            JObject loaded = Server.Data.Find("DespatchPallet", d => (Guid)d["Pallet"] == pallet.ID);
            Assert.Equal(7, (int)loaded["Position"]);
            Assert.Equal(LineOf3002, (Guid)loaded["LineID"]);
            Assert.Equal("OFFSTOCK", Status.Load(pallet.Status).Code);
            Assert.Equal("Loaded on despatch line (despatched before: 0)", (string)Server.Data["PalletLog"].Single()["Message"]);
            Assert.Equal(20, Despatch_Detail.Load(LineOf3002).DespatchedQuantity);
            Despatch header = Despatch.Load(Despatch_Detail.Load(LineOf3002).HeaderID);
            Assert.Equal("READY", Status.Load(header.Status).Code);
            Assert.NotEqual(default, header.TimeLoaded);
        }

        [Fact]
        public void LoadingAPalletThatLeavesMoreToLoadSaysSoAndTiesItsRelease()
        {
            // Pallet 1011 brings the apple line of 3001 to 40 out of 100. A Success dialog is
            // shown, the header stays in PROGRESS, and the pallet's positive release is tied to
            // that line.
            OpenLines(0);
            Do("row lstDespatchLine_DespatchLinesList 0");
            Scan("1011");
            Assert.Contains("-- dialog: Success | Pallet loaded", Do("tap btnSave"));
            Assert.Equal(40, Despatch_Detail.Load(AppleLineOf3001).DespatchedQuantity);
            Assert.Equal("PROGRESS", Status.Load(Despatch.Load(Despatch_Detail.Load(AppleLineOf3001).HeaderID).Status).Code);
            Assert.Equal(AppleLineOf3001, QA_Positive_Release_Header.FromPallet(Pallet.Load(1011)).DespatchLineID);
        }

        [Fact]
        public void AServiceThatFailsIsSaidWhileLoading()
        {
            LogIn();
            Do("tap buttonDespatch");
            // The service fails just before the lines load, so the lines screen opens with an
            // Error dialog.
            ServiceDown();
            string screen = Do("row lstViewDespatches 0");
            Assert.StartsWith("== DespatchLinesActivity ==", screen);
            Assert.Contains("-- dialog: Error | Web Service Response Error (503", screen);
            // Pointing WebServiceURI back at the test server lets later steps reach it again. It
            // is restored before the two dialogs here are dismissed.
            Database_Connection.WebServiceURI = Server.Address;
            Do("dialog ok");
            Do("dialog ok");
            Do("back");
            Do("row lstViewDespatches 0");
            // A failure while opening a line shows a Message dialog rather than an Error dialog.
            ServiceDown();
            Assert.Contains("-- dialog: Message | Web Service Response Error (503", Do("row lstDespatchLine_DespatchLinesList 0"));
            Database_Connection.WebServiceURI = Server.Address;
            Do("dialog ok");
            Do("back");
            Do("row lstDespatchLine_DespatchLinesList 0");
            Scan("1011");
            // A failure on save shows the same kind of dialog, and once it is dismissed the pallet
            // screen stays open with no dialog.
            ServiceDown();
            Assert.Contains("-- dialog: Message | Web Service Response Error (503", Do("tap btnSave"));
            screen = Do("dialog ok");
            Assert.StartsWith("== DespatchPalletActivity ==", screen);
            Assert.DoesNotContain("-- dialog", screen);
        }

        [Theory]
        [InlineData(0, "abc", "Unable to load pallet | Unknown pallet")]
        [InlineData(0, "99999", "Unable to load pallet | Unknown pallet")]
        [InlineData(0, "1006", "Unable to load pallet | The pallet is already despatched")]
        [InlineData(0, "1005", "Unable to load pallet | The pallet is already on a despatch")]
        [InlineData(0, "1004", "Unable to load pallet | The pallet is not booked in yet")]
        [InlineData(0, "1014", "Unable to load pallet | The pallet is not the product of this line")]
        [InlineData(1, "1013", "Unable to load pallet | The pallet is not a finished product and cannot be despatched")]
        [InlineData(0, "1007", "Unable to load pallet | Pallet 1007 is in quarantine")]
        public void SearchRefusesPalletsThatCannotGo(int line, string number, string message)
        {
            OpenLines(0);
            Do("row lstDespatchLine_DespatchLinesList " + line);
            string screen = Scan(number);
            Assert.Contains("-- dialog: " + message, screen);
            // A refused pallet leaves the Save button hidden.
            Assert.Contains("btnSave [Button] (hidden)", screen);
        }

        [Fact]
        public void ExpiredPalletIsAskedOrRefusedAndAnOlderPalletIsAsked()
        {
            OpenLines(0);
            Do("row lstDespatchLine_DespatchLinesList 0");
            // Pallet 1008's depot date falls before the required date, so the app asks before
            // loading. Answering No clears the dialog and leaves Save hidden.
            string screen = Scan("1008");
            Assert.Contains("-- dialog: Error | The pallet depot date is before the required date. Load it anyway? [Yes] [No]", screen);
            screen = Do("dialog No");
            Assert.DoesNotContain("-- dialog", screen);
            Assert.Contains("btnSave [Button] (hidden)", screen);

            Scan("1008");
            // After Yes, the older still-valid pallet 1002 brings a second question, and a second
            // Yes loads 1008 with Save shown.
            screen = Do("dialog Yes");
            Assert.Contains("-- dialog: Error | Older pallet 1002 should go first. Load this pallet anyway? [Yes] [No]", screen);
            screen = Do("dialog Yes");
            Assert.Contains("despatchpallet_packnumber [TextView]: 1008", screen);
            Assert.Contains("btnSave [Button]: Save", screen);

            // Pallet 1001 also raises a question, and No leaves it unloaded.
            Scan("1001");
            Assert.DoesNotContain("packnumber [TextView]: 1001", Do("dialog No"));
            // Pallet 1002 is the oldest valid pallet itself, so no older-pallet question appears.
            screen = Scan("1002");
            Assert.Contains("despatchpallet_packnumber [TextView]: 1002", screen);
            Assert.DoesNotContain("Older pallet", screen);

            // With Despatch_DepotDate_HardExpire on, the message ends right after the sentence
            // with no load-anyway question, so the pallet is refused outright. Carriage returns
            // are removed so the line ending compares the same either way.
            Setting("Despatch_DepotDate_HardExpire", "TRUE");
            Assert.Contains("-- dialog: Error | The pallet depot date is before the required date\n", Scan("1008").Replace("\r", ""));
        }

        [Fact]
        public void PalletTooBigForTheLineOffersTheSplit()
        {
            OpenLines(0);
            Do("row lstDespatchLine_DespatchLinesList 0");
            // Pallet 1016 holds more than the line still needs. No stays on the pallet screen, and
            // Yes opens the split screen with 1016 already filled in.
            Assert.Contains("-- dialog: Unable to load pallet | The pallet holds more than the line still needs. Split it? [Yes] [No]", Scan("1016"));
            Assert.StartsWith("== DespatchPalletActivity ==", Do("dialog No"));
            Scan("1016");
            string split = Do("dialog Yes");
            Assert.StartsWith("== PalletSplitActivity ==", split);
            Assert.Contains("txtPalletSplit_PalletNumber [EditText]: 1016", split);
        }

        [Fact]
        public void PositiveReleaseIsCheckedWhenItsSettingIsOn()
        {
            // With PositiveReleaseBeforeFirstPalletLoaded on, a pallet needs a passed positive
            // release for this line. Pallet 1002 has none, 1012 has not passed, and 1011 is
            // refused while its release names the other despatch's line.
            Setting("PositiveReleaseBeforeFirstPalletLoaded", "TRUE");
            OpenLines(0);
            Do("row lstDespatchLine_DespatchLinesList 0");
            Assert.Contains("Unable to load pallet | The pallet has no positive release", Scan("1002"));
            Do("dialog ok");
            Assert.Contains("Unable to load pallet | The pallet has not passed positive release", Scan("1012"));
            Do("dialog ok");
            Server.Data["QAPositiveReleaseHeader"][0]["DespatchLineID"] = LineOf3002;
            Assert.Contains("Unable to load pallet | The pallet is released for another despatch line", Scan("1011"));
            Do("dialog ok");
            // Pointing the release back at this line lets 1011 load. Saving then writes one
            // PreDespatch row and two PreDespatch_Line rows.
            Server.Data["QAPositiveReleaseHeader"][0]["DespatchLineID"] = AppleLineOf3001;
            Assert.Contains("btnSave [Button]: Save", Scan("1011"));
            Do("tap btnSave");
            Assert.Single(Server.Data["PreDespatch"]);
            Assert.Equal(2, Server.Data["PreDespatch_Line"].Count);
        }

        [Fact]
        public void TemperatureAlertNeedsASupervisorAndTheOverrideIsLogged()
        {
            OpenLines(0);
            Do("row lstDespatchLine_DespatchLinesList 0");
            // Pallet 1009's active temperature alert opens a yes/no screen, and No returns to the
            // pallet screen without loading.
            string ask = Scan("1009");
            Assert.StartsWith("== YesNoDialogActivity ==", ask);
            Assert.Contains("txtView_Content [TextView]: The pallet has an active temperature alert. Ask a supervisor to override?", ask);
            Assert.StartsWith("== DespatchPalletActivity ==", Do("tap btnNo"));

            Scan("1009");
            // Yes opens the supervisor screen, and a valid supervisor with a reason gets the
            // pallet loaded.
            Assert.StartsWith("== SupervisorOverrideActivity ==", Do("tap btnYes"));
            Do("type txtSupervisorUsername sam.super");
            Do("type txtSupervisorPassword Super123");
            Do("type txtSupervisorOverrideReason Probe was faulty");
            string screen = Do("tap btnSubmitSupervisorOverride");
            Assert.StartsWith("== DespatchPalletActivity ==", screen);
            Assert.Contains("-- dialog: Success | Pallet loaded", screen);

            // The pallet goes off stock. The override is logged with Toipc "Override", the
            // despatch number and the reason, under the supervisor's user ID rather than the
            // logged-in worker's.
            Pallet pallet = Pallet.Load(1009);
            Assert.Equal("OFFSTOCK", Status.Load(pallet.Status).Code);
            JObject overridden = Server.Data["PalletLog"].Single(l => (string)l["Toipc"] == "Override");
            Assert.Equal("Despatch 3001: pallet loaded by supervisor override (Probe was faulty)", (string)overridden["Message"]);
            Assert.Equal(User.Load("sam.super").ID, (Guid)overridden["User"]);
        }
    }
}
