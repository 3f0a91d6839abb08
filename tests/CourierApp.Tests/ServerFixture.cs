using System;
using System.ComponentModel;
using System.Threading.Tasks;
using CourierApp.UserService;
using Microsoft.AspNetCore.Builder;
using ShopServer;

namespace CourierApp.Tests
{
    /// <summary>
    /// One ShopServer for the whole test run, started in-process on a free port at the first call
    /// (<see cref="Call"/> or <see cref="StartAsync"/>). COURIER_SERVICE_HOST points the app's clients at
    /// that port from the moment the test assembly loads, so clients may be made before the server starts.
    /// </summary>
    public static class ServerFixture
    {
        public static int Port { get; private set; }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void ChoosePort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            Port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Environment.SetEnvironmentVariable("COURIER_SERVICE_HOST", "localhost:" + Port);
            Environment.SetEnvironmentVariable("FACEBOOK_GRAPH_URL", "https://localhost:" + Port + "/graph");
        }

        private static readonly Lazy<Task<WebApplication>> server = new Lazy<Task<WebApplication>>(async () =>
        {
            var app = await ShopServerHost.StartAsync(Port);
            AppDomain.CurrentDomain.ProcessExit += (s, e) => app.StopAsync().Wait(TimeSpan.FromSeconds(5));
            return app;
        });

        public static Task<WebApplication> StartAsync() => server.Value;

        /// <summary>The server's in-memory shop (e.g. its Outbox of sent OTPs).</summary>
        public static async Task<ShopStore> StoreAsync() => ShopServerHost.StoreOf(await StartAsync());

        /// <summary>Runs a generated client's XxxAsync call and waits for its XxxCompleted event.</summary>
        public static async Task<T> Call<T>(Action<EventHandler<T>> subscribe, Action start) where T : AsyncCompletedEventArgs
        {
            await StartAsync();
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            subscribe((s, e) => done.TrySetResult(e));
            start();
            var result = await done.Task.WaitAsync(TimeSpan.FromSeconds(30));
            if (result.Error != null)
                throw new Exception("Service call failed", result.Error);
            return result;
        }

        /// <summary>Runs a phone step with the app's new service clients pointed at a closed port: their calls fail.</summary>
        public static string Unreachable(Func<string> step)
        {
            var host = Environment.GetEnvironmentVariable("COURIER_SERVICE_HOST");
            Environment.SetEnvironmentVariable("COURIER_SERVICE_HOST", "localhost:1");
            try { return step(); }
            finally { Environment.SetEnvironmentVariable("COURIER_SERVICE_HOST", host); }
        }

        public static string AppId => MelteRia.Security.App.GetAppID();
        public static string AppToken => MelteRia.Security.App.GetAppToken();

        private static int users;

        /// <summary>Signs a new user up and logs in: (phone, password, token).</summary>
        public static async Task<UserToken> NewUserAsync(string password = "secret1")
        {
            string phone = "9" + DateTime.Now.ToString("HHmmss") + System.Threading.Interlocked.Increment(ref users).ToString("D3");
            var client = new UserClient(UserClient.EndpointConfiguration.wsHttpEndpoint);
            await Call<SignupCompletedEventArgs>(h => client.SignupCompleted += h, () => client.SignupAsync(AppId,
                new UserDetails { Name = "Test " + phone, Phone = phone, Email = phone + "@mail.test", Password = password, Ip = "device" }, AppToken));
            var login = await Call<LoginCompletedEventArgs>(h => client.LoginCompleted += h, () => client.LoginAsync(AppId, phone, password, "player", "device", AppToken));
            return login.Result;
        }
    }
}
