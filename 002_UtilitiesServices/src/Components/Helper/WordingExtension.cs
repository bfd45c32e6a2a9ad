/*
 * XAML markup extension that turns Key into its text through the configuration service's
 * GetWording each time XAML asks for a value.
 */
using System;
using Utilities.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Utilities.Components.Helper
{
    /// <summary>
    /// Wording de la configuration Cloud : {consts:Wording Clé}.
    /// </summary>
    [ContentProperty(nameof(Key))]
    public class WordingExtension : IMarkupExtension<string>
    {
        public string Key { get; set; }

        public string ProvideValue(IServiceProvider serviceProvider)
            => UtilitiesServicesLocator.ConfigurationService.GetWording(Key);

        /// <summary>
        /// The non-generic interface member forwards to the typed one, so XAML gets the same
        /// string.
        /// </summary>
        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
