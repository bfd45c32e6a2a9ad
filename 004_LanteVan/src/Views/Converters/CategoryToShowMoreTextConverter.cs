/*
 * Turns a filter category into its show-more text by looking up the wording key
 * FilterJobPageShowMore.<category> in the configuration service. A null category yields the key
 * ending in the dot. Converting back throws.
 */
using System;
using System.Globalization;
using Utilities.Services;
using Xamarin.Forms;

namespace LanteVan.Views.Converters
{
    public class CategoryToShowMoreTextConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return UtilitiesServicesLocator.ConfigurationService.GetWording(string.Format("FilterJobPageShowMore.{0}", value ?? ""));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
