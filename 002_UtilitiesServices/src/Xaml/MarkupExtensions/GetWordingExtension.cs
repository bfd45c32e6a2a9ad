using System;
using Utilities.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Utilities.Xaml.MarkupExtensions
{
    /// <summary>
    /// Wording de la configuration Cloud : {GetWording Text=Clé}, {GetWording WordingKey=Clé} ou {GetWording Clé}.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class GetWordingExtension : IMarkupExtension<string>
    {
        public string Text { get; set; }

        public string WordingKey { get; set; }

        public string ProvideValue(IServiceProvider serviceProvider)
            => UtilitiesServicesLocator.ConfigurationService.GetWording(Text ?? WordingKey);

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
