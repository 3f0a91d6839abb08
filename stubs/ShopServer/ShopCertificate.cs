// Stand-in for the shop's SOAP back end: its TLS certificate. A self-signed certificate for localhost and
// 127.0.0.1 is made once, kept in the user's data folder and trusted for the current user through the
// Root store of CurrentUser (which .NET on Linux honours when it checks a server's certificate).
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace ShopServer
{
    public static class ShopCertificate
    {
        private static readonly object Sync = new object();

        public static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "ShopServer", "shopserver.pfx");

        public static X509Certificate2 LoadOrCreate()
        {
            lock (Sync)
            using (LockFile())
            {
                X509Certificate2 certificate = null;
                if (File.Exists(FilePath))
                {
                    certificate = X509CertificateLoader.LoadPkcs12FromFile(FilePath, null);
                    if (certificate.NotAfter < DateTime.Now.AddDays(1))
                        certificate = null;
                }
                if (certificate == null)
                {
                    certificate = Create();
                    string part = FilePath + "." + Guid.NewGuid().ToString("N");
                    File.WriteAllBytes(part, certificate.Export(X509ContentType.Pkcs12));
                    File.Move(part, FilePath, true);
                    certificate = X509CertificateLoader.LoadPkcs12FromFile(FilePath, null);
                }
                Trust(certificate);
                return certificate;
            }
        }

        /// <summary>Keeps two servers that start at once from making two certificates.</summary>
        private static FileStream LockFile()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            for (int i = 0; ; i++)
            {
                try
                {
                    return new FileStream(FilePath + ".lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                }
                catch (IOException) when (i < 100)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        private static X509Certificate2 Create()
        {
            using (var key = RSA.Create(2048))
            {
                // A subject of its own: OpenSSL finds a trusted root by its subject name.
                var request = new CertificateRequest("CN=ShopServer localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                var names = new SubjectAlternativeNameBuilder();
                names.AddDnsName("localhost");
                names.AddIpAddress(IPAddress.Loopback);
                request.CertificateExtensions.Add(names.Build());
                request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, true));
                request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, true));
                request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                return request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(5));
            }
        }

        private static void Trust(X509Certificate2 certificate)
        {
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                // An older certificate of the same name would hide this one.
                foreach (var old in store.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, certificate.Subject, false))
                    if (old.Thumbprint != certificate.Thumbprint)
                        store.Remove(old);
                if (store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false).Count == 0)
                    store.Add(X509CertificateLoader.LoadCertificate(certificate.RawData));
            }
        }
    }
}
