/*
 * Exercises the PritaRia data classes directly against the server behind Server.Data. It covers
 * loading records by ID, number or code, filtered lists, saving and splitting pallets, the
 * oldest-pallet lookup, logging, settings, users and the licence lookup. Several tests expect
 * exact fixture numbers, such as pallet 1001 holding 40 or the next new pallet being 1017, so they
 * rely on each test starting from the same data. Failures are checked as thrown Exceptions whose
 * messages carry the service or lookup error text.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using PritaRia;
using Xunit;

namespace Tests
{
    public class DataLibraryTests : ServerTest
    {
        /// <summary>
        /// Product ID of the apples that the saved pallet and every OldestValidDepotDatePallet call
        /// below use.
        /// </summary>
        private static readonly Guid Apples = Guid.Parse("b0000000-0000-0000-0000-000000000001");

        [Fact]
        public void RecordsLoadByIdNumberAndCode()
        {
            // A lookup by pallet number and a lookup by the returned ID must reach the same
            // record; this is checked both ways.
            Pallet byNumber = Pallet.Load(1001);
            Assert.Equal(40, byNumber.CurrentQuantity);
            Assert.Equal(1001, Pallet.Load(byNumber.ID).Number);
            // An unknown number returns a record whose ID is Guid.Empty rather than null or an
            // exception, so callers test the ID. An unknown status code throws instead, as the
            // assertions below show.
            Assert.Equal(Guid.Empty, Pallet.Load(99999).ID);
            // Status codes and record types are matched without regard to case: "onstock" with
            // "PALLET" finds the status whose Code reads back as "ONSTOCK".
            Status onStock = Status.Load("onstock", "PALLET");
            Assert.Equal(byNumber.Status, onStock.ID);
            Assert.Equal("ONSTOCK", Status.Load(onStock.ID).Code);
            Exception unknown = Assert.Throws<Exception>(() => Status.Load("LOST", "Pallet"));
            Assert.Contains("Unknown status", unknown.Message);
        }

        [Fact]
        public void ListsApplyTheirFilters()
        {
            // The status filter is one comma-joined string of status IDs, here the NEW and
            // PROGRESS consignment statuses.
            string open = Status.Load("NEW", "Consignment").ID + "," + Status.Load("PROGRESS", "Consignment").ID;
            var consignments = Consignment.List(open, DateTime.Now.AddDays(-5), DateTime.Now.AddDays(5));
            Assert.Equal(new[] { 2001, 2002 }, consignments.Select(c => c.Number).OrderBy(n => n));
            Assert.Equal("Orchard Farms", consignments[0].Supplier);
            // Moving the start of the window from five days back to one day back drops one of the
            // two open consignments.
            Assert.Single(Consignment.List(open, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(5)));

            string despatches = Status.Load("NEW", "Despatch").ID + "," + Status.Load("PROGRESS", "Despatch").ID;
            // Today.AddDays(2).AddSeconds(-1) is 23:59:59 tomorrow, so this window covers only
            // today and tomorrow. With the open-status filter that leaves 3001, while the
            // three-day window with no filter also returns 3002.
            Assert.Equal(new[] { 3001 }, Despatch.List(DateTime.Today, DateTime.Today.AddDays(2).AddSeconds(-1), despatches).Select(d => d.Number));
            Assert.Equal(new[] { 3001, 3002 }, Despatch.List(DateTime.Today, DateTime.Today.AddDays(3)).Select(d => d.Number).OrderBy(n => n));
            // The names must come back in this order, so the assertion also fixes the list's
            // ordering.
            Assert.Equal(new[] { "Cold Store 1", "Holding Area" }, ColdStore.List(true).Select(c => c.Name));
            // Detail lines are listed by the consignment's ID, not by its number.
            Assert.Equal(2, Consignment_Detail.List(consignments.First(c => c.Number == 2001).ID).Count);
        }

        [Fact]
        public void PalletSaveInsertsThenUpdates()
        {
            User user = User.Load("wendy.worker");
            // Save returns the stored record with its ID and Number filled in; a record with no ID
            // is inserted.
            Pallet saved = new Pallet { Product = Apples, OriginalQuanity = 5, CurrentQuantity = 5, Status = Status.Load("ONSTOCK", "Pallet").ID }.Save(user);
            Assert.NotEqual(Guid.Empty, saved.ID);
            Assert.Equal(1017, saved.Number);
            saved.CurrentQuantity = 3;
            // Saving again once the ID is set updates the same pallet rather than adding one, and
            // the user passed in becomes LastModifiedBy.
            saved.Save(user);
            Assert.Equal(3, Pallet.Load(1017).CurrentQuantity);
            Assert.Equal(user.ID, Pallet.Load(1017).LastModifiedBy);
        }

        [Fact]
        public void SplitTakesTheQuantityOntoANewChildPallet()
        {
            // Taking 15 from pallet 1001's 40 makes child pallet 1017 holding 15, which points
            // back through ParentPallet, and leaves 25 on the source.
            Pallet made = Pallet.Load(1001).Split(User.Load("wendy.worker"), 15);
            Assert.Equal(1017, made.Number);
            Assert.Equal(15, made.CurrentQuantity);
            Assert.Equal(Pallet.Load(1001).ID, made.ParentPallet);
            Assert.Equal(25, Pallet.Load(1001).CurrentQuantity);
            // Asking for all 25 that remain throws, so a split must leave some quantity on the
            // source.
            Assert.Throws<Exception>(() => Pallet.Load(1001).Split(User.Load("wendy.worker"), 25));
        }

        [Fact]
        public void OldestValidDepotDatePalletIsTheEarliestStillValid()
        {
            // With no second argument and a date of tomorrow, the earliest valid apple pallet is
            // 1002. Setting the second argument nine days ahead gives 1001 instead. A date thirty
            // days out leaves no valid pallet, and the call returns null rather than an empty
            // record.
            Assert.Equal(1002, Pallet.OldestValidDepotDatePallet(Apples, null, DateTime.Today.AddDays(1)).Number);
            Assert.Equal(1001, Pallet.OldestValidDepotDatePallet(Apples, DateTime.Today.AddDays(9), DateTime.Today).Number);
            Assert.Null(Pallet.OldestValidDepotDatePallet(Apples, null, DateTime.Today.AddDays(30)));
        }

        [Fact]
        public void AServiceThatFailsRaisesItsErrorInsteadOfAnEmptyRecord()
        {
            // From ServiceDown on, the web service answers with status 503. Each call below must
            // throw with that status in its message rather than hand back a blank record.
            ServiceDown();
            Action[] calls =
            {
                () => Pallet.OldestValidDepotDatePallet(Apples, null, DateTime.Today),
                () => new Pallet_Source().Load(Guid.NewGuid()),
                () => Consignment_Detail.Load(Guid.NewGuid()),
                () => new Despatch_Pallet { ID = Guid.NewGuid() }.Delete(),
            };
            Assert.All(calls, call => Assert.Contains("Web Service Response Error (503", Assert.Throws<Exception>(call).Message));
        }

        [Fact]
        public void LogIsStored()
        {
            Pallet.Load(1001).Log(User.Load("wendy.worker"), "Counted", "Stock check");
            // The log call writes exactly one PalletLog row, and the topic argument is stored
            // under the field Toipc.
            JObject log = Server.Data["PalletLog"].Single();
            Assert.Equal("Counted", (string)log["Message"]);
            Assert.Equal("Stock check", (string)log["Toipc"]);
        }

        [Fact]
        public void SettingsAndServerTime()
        {
            // Settings come back as strings, even numeric ones.
            Assert.Equal("3", Settings.Setting("RDT_Despatch_Days_Ahead"));
            Assert.Contains("Setting Not Defined.", Assert.Throws<Exception>(() => Settings.Setting("No_Such_Setting")).Message);
            // Only a minute either side of the local clock is asserted, which leaves room for
            // clock difference and run time.
            Assert.InRange(WELTERA_Functions.CurrentDateTime(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void UserLoadsWithRolesAndPasswordsAreChecked()
        {
            // The mixed case and trailing space in this username still find the supervisor, so the
            // lookup tolerates both.
            User supervisor = User.Load("Sam.Super ");
            Assert.Contains("SUPERVISOR", supervisor.Roles);
            // Roles and AdminRoles are separate lists; a supervisor has no admin roles.
            Assert.Empty(supervisor.AdminRoles);
            Assert.Contains("ADMIN", User.Load("admin.strator").AdminRoles);
            Assert.Equal(Guid.Empty, User.Load("nobody").ID);
            // Password checks are case-sensitive: the same password with a lower-case first letter
            // fails.
            Assert.True(new MiteMex.User(supervisor.ID).ValidatePassword("Super123"));
            Assert.False(new MiteMex.User(supervisor.ID).ValidatePassword("super123"));
            Assert.True(new MiteMex.User(User.Load("wendy.worker").ID).ValidatePassword("Worker123"));
            Assert.False(new MiteMex.User(User.Load("gary.gone").ID).ValidatePassword("Gone123"));
        }

        [Fact]
        public void LicenceLookUpIsRefused()
        {
            // The licence lookup refuses these codes, and the thrown message carries the localised
            // AccessCodesIncorrect text.
            Exception refused = Assert.Throws<Exception>(() => Licensed_Modules.GetAPIAddressByCodes("ACME", "1234"));
            Assert.Contains(PritaRia.Localistaion.Strings.AccessCodesIncorrect, refused.Message);
        }
    }
}
