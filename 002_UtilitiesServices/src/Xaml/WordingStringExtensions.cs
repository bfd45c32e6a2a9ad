using Utilities.Services;

namespace Utilities.Xaml
{
    public static class WordingStringExtensions
    {
        /// <summary>
        /// Wording de la configuration Cloud dont la chaîne est la clé.
        /// </summary>
        public static string GetWording(this string wordingKey)
            => UtilitiesServicesLocator.ConfigurationService.GetWording(wordingKey);
    }
}
