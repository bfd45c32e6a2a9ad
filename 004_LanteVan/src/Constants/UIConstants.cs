/*
 * Holds a shared palette of Xamarin.Forms colors as static readonly fields. Each color is parsed
 * once from its hex string when the class is first used. The class is partial, so other
 * declarations can add to it.
 */
using Xamarin.Forms;

namespace LanteVan.Constants
{
    public static partial class UIConstants
    {
        /// <summary>
        /// Color is a struct built at run time, so these fields cannot be const.
        /// </summary>
        public static readonly Color CHERRY_COLOR = Color.FromHex("#D24156");
        public static readonly Color FRESH_GRASS_COLOR = Color.FromHex("#278635");
        public static readonly Color RASPBERRY_COLOR = Color.FromHex("#F7576E");
        public static readonly Color CLASSICAL_BLUE = Color.FromHex("#166fe0");
        public static readonly Color DARKER_BLUE = Color.FromHex("#1159b1");
        public static readonly Color LIGHT_BLUE = Color.FromHex("#3b86e5");
        public static readonly Color PALE_BLUE = Color.FromHex("#ecf3fb");
        public static readonly Color LIGHT_GRAY = Color.FromHex("#f0f0f0");
        public static readonly Color CHARCOAL_BLACK = Color.FromHex("#262626");
        public static readonly Color LIGHT_YELLOW = Color.FromHex("#fff8e8");
        public static readonly Color YELLOW = Color.FromHex("#f4b33d");
    }
}
