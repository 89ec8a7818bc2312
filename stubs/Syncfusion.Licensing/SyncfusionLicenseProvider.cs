// Stand-in for Syncfusion.Licensing.SyncfusionLicenseProvider: keeps the key it is given; it makes no key and validates nothing.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        /// <summary>The last key handed to RegisterLicense, as given.</summary>
        public static string RegisteredLicense { get; private set; }

        public static void RegisterLicense(string licenseKey)
        {
            RegisteredLicense = licenseKey;
        }
    }
}
