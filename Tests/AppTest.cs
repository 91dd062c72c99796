using System;
using Android.Content;
using AndroidHost;
using Device;

namespace Tests
{
    /// <summary>Runs the app on the phone stand-in against a fresh web service stand-in, as a person would through the device.</summary>
    public abstract class AppTest : ServerTest
    {
        protected readonly Phone_Device Device = new Phone_Device();

        protected AppTest()
        {
            Phone_Device.Boot();
            Phone.Reset();
        }

        protected string Do(string line) => Device.Do(line);

        /// <summary>Starts the app behind the licence check: codes stored and looked up a moment ago, address already set.</summary>
        protected string Start()
        {
            Phone.Preferences("LorlaNex_V1").Edit().PutString("CustomerCode", "ACME").PutString("AccessCode", "1234")
                .PutString("APIAddressLastUpdated", DateTime.Now.ToString()).Commit();
            Device.Open(null);
            return Device.Screen();
        }

        /// <summary>Starts the app and logs in, ending on the main menu.</summary>
        protected string LogIn(string user = "wendy.worker", string password = "Worker123")
        {
            Start();
            Do("type txtUsername " + user);
            Do("type txtPassword " + password);
            return Do("tap btnLogIn");
        }

        public override void Dispose()
        {
            Phone.WaitIdle();
            Phone.Reset();
            base.Dispose();
        }
    }
}
