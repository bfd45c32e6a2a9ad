/*
 * Part of the shared UI constants: font families forwarded from Styles.Fonts, a few font sizes,
 * and spacing steps of 4, 8, 15 and 20.
 */
using Xamarin.Forms;

namespace LanteVan.Constants
{
    public static partial class UIConstants
    {
        public static string FONT_FAMILY_LIGHT => Styles.Fonts.FONT_FAMILY_LIGHT;
        public static string FONT_FAMILY_REGULAR => Styles.Fonts.FONT_FAMILY_REGULAR;
        public static string FONT_FAMILY_MEDIUM => Styles.Fonts.FONT_FAMILY_MEDIUM;
        public static string FONT_FAMILY_BOLD => Styles.Fonts.FONT_FAMILY_BOLD;

        /// <summary>
        /// Unlike the expression-bodied members, these are mutable static fields, so a change made
        /// at run time reaches every later reader.
        /// </summary>
        public static int HeroFit_Distance_value_font_size = 60;
        public static int HeroFit_Distance_unit_font_size = 25;

        public static int Header_text_font_size => 22;

        public static int SMALL_SPACE = 4;
        public static int MEDIUM_SPACE = 8;
        public static int BIG_SPACE = 15;
        public static int HUGE_SPACE = 20;
    }
}
