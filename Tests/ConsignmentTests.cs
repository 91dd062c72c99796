/*
 * Drives the consignment receiving flow end to end by typing, tapping and picking rows on the
 * device, then checks both the rendered screen text and the web service's data. The helpers chain
 * together: OpenList logs in and taps the book-in button, OpenReceive then picks the first
 * consignment and its first line, and Receive fills in quantity and pallet count and taps
 * Allocate. Tests change Server.Data before acting, and use ServiceDown to force service errors. A
 * screen is checked through its text: a header naming the activity, "id [type]: value" lines, list
 * rows as "[index] text", and dialogs as "-- dialog: title | message".
 */
using System;
using System.Linq;
using Android.App;
using AndroidHost;
using Newtonsoft.Json.Linq;
using PritaRia;
using Xunit;

namespace Tests
{
    public class ConsignmentTests : AppTest
    {
        /// <summary>
        /// The consignment detail the tests receive against; its QuantityReceived and status are
        /// read back after saving.
        /// </summary>
        private static readonly Guid Line = Guid.Parse("20000000-0000-0000-0000-000000000001");
        /// <summary>
        /// ColdStore expected on every pallet saved in ReceiveAllocateAndSave.
        /// </summary>
        private static readonly Guid HoldingArea = Guid.Parse("c0000000-0000-0000-0000-000000000002");

        private string OpenList()
        {
            LogIn();
            return Do("tap buttonPalletBookIn");
        }

        private string OpenReceive()
        {
            OpenList();
            Do("row lstViewConsignments 0");
            return Do("row lstViewConsignmentLines 0");
        }

        /// <summary>
        /// Fills both fields before tapping Allocate, so validation sees the pair together.
        /// </summary>
        private string Receive(string quantity, string pallets)
        {
            Do("type txtQuantity " + quantity);
            Do("type txtNumPallets " + pallets);
            return Do("tap btnAllocate");
        }

        [Fact]
        public void ListShowsOpenConsignmentsAndOpensTheirLines()
        {
            string today = DateTime.Today.ToString("dd/MM/yyyy");
            string list = OpenList();
            // The first row shows ordered three days ago and expected tomorrow, both in
            // dd/MM/yyyy. 2001 and 2002 are listed and 2003 must not be.
            Assert.Contains("[0] 2001 | Orchard Farms | Ordered : " + DateTime.Today.AddDays(-3).ToString("dd/MM/yyyy") + " | Expected: " + DateTime.Today.AddDays(1).ToString("dd/MM/yyyy"), list);
            Assert.Contains("[1] 2002 | Orchard Farms", list);
            Assert.DoesNotContain("2003", list);
            string lines = Do("row lstViewConsignments 0");
            Assert.StartsWith("== ConsignmentLinesActivity ==", lines);
            Assert.Contains("txtConsNo [TextView]: Consignment 2001", lines);
            Assert.Contains("[0] Conference Pears | Quantity 100 | Received 0", lines);
            Assert.DoesNotContain("Gala", lines);
        }

        [Fact]
        public void NothingOpenIsSaid()
        {
            // Marking every consignment COMPLETE leaves nothing to list, which raises the no-open
            // dialog.
            Server.Data["Consignment"].ForEach(c => c["Status"] = Server.Data.Status("COMPLETE", "Consignment")["ID"]);
            Assert.Contains("-- dialog: Search results | No open consignments found", OpenList());
            // One consignment is reopened while its line is fully received (100 of 100), so it is
            // listed but picking it finds no lines left.
            Server.Data["Consignment"][0]["Status"] = Server.Data.Status("NEW", "Consignment")["ID"];
            Server.Data.ById("ConsignmentDetail", Line)["QuantityReceived"] = 100;
            Do("dialog ok");
            Do("back");
            Do("tap buttonPalletBookIn");
            Assert.Contains("-- dialog: Information | No consignment lines are left to receive", Do("row lstViewConsignments 0"));
        }

