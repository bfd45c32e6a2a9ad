/*
 * Turns a filter category into label text by looking up the wording key
 * FilterJobPageType.<category> in the configuration service. A null category yields the key ending
 * in the dot. Converting back throws.
 */
using System;
using System.Globalization;
using Utilities.Services;
using Xamarin.Forms;

namespace LanteVan.Views.Converters
{
    public class CategoryToLabelTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return UtilitiesServicesLocator.ConfigurationService.GetWording(string.Format("FilterJobPageType.{0}", value ?? ""));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
