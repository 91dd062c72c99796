/*
 * Checks the screens the app opens through their rendered text, which starts with a "==
 * ActivityName ==" header and lists each view as its id, its type in brackets and, after a colon,
 * its value. The tests cover the launcher's login form, the licence screen's demand for both
 * codes, the production line spinner and a link in the custom scheme.
 */
using Xunit;

namespace Tests
{
    public class ScreenTests : AppTest
    {
        [Fact]
        public void LoginOpensFromTheLauncherWithItsViews()
        {
            string screen = Start();
            Assert.StartsWith("== MainActivity ==", screen);
            Assert.Contains("txtUsername [EditText]", screen);
            Assert.Contains("txtPassword [EditText]", screen);
            Assert.Contains("btnLogIn [Button]: Log in", screen);
        }

        [Fact]
        public void LicenceScreenOpensWithoutCodesAndWantsBoth()
        {
            Device.Open(null);
            Assert.StartsWith("== APIAddressRequestActivity ==", Device.Screen());
            Do("type txtCustomerCode ACME");
            // Only the customer code is typed before the submit, so the error dialog asking for
            // both codes is expected.
            Assert.Contains("-- dialog: Error | Enter both the customer code and the access code", Do("tap btnLicenseCode_Submit"));
        }

        [Fact]
        public void TestingScreenListsTheEnabledProductionLines()
        {
            string screen = Do("open TestingActivity");
            Assert.Contains("Spinner_ProductionLine [Spinner]: (0) Select production line of Select production line, Line 1, Line 2", screen);
            Assert.Contains("numberPicker1 [NumberPicker]: 0 (0..10)", screen);
        }

        [Fact]
        public void LinkOpensTheUrlSchemeInterceptor()
        {
            string screen = Do("link LorlaNex://pallet/1001");
            Assert.StartsWith("== CustomUrlSchemeInterceptorActivity ==", screen);
            Assert.DoesNotContain("crash", screen);
        }
    }
}