        [Fact]
        public void ReceiveAllocateAndSave()
        {
            string receive = OpenReceive();
            Assert.StartsWith("== ConsignmentPalletActivity ==", receive);
            Assert.Contains("txtConsNum [TextView]: Consignment 2001", receive);
            Assert.Contains("txtProduct [TextView]: Conference Pears", receive);
            Assert.Contains("txtRemaining [TextView]: 100", receive);
            Do("type txtSuppDelNote DN-77");
            Do("check chkDeliveryVehicle");
            Do("check chkPalletsIntact");
            // 50 over 3 pallets is proposed as 18, 16 and 16: 3 × 16 = 48, and the 2 left over go
            // on the first pallet.
            string allocate = Receive("50", "3");
            Assert.StartsWith("== ConsignmentPalletAllocationActivity ==", allocate);
            Assert.Contains("lnlPallets.0 [TextView]: Tray 1", allocate);
            Assert.Contains("lnlPallets.1 [EditText]: 18.0", allocate);
            Assert.Contains("lnlPallets.3 [EditText]: 16.0", allocate);
            Assert.Contains("lblTrayTotal [TextView]: 50", allocate);

            // Raising the first pallet to 20 makes the total 52, drawn in red ({#FFFF0000}).
            // Setting it back to 18 restores 50 in black.
            Assert.Contains("lblAllocatedTotal [TextView]: 52.0 {#FFFF0000}", Do("type lnlPallets.1 20"));
            Assert.Contains("-- dialog: Error | Tray 1 is not a number", Do("type lnlPallets.1 x"));
            Do("dialog ok");
            Assert.Contains("lblAllocatedTotal [TextView]: 50.0 {#FF000000}", Do("type lnlPallets.1 18"));

            string lines = Do("tap btnSave");
            Assert.StartsWith("== ConsignmentLinesActivity ==", lines);
            Assert.Contains("[0] Conference Pears | Quantity 100 | Received 50", lines);
            Assert.DoesNotContain("-- dialog", lines);

            // One lot is created. Pallets 1017 to 1019 hold 18, 16 and 16, sit in HoldingArea,
            // point at that lot and line, and are ONSTOCK.
            JObject lot = Assert.Single(Server.Data["ConsignmentLot"]);
            Pallet[] made = new[] { 1017, 1018, 1019 }.Select(Pallet.Load).ToArray();
            Assert.Equal(new decimal[] { 18, 16, 16 }, made.Select(p => p.CurrentQuantity));
            Assert.All(made, p =>
            {
                Assert.Equal(HoldingArea, p.ColdStore);
                Assert.Equal((Guid)lot["ID"], p.Lot);
                Assert.Equal(Line, p.ConsignmentLine);
                Assert.Equal("ONSTOCK", Status.Load(p.Status).Code);
            });
            // One label per saved pallet, and the lines screen got Result.Ok back.
            Assert.Equal(3, Server.Data.Labels.Count);
            Assert.Equal(Result.Ok, Phone.LastResult.Code);
            Consignment_Detail detail = Consignment_Detail.Load(Line);
            Assert.Equal(50, detail.QuantityReceived);
            Assert.Equal("PROGRESS", Status.Load(detail.Status).Code);
            Consignment header = Consignment.Load(detail.HeaderID);
            Assert.Equal("PROGRESS", Status.Load(header.Status).Code);
            // Only the delivery-vehicle flag is true; QA_Packaging_Free_Of_Contaminents stays
            // false even though chkPalletsIntact was checked.
            Assert.True(header.QA_Delivery_Vehicle_Clean);
            Assert.False(header.QA_Packaging_Free_Of_Contaminents);
        }

        [Fact]
        public void ReceivingTheRestCompletesTheLineIntoTheProductsColdStore()
        {
            // Pointing the line at a different product changes the cold store the saved pallet
            // goes to.
            Server.Data.ById("ConsignmentDetail", Line)["ProductID"] = "b0000000-0000-0000-0000-000000000001";
            OpenReceive();
            // Receiving all 100 on one pallet marks both the line and its consignment COMPLETE.
            Receive("100", "1");
            Do("tap btnSave");
            Assert.Equal("c0000000-0000-0000-0000-000000000001", Pallet.Load(1017).ColdStore.ToString());
            Assert.Equal("COMPLETE", Status.Load(Consignment_Detail.Load(Line).Status).Code);
            Assert.Equal("COMPLETE", Status.Load(Consignment.Load(Consignment_Detail.Load(Line).HeaderID).Status).Code);
        }

