using Syncfusion.ListView.XForms;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LanteVan.Views.Converters
{
    public class CategoryToShowMoreTextIsVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            GroupResult categoryGroupedItem = (GroupResult)value;
            return ((categoryGroupedItem.ItemsCount > 1));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
