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

        public virtual void Dispose() => Server.Dispose();
    }
}
