using Xamarin.Essentials;
using Xamarin.Forms;

namespace Utilities.Components.Helper
{
    /// <summary>
    /// Marge à laisser autour du contenu sur les écrans qui ont une encoche (iPhone X et suivants).
    /// </summary>
    public static class SafeAreaRegulator
    {
        public static bool IsSafeAreaNeeded()
            => Device.RuntimePlatform == Device.iOS && DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Width > 2;

        public static Thickness SafeThickness => IsSafeAreaNeeded() ? new Thickness(0, 44, 0, 34) : new Thickness(0);
    }
}