        [Fact]
        public void AllocationThatDoesNotAddUpOrCannotBeSavedStaysToBeCorrected()
        {
            OpenReceive();
            Receive("50", "2");
            // 30 on the first of two pallets no longer adds up to 50, so the save is refused and
            // the allocation screen stays.
            Do("type lnlPallets.1 30");
            string screen = Do("tap btnSave");
            Assert.StartsWith("== ConsignmentPalletAllocationActivity ==", screen);
            Assert.Contains("-- dialog: Error | The allocated quantity does not equal the quantity to receive", screen);
            Assert.DoesNotContain("-- dialog", Do("dialog ok"));
            Do("type lnlPallets.1 25");
            // With the service down the save shows a 503 error and writes nothing: no lot, and
            // QuantityReceived is still 0.
            ServiceDown();
            Assert.Contains("-- dialog: Error | Web Service Response Error (503", Do("tap btnSave"));
            Assert.DoesNotContain("-- dialog", Do("dialog ok"));
            // Restoring the address lets the same screen save the corrected allocation, recording
            // 50.
            Database_Connection.WebServiceURI = Server.Address;
            Assert.Empty(Server.Data["ConsignmentLot"]);
            Assert.Equal(0, Consignment_Detail.Load(Line).QuantityReceived);
            Assert.StartsWith("== ConsignmentLinesActivity ==", Do("tap btnSave"));
            Assert.Equal(50, Consignment_Detail.Load(Line).QuantityReceived);
        }

        [Fact]
        public void AllocateAgainAfterAFailureTakesOnlyTheNewPalletsAndQuantity()
        {
            OpenReceive();
            JObject complete = Server.Data.Status("COMPLETE", "Consignment");
            // Without the COMPLETE status the allocate step fails. Allocating again afterwards
            // shows Tray 2 but no Tray 3, so the failed attempt added no pallets, and the save
            // records exactly 50.
            Server.Data["Status"].Remove(complete);
            Assert.Contains("Unknown status Complete of Consignment", Receive("50", "2"));
            Server.Data["Status"].Add(complete);
            Do("dialog ok");
            string allocate = Do("tap btnAllocate");
            Assert.Contains("Tray 2", allocate);
            Assert.DoesNotContain("Tray 3", allocate);
            Do("tap btnSave");
            Assert.Equal(50, Consignment_Detail.Load(Line).QuantityReceived);
        }

        [Fact]
        public void AServiceThatFailsIsSaidWhenAConsignmentIsOpened()
        {
            OpenList();
            ServiceDown();
            // Picking a consignment while the service is down leaves the list screen open with a
            // 503 warning.
            string screen = Do("row lstViewConsignments 0");
            Assert.StartsWith("== ConsignmentListActivity ==", screen);
            Assert.Contains("-- dialog: Warning | Web Service Response Error (503", screen);
        }

        /// <summary>
        /// Each refusal keeps the receive screen and shows a warning: a non-numeric quantity, an
        /// empty pallet count, 3 pallets for a quantity of 2, or a harvest date in the future.
        /// </summary>
        [Theory]
        [InlineData("x", "2", null, "Quantity is not a valid number")]
        [InlineData("50", "", null, "Pallets is not a valid number")]
        [InlineData("2", "3", null, "There are more pallets than the quantity")]
        [InlineData("50", "2", "2100-01-01", "The harvest date is in the future")]
        public void ReceiveRefusals(string quantity, string pallets, string harvest, string message)
        {
            OpenReceive();
            if (harvest != null) Do("type datHarvestDate " + harvest);
            string screen = Receive(quantity, pallets);
            Assert.Contains("-- dialog: Warning | " + message, screen);
            Assert.StartsWith("== ConsignmentPalletActivity ==", screen);
        }
    }
}
