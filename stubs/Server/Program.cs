// Stand-in for the web service (HTTP on 127.0.0.1:<port>) and for the label printer (raw TCP on 127.0.0.1:9100).
// Usage: dotnet run --project stubs/Server -- <port>
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Server
{
    public class ServerHost : IDisposable
    {
        public const int PrinterPort = 9100;
        public readonly Store Data;
        public readonly string Address;
        private readonly WebApplication app;
        private readonly TcpListener printer;

        /// <summary>Starts the web service on 127.0.0.1:port with a fresh copy of the seed data, and the printer.</summary>
        public ServerHost(int port, string seedFile = null)
        {
            Data = new Store(seedFile ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
            Routes routes = new Routes(Data);
            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            app = builder.Build();
            app.Run(async context =>
            {
                string body = await new StreamReader(context.Request.Body).ReadToEndAsync();
                Reply reply = routes.Answer(context.Request.Path.Value ?? string.Empty, context.Request.Query.ToDictionary(p => p.Key, p => p.Value.ToString()), body);
                context.Response.StatusCode = reply.Status;
                context.Response.ContentType = reply.ContentType;
                await context.Response.WriteAsync(reply.Body ?? "null");
            });
            app.StartAsync().GetAwaiter().GetResult();
            Address = "http://127.0.0.1:" + port;
            printer = new TcpListener(IPAddress.Loopback, PrinterPort);
            printer.Start();
            Task.Run(Print);
        }

        /// <summary>The printer: each connection's text is one print job, kept and shown.</summary>
        private async Task Print()
        {
            while (true)
            {
                TcpClient client;
                try { client = await printer.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                using (client)
                {
                    // A printer that takes raw jobs on port 9100 prints them. Here the job's text
                    // is only added to Data.Labels, which the Printer/Labels route returns, and
                    // written to standard error.
                    string job = await new StreamReader(client.GetStream()).ReadToEndAsync();
                    lock (Data) Data.Labels.Add(job);
                    Console.Error.WriteLine("[printer] label received:" + Environment.NewLine + job);
                }
            }
        }

        public void Dispose()
        {
            printer.Stop();
            app.StopAsync().GetAwaiter().GetResult();
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            using (ServerHost host = new ServerHost(port))
            {
                Console.WriteLine("Web service stand-in on " + host.Address + ", label printer on 127.0.0.1:" + PrinterPort + ". Ctrl+C stops.");
                using (ManualResetEventSlim stop = new ManualResetEventSlim())
                {
                    Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                    stop.Wait();
                }
            }
        }
    }
}
