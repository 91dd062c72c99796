/*
 * Drives the pallet details, move, split and book-in screens through the AppTest helpers, then
 * checks the server's records through Pallet and Server.Data. Open logs in and taps a menu button.
 * Each test then types a pallet number, searches, and either acts on the shown pallet or checks
 * the refusal dialog. Several refusal tests search a valid pallet first, so the hidden action
 * button proves the refusal clears the earlier result. Printed labels are collected in
 * Server.Data.Labels and matched against the field text Label builds.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using PritaRia;
using Xunit;

namespace Tests
{
    public class PalletTests : AppTest
    {
        private string Open(string button)
        {
            LogIn();
            return Do("tap " + button);
        }

        /// <summary>
        /// Field text for the pallet line of a printed label, wrapped in the ZPL field markers ^FD
        /// and ^FS.
        /// </summary>
        private static string Label(int number) => "^FDPallet " + number + "^FS";

        [Fact]
        public void DetailsShowThePalletAndItsParent()
        {
            Open("buttonPalletDetails");
            Do("type PalletDetails_Search_txtPalletNumber 1010");
            string screen = Do("tap PalletDetails_Search_btnSearch");
            Assert.Contains("PalletDetails_lblPalletNumber [TextView]: 1010", screen);
            Assert.Contains("PalletDetails_lblSupplier [TextView]: Orchard Farms", screen);
            Assert.Contains("PalletDetails_lblProductCode [TextView]: APL01", screen);
            Assert.Contains("PalletDetails_lblProductName [TextView]: Gala Apples 12x1kg", screen);
            Assert.Contains("PalletDetails_lblCurrentQuantity [TextView]: 10", screen);
            Assert.Contains("PalletDetails_lblLocation [TextView]: Cold Store 1", screen);
            Assert.Contains("PalletDetails_lblStatus [TextView]: On stock", screen);
            Assert.Contains("PalletDetails_lblQAStatus [TextView]: Green", screen);
            // Pallet 1010 has 1001 as its parent, shown as a button. Tapping it loads 1001, which
            // has no parent, so the button is hidden.
            Assert.Contains("PalletDetails_btnParentPallet [Button]: 1001", screen);
            screen = Do("tap PalletDetails_btnParentPallet");
            Assert.Contains("PalletDetails_lblPalletNumber [TextView]: 1001", screen);
            Assert.Contains("PalletDetails_btnParentPallet [Button] (hidden)", screen);
        }

        [Fact]
        public void DetailsOfProductionAndOffStockPallets()
        {
            Open("buttonPalletDetails");
            Do("type PalletDetails_Search_txtPalletNumber 1003");
            string screen = Do("tap PalletDetails_Search_btnSearch");
            // A production pallet shows its order number in the supplier field and its line as its
            // location; an off-stock pallet shows no location.
            Assert.Contains("PalletDetails_lblSupplier [TextView]: Order: 5001", screen);
            Assert.Contains("PalletDetails_lblLocation [TextView]: Line 1", screen);
            Do("type PalletDetails_Search_txtPalletNumber 1005");
            screen = Do("tap PalletDetails_Search_btnSearch");
            Assert.Contains("PalletDetails_lblStatus [TextView]: Off stock", screen);
            Assert.Contains("PalletDetails_lblLocation [TextView]: \n", screen.Replace("\r", ""));
        }

        [Theory]
        [InlineData("abc")]
        [InlineData("99999")]
        public void DetailsOfNoPallet(string number)
        {
            Open("buttonPalletDetails");
            Do("type PalletDetails_Search_txtPalletNumber " + number);
            // Text that is not a number and an unknown number give the same dialog.
            Assert.Contains("-- dialog: Pallet not found | No pallet has this number", Do("tap PalletDetails_Search_btnSearch"));
        }

        [Fact]
        public void DetailsSayAServiceThatFails()
        {
            Open("buttonPalletDetails");
            Do("type PalletDetails_Search_txtPalletNumber 1001");
            ServiceDown();
            // After the error is dismissed, no other dialog remains.
            Assert.Contains("-- dialog: Error | Web Service Response Error (503", Do("tap PalletDetails_Search_btnSearch"));
            Assert.DoesNotContain("-- dialog", Do("dialog ok"));
        }

        [Fact]
        public void MoveToAColdStoreALineAndNoStock()
        {
            Open("buttonPalletMove");
            Do("type palletedit_search_edittext 1001");
            string screen = Do("tap search");
            Assert.Contains("palletedit_location [TextView]: Cold Store 1", screen);
            // Both spinners start with a prompt entry at position 0, so picking 2 chooses Holding
            // Area, the second real store.
            Assert.Contains("spnLocationStores [Spinner]: (1) Cold Store 1 of Select cold store, Cold Store 1, Holding Area", screen);
            Assert.Contains("spnLocationLines [Spinner]: (0) Select production line", screen);
            Do("pick spnLocationStores 2");
            Assert.Contains("-- dialog: Pallet moved | Pallet 1001 moved to cold store Holding Area", Do("tap palletedit_movepallet_button"));
            // The move stores the chosen cold store's ID on the pallet.
            Assert.Equal("c0000000-0000-0000-0000-000000000002", Pallet.Load(1001).ColdStore.ToString());
            Do("dialog ok");

            // The pallet is searched again before each move so the screen reads its new place.
            Do("type palletedit_search_edittext 1001");
            Do("tap search");
            Do("pick spnLocationLines 2");
            Assert.Contains("moved to production line Line 2", Do("tap palletedit_movepallet_button"));
            Pallet moved = Pallet.Load(1001);
            // Moving to a line clears the cold store. Picking the lines spinner's prompt entry
            // then moves the pallet to no stock and clears the line too.
            Assert.Equal(System.Guid.Empty, moved.ColdStore);
            Assert.Equal("d0000000-0000-0000-0000-000000000002", moved.ProductionLine.ToString());
            Do("dialog ok");

            Do("type palletedit_search_edittext 1001");
            Do("tap search");
            Do("pick spnLocationLines 0");
            Assert.Contains("moved to no stock", Do("tap palletedit_movepallet_button"));
            Assert.Equal(System.Guid.Empty, Pallet.Load(1001).ProductionLine);
            // Each move writes one log message, in the order the moves were made.
            Assert.Equal(new[] { "Moved to cold store Holding Area", "Moved to production line Line 2", "Moved to no stock" },
                Server.Data["PalletLog"].Select(l => (string)l["Message"]));
        }

        [Theory]
        [InlineData("1005", "The pallet is off stock")]
        [InlineData("1004", "The pallet is not booked in yet")]
        [InlineData("99999", "Pallet not found")]
        public void MoveRefusesUnusablePallets(string number, string message)
        {
            Open("buttonPalletMove");
            // A valid pallet is searched first, so the hidden move button shows that a refused
            // search clears it.
            Do("type palletedit_search_edittext 1001");
            Do("tap search");
            Do("type palletedit_search_edittext " + number);
            string screen = Do("tap search");
            Assert.Contains("-- dialog: Invalid operation | " + message, screen);
            Assert.Contains("palletedit_movepallet_button [Button] (hidden)", screen);
        }

        [Fact]
        public void SplitMakesANewPalletAndPrintsItsLabel()
        {
            Open("buttonPalletSplit");
            Do("type txtPalletSplit_PalletNumber 1001");
            string screen = Do("tap btnPalletSplit_Search");
            // Pallet 1001 holds 40, so the picker runs from 1 to 39 and cannot take the whole
            // pallet.
            Assert.Contains("numPalletSplit_Quantity [NumberPicker]: 1 (1..39)", screen);
            Assert.Contains("lblPalletSplit_Location [TextView]: Cold Store 1", screen);
            Do("type numPalletSplit_Quantity 15");
            // Splitting 15 makes pallet 1017, leaves 25 on 1001 and links the new pallet back to
            // it.
            Assert.Contains("-- dialog: Done | 15 moved to new pallet 1017", Do("tap btnPalletSplit_Split"));
            Assert.Equal(25, Pallet.Load(1001).CurrentQuantity);
            Assert.Equal(Pallet.Load(1001).ID, Pallet.Load(1017).ParentPallet);
            // One print job holding two label formats is sent. Splitting on ^XA gives one more
            // piece than there are formats, so 3 pieces means 2 labels, one of them for 1017.
            string label = Assert.Single(Server.Data.Labels);
            Assert.Contains(Label(1017), label);
            Assert.Equal(2, label.Split("^XA").Length - 1);
        }

        [Theory]
        [InlineData("1015", "Information | This pallet has too little quantity to split")]
        [InlineData("1005", "Information | The pallet is off stock")]
        [InlineData("99999", "Information | Pallet not found")]
        public void SplitRefusesPalletsItCannotSplit(string number, string message)
        {
            Open("buttonPalletSplit");
            // The earlier valid search means the hidden split button shows the refusal clears it;
            // 1015 holds too little to split.
            Do("type txtPalletSplit_PalletNumber 1001");
            Do("tap btnPalletSplit_Search");
            Do("type txtPalletSplit_PalletNumber " + number);
            string screen = Do("tap btnPalletSplit_Search");
            Assert.Contains("-- dialog: " + message, screen);
            Assert.Contains("btnPalletSplit_Split [Button] (hidden)", screen);
        }

        [Fact]
        public void SplitOpenedWithAPalletNumberStartsWithIt()
        {
            LogIn();
            // Started with a PalletNumber extra, the split screen fills in that number; the
            // CurrentUser extra is copied from the menu that LogIn opened.
            Android.Content.Intent split = new Android.Content.Intent(Android.App.Application.Context, typeof(LorlaNex.Activities.PalletDetails.PalletSplitActivity));
            split.PutExtra("CurrentUser", AndroidHost.Phone.Top.Intent.GetStringExtra("CurrentUser")).PutExtra("PalletNumber", "1002");
            AndroidHost.Phone.StartActivity(split, null, -1);
            Assert.Contains("txtPalletSplit_PalletNumber [EditText]: 1002", Do("wait"));
        }

        [Fact]
        public void BookInPutsANewPalletOnStock()
        {
            Open("buttonPalletBookInByPallet");
            Do("type editText1 1004");
            string screen = Do("tap buttonSearch");
            // The actual-quantity field starts at the pallet's original quantity of 30.
            Assert.Contains("editTextActualQuantity [EditText]: 30", screen);
            Do("type editTextActualQuantity 28");
            Do("check checkBoxSecondClass");
            screen = Do("tap buttonSave");
            // Saving shows a toast and puts the pallet on stock at 28, marked second class, with a
            // booked-in date. It also logs both quantities, writes one PalletSource row for the
            // pallet and prints one label.
            Assert.Contains("-- toast: Pallet 1004 booked in", screen);
            Pallet booked = Pallet.Load(1004);
            Assert.Equal("ONSTOCK", Status.Load(booked.Status).Code);
            Assert.Equal(28, booked.CurrentQuantity);
            Assert.True(booked.SecondClass);
            Assert.NotNull(booked.BookedInDate);
            Assert.Equal("Booked in with quantity 28 (original 30)", (string)Server.Data["PalletLog"].Single()["Message"]);
            Assert.Equal(booked.ID, (System.Guid)Server.Data["PalletSource"].Single()["Pallet"]);
            Assert.Contains(Label(1004), Assert.Single(Server.Data.Labels));
        }

        /// <summary>
        /// With an original quantity of 30, an actual of 60 is exactly twice it and is refused, so
        /// the limit is strict.
        /// </summary>
        [Theory]
        [InlineData("1001", null, "Cannot book in | Only a new pallet can be booked in")]
        [InlineData("abc", null, "Cannot book in | Pallet not found")]
        [InlineData("1004", "x", "The actual quantity is not a number")]
        [InlineData("1004", "60", "The actual quantity must be less than twice the original quantity")]
        public void BookInRefusals(string number, string actual, string message)
        {
            Open("buttonPalletBookInByPallet");
            Do("type editText1 " + number);
            string screen = Do("tap buttonSearch");
            // With no actual quantity, the refusal comes from the search; otherwise it comes from
            // saving the typed quantity.
            if (actual != null)
            {
                Do("type editTextActualQuantity " + actual);
                screen = Do("tap buttonSave");
            }
            Assert.Contains(message, screen);
        }

        [Fact]
        public void BookInRefusesAPalletOfNoQuantity()
        {
            // Zero quantity is set directly on the server row before the search, which then
            // refuses the pallet.
            Server.Data.Find("Pallet", p => (int)p["Number"] == 1004)["CurrentQuantity"] = 0;
            Open("buttonPalletBookInByPallet");
            Do("type editText1 1004");
            Assert.Contains("The pallet quantity is zero", Do("tap buttonSearch"));
        }
    }
}
