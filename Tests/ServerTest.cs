using System;
using PritaRia;
using Server;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Each test gets the web service stand-in with fresh seed data, reached as after a successful licence look-up.</summary>
    public abstract class ServerTest : IDisposable
    {
        protected readonly ServerHost Server;

        protected ServerTest()
        {
            Server = new ServerHost(5099);
            Environment.SetEnvironmentVariable("LORLANEX_LICENCE_SERVER", Server.Address);
            Database_Connection.WebServiceURI = Server.Address;
        }

        /// <summary>Points the data library at an address on this machine where no web service answers.</summary>
        protected static void ServiceDown() => Database_Connection.WebServiceURI = "http://127.0.0.1:1";

        public virtual void Dispose() => Server.Dispose();
    }
}
