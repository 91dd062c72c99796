/*
 * Drives the log-in, licence and shared dialog screens through the AppTest helpers. Do returns
 * each resulting screen as text, and Phone exposes the top activity, stored preferences and the
 * result an activity finished with. The tests check that refused licence codes store nothing and
 * that the log-in screen turns away bad credentials before opening the menu. They also check that
 * each menu button passes the user on, how the supervisor override screen checks its input and
 * reports back, and how the yes/no and progress dialogs show their texts.
 */
using Android.App;
using AndroidHost;
using Xunit;

namespace Tests
{
    public class LogInTests : AppTest
    {
        [Fact]
        public void LicenceCodesAreAskedOfTheLicenceServerWhichRefuses()
        {
            // Opening with null shows the licence screen. Refused codes keep the app on it and
            // store no CustomerCode in the LorlaNex_V1 preferences.
            Device.Open(null);
            Do("type txtCustomerCode ACME");
            Do("type txtAccessCode 1234");
            string screen = Do("tap btnLicenseCode_Submit");
            Assert.Contains("This QR Code is not valid here", screen);
            Assert.StartsWith("== APIAddressRequestActivity ==", screen);
            Assert.Null(Phone.Preferences("LorlaNex_V1").GetString("CustomerCode", null));
        }

        [Fact]
        public void LogInOpensTheMenuAndMistakesAreRefused()
        {
            Start();
            // Empty fields, an unknown user and a password differing only in case all give the
            // same failure message.
            Assert.Contains("Log in failed | Invalid username or password", Do("tap btnLogIn"));
            Do("dialog ok");
            Do("type txtUsername nobody");
            Do("type txtPassword Worker123");
            Assert.Contains("Log in failed | Invalid username or password", Do("tap btnLogIn"));
            Do("dialog ok");
            Do("type txtUsername wendy.worker");
            Do("type txtPassword worker123");
            Assert.Contains("Log in failed | Invalid username or password", Do("tap btnLogIn"));
            Do("dialog ok");
            Do("type txtPassword Worker123");
            string menu = Do("tap btnLogIn");
            Assert.StartsWith("== MainMenuActivity ==", menu);
            // A good log-in opens the main menu with a toast and no dialog.
            Assert.Contains("-- toast: Logged in", menu);
            Assert.DoesNotContain("-- dialog", menu);
            // Logging off returns to the log-in screen with both fields empty; a newline straight
            // after the colon means the field text is blank.
            string login = Do("tap buttonLogOff");
            Assert.StartsWith("== MainActivity ==", login);
            Assert.Contains("txtUsername [EditText]: \n", login.Replace("\r", ""));
            Assert.Contains("txtPassword [EditText]: \n", login.Replace("\r", ""));
        }

        [Theory]
        [InlineData("buttonPalletDetails", "PalletDetailsActivity")]
        [InlineData("buttonPalletMove", "PalletMoveActivity")]
        [InlineData("buttonPalletSplit", "PalletSplitActivity")]
        [InlineData("buttonDespatch", "DespatchListActivity")]
        [InlineData("buttonPalletBookIn", "ConsignmentListActivity")]
        [InlineData("buttonPalletBookInByPallet", "PalletBookInActivity")]
        public void MenuButtonsOpenTheirScreenWithTheUser(string button, string activity)
        {
            LogIn();
            Assert.StartsWith("== " + activity + " ==", Do("tap " + button));
            // Each screen is opened with the user serialised as JSON in the CurrentUser extra.
            Assert.Contains("\"Username\":\"wendy.worker\"", Phone.Top.Intent.GetStringExtra("CurrentUser"));
        }

        [Fact]
        public void SupervisorOverrideRefusesMistakesAndReturnsTheSupervisor()
        {
            // Submits the override, expects the given alert, dismisses it, and checks that the
            // override screen is still open with no dialog left.
            void Refused(string alert)
            {
                Assert.Contains(alert, Do("tap btnSubmitSupervisorOverride"));
                string screen = Do("dialog ok");
                Assert.StartsWith("== SupervisorOverrideActivity ==", screen);
                Assert.DoesNotContain("-- dialog", screen);
            }
            Do("open SupervisorOverrideActivity");
            Do("type txtSupervisorUsername sam.super");
            Do("type txtSupervisorPassword Super123");
            // A missing reason is refused even with valid supervisor credentials.
            Refused("Unknown | Enter a reason for the override");
            Do("type txtSupervisorOverrideReason Customer agreed");
            Do("type txtSupervisorUsername nobody");
            // An unknown user and a wrong password give the same message.
            Refused("Unknown | Unknown username or wrong password");
            Do("type txtSupervisorUsername sam.super");
            Do("type txtSupervisorPassword Wrong1");
            Refused("Unknown | Unknown username or wrong password");
            Do("type txtSupervisorUsername wendy.worker");
            Do("type txtSupervisorPassword Worker123");
            // A valid user without the supervisor role gets a separate permission message.
            Refused("Permission denied | This user is not a supervisor");
            Do("type txtSupervisorUsername sam.super");
            Do("type txtSupervisorPassword Super123");
            ServiceDown();
            Refused("Error | Web Service Response Error (503");
            // With the service back, a good submit closes the screen, leaving none open. It
            // returns Ok with the supervisor's username and the reason as extras.
            PritaRia.Database_Connection.WebServiceURI = Server.Address;
            Assert.StartsWith("== (home) ==", Do("tap btnSubmitSupervisorOverride"));
            Assert.Equal(Result.Ok, Phone.LastResult.Code);
            Assert.Equal("sam.super", Phone.LastResult.Data.GetStringExtra("AuthorisingUser"));
            Assert.Equal("Customer agreed", Phone.LastResult.Data.GetStringExtra("Reason"));
            Do("open SupervisorOverrideActivity");
            // Cancel closes the screen with Canceled.
            Do("tap btnCancelSupervisorOverride");
            Assert.Equal(Result.Canceled, Phone.LastResult.Code);
        }

        [Fact]
        public void YesNoShowsItsTextsAndAnswers()
        {
            Android.Content.Intent ask = new Android.Content.Intent(Application.Context, typeof(LorlaNex.Activities.Interfaces.YesNoDialogActivity));
            ask.PutExtra("Title", "Question").PutExtra("Content", "Go on?");
            // The dialog is started for a result with request code 2; Yes finishes it with Ok and
            // No with Canceled.
            Phone.StartActivity(ask, null, 2);
            string screen = Do("wait");
            Assert.Contains("txtView_Title [TextView]: Question", screen);
            Assert.Contains("txtView_Content [TextView]: Go on?", screen);
            Do("tap btnYes");
            Assert.Equal(Result.Ok, Phone.LastResult.Code);
            Phone.StartActivity(ask, null, 2);
            Do("tap btnNo");
            Assert.Equal(Result.Canceled, Phone.LastResult.Code);
        }

        [Fact]
        public void ProgressShowsItsTitleAsTitle()
        {
            Do("open SupervisorOverrideActivity");
            // Show runs through Phone.Run on the top activity; its first argument appears as the
            // dialog title and the second as its text.
            Phone.Run(() => new LorlaNex.Activities.ProgressScreen(Phone.Top).Show("Checking supervisor", "Loading"));
            Assert.Contains("-- dialog: Checking supervisor | Loading", Do("wait"));
        }
    }
}
