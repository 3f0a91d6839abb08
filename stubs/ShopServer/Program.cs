// Stand-in for the shop's SOAP back end: `dotnet run --project stubs/ShopServer -- --port 5443`.
namespace ShopServer
{
    public static class Program
    {
        public static System.Threading.Tasks.Task Main(string[] args) => ShopServerHost.RunAsync(args);
    }
}
