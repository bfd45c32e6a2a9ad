// Stand-in for Syncfusion's licence provider (Syncfusion.Licensing): no key is valid here, so every key is
// refused and the controls run unlicensed, saying so once on the console.
using System;
using System.Threading;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        static int noticeShown;

        public static void RegisterLicense(string licenseKey)
        {
            // The key is refused: nothing is registered.
        }

        internal static void ValidateLicense()
        {
            if (Interlocked.Exchange(ref noticeShown, 1) == 0)
                Console.WriteLine("Syncfusion: no valid licence key is registered; the controls run unlicensed.");
        }
    }
}
