// Stand-in for the shop's SOAP back end: hosts the six services over HTTPS on 127.0.0.1 with SoapCore,
// SOAP 1.2 + WS-Addressing 1.0 and the DataContractSerializer, as the app's generated clients call them.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using SoapCore;

namespace ShopServer
{
    public static class ShopServerHost
    {
        public const string ServicePath = "/client/apiv1/app/";

        /// <summary>Starts the server on 127.0.0.1:port (0 = a free port) and returns it running.</summary>
        public static async Task<WebApplication> StartAsync(int port, string dataFile = null, string[] args = null)
        {
            var builder = WebApplication.CreateBuilder(args ?? new string[0]);
            builder.Logging.ClearProviders();
            builder.Logging.AddConsole().SetMinimumLevel(LogLevel.Warning);
            var certificate = ShopCertificate.LoadOrCreate();
            builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port, l => l.UseHttps(certificate)));
            builder.Services.AddSingleton(ShopStore.Load(dataFile ?? Path.Combine(AppContext.BaseDirectory, "shopdata.json")));
            builder.Services.AddSoapCore();
            builder.Services.AddSingleton<IUser, UserService>();
            builder.Services.AddSingleton<IProduct, ProductService>();
            builder.Services.AddSingleton<ILocation, LocationService>();
            builder.Services.AddSingleton<IOrder, OrderService>();
            builder.Services.AddSingleton<IContact, ContactService>();
            builder.Services.AddSingleton<INotification, NotificationService>();

            var app = builder.Build();
            Map<IUser>(app, "User");
            Map<IProduct>(app, "Product");
            Map<ILocation>(app, "Location");
            Map<IOrder>(app, "Order");
            Map<IContact>(app, "Contact");
            Map<INotification>(app, "Notification");
            FacebookGraph.Map(app);
            await app.StartAsync();
            Console.WriteLine("ShopServer listening on https://localhost:" + PortOf(app) + ServicePath + " (set COURIER_SERVICE_HOST=localhost:" + PortOf(app) + ")");
            return app;
        }

        /// <summary>The port a started server listens on.</summary>
        public static int PortOf(WebApplication app)
        {
            var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            return new Uri(address).Port;
        }

        /// <summary>The in-memory shop of a started server.</summary>
        public static ShopStore StoreOf(WebApplication app)
        {
            return app.Services.GetRequiredService<ShopStore>();
        }

        /// <summary>Command line: --port N (or the environment setting SHOPSERVER_PORT), --data FILE.</summary>
        public static async Task RunAsync(string[] args)
        {
            var config = new ConfigurationBuilder().AddEnvironmentVariables("SHOPSERVER_").AddCommandLine(args).Build();
            int port = int.Parse(config["port"] ?? "5443");
            var app = await StartAsync(port, config["data"], args);
            await app.WaitForShutdownAsync();
        }

        private static void Map<T>(WebApplication app, string name)
        {
            ((IApplicationBuilder)app).UseSoapEndpoint<T>(options =>
            {
                options.Path = ServicePath + name + ".svc";
                options.EncoderOptions = new[] { new SoapEncoderOptions { MessageVersion = MessageVersion.Soap12WSAddressing10 } };
                options.SoapSerializer = SoapSerializer.DataContractSerializer;
            });
        }
    }
}
