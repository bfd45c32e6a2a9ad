/*
 * Names fonts for each platform: Helvetica Neue faces on iOS and generic sans-serif families on
 * Android. The family for each style is chosen once, when the class initializes, by comparing
 * Device.RuntimePlatform with Device.iOS. Any platform other than iOS gets the Android names.
 */
using Xamarin.Forms;

namespace LanteVan.Styles
{
    public static class Fonts
    {
        public const string FONT_IOS_HELVETICA_NEUE_REGULAR = "HelveticaNeue";
        public const string FONT_IOS_HELVETICA_NEUE_ITALIC = "HelveticaNeue-Italic";
        public const string FONT_IOS_HELVETICA_NEUE_BOLD = "HelveticaNeue-Bold";
        public const string FONT_IOS_HELVETICA_NEUE_MEDIUM = "HelveticaNeue-Medium";
        public const string FONT_IOS_HELVETICA_NEUE_LIGHT = "HelveticaNeue-Light";
        public const string FONT_IOS_HELVETICA_NEUE_LIGHT_ITALIC = "HelveticaNeue-LightItalic";

        public const string FONT_ANDROID_ROBOTO_REGULAR = "sans-serif";
        /// <summary>
        /// On Android, bold uses the same family name as regular, so this name alone does not make
        /// text bold.
        /// </summary>
        public const string FONT_ANDROID_ROBOTO_BOLD = "sans-serif";
        public const string FONT_ANDROID_ROBOTO_MEDIUM = "sans-serif-medium";
        public const string FONT_ANDROID_ROBOTO_LIGHT = "sans-serif-light";

        /// <summary>
        /// These are static fields, not const, because the choice depends on the platform at run
        /// time. They are set once but could be reassigned.
        /// </summary>
        public static string FONT_FAMILY_REGULAR = Device.RuntimePlatform == Device.iOS ? FONT_IOS_HELVETICA_NEUE_REGULAR : FONT_ANDROID_ROBOTO_REGULAR;
        /// <summary>
        /// Android has no italic family here, so italic falls back to the regular name. Light
        /// italic likewise falls back to light.
        /// </summary>
        public static string FONT_FAMILY_ITALIC = Device.RuntimePlatform == Device.iOS ? FONT_IOS_HELVETICA_NEUE_ITALIC : FONT_ANDROID_ROBOTO_REGULAR;
        public static string FONT_FAMILY_BOLD = Device.RuntimePlatform == Device.iOS ? FONT_IOS_HELVETICA_NEUE_BOLD : FONT_ANDROID_ROBOTO_BOLD;
        public static string FONT_FAMILY_MEDIUM = Device.RuntimePlatform == Device.iOS ? FONT_IOS_HELVETICA_NEUE_MEDIUM : FONT_ANDROID_ROBOTO_MEDIUM;
        public static string FONT_FAMILY_LIGHT = Device.RuntimePlatform == Device.iOS ? FONT_IOS_HELVETICA_NEUE_LIGHT : FONT_ANDROID_ROBOTO_LIGHT;
        public static string FONT_FAMILY_LIGHT_ITALIC = Device.RuntimePlatform == Device.iOS ? FONT_IOS_HELVETICA_NEUE_LIGHT_ITALIC : FONT_ANDROID_ROBOTO_LIGHT;
    }
}
