/*
 * Supplies a background and a text colour for each skill category, from fixed hex strings. Each
 * getter builds a new Color on every access instead of caching one.
 */
using Xamarin.Forms;

namespace LanteVan.Views.Components
{
    public static class SkillColors
    {
        public static Color Language { get => Color.FromHex("#FCEEFD"); }
        public static Color LanguageText { get => Color.FromHex("#945595"); }
        public static Color DrivingLicence { get => Color.FromHex("#EAE7F1"); }
        public static Color DrivingLicenceText { get => Color.FromHex("#695BAA"); }
        public static Color Knowledge { get => Color.FromHex("#EAFFEC"); }
        public static Color KnowledgeText { get => Color.FromHex("#10816C"); }
        public static Color SocialSkill { get => Color.FromHex("#E6F4FF"); }
        public static Color SocialSkillText { get => Color.FromHex("#24739D"); }
        /// <summary>
        /// Hobbies takes the app-wide light gray constant rather than a hex literal, so it changes
        /// whenever that constant does.
        /// </summary>
        public static Color Hobbies { get => Constants.UIConstants.LIGHT_GRAY; }
        public static Color HobbiesText { get => Color.FromHex("#000000"); }
    }
}
