using System;

namespace CourierApp
{
    /// <summary>
    /// Points the service clients at another host: when the environment variable
    /// COURIER_SERVICE_HOST is set (for example "localhost:5443"), a written service
    /// address keeps its path and gets that host.
    /// </summary>
    public static class ServiceEndpoint
    {
        public static string Resolve(string address)
        {
            string host = Environment.GetEnvironmentVariable("COURIER_SERVICE_HOST");
            if (string.IsNullOrEmpty(host))
                return address;
            return "https://" + host + new Uri(address).AbsolutePath;
        }
    }
}
