// Stand-in start: the web service and label printer stand-ins, then the app's MainLauncher on the phone stand-in.
// Usage: dotnet run --project stubs/Device [-- <port>]; type commands, "quit" ends and stops the stand-ins.
using System;
using Server;

namespace Device
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            using (ServerHost server = new ServerHost(port))
            {
                // The licence look-up goes to the licence server's stand-in, which refuses every code.
                Environment.SetEnvironmentVariable("LORLANEX_LICENCE_SERVER", server.Address);
                Phone_Device.Boot();
                Phone_Device device = new Phone_Device();
                device.Open(null);
                device.Run(Console.In, Console.Out);
            }
        }
    }
}
