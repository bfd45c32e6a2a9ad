using LanteVan.Styles;
using Syncfusion.ListView.XForms;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LanteVan.Views.Converters
{
    public class CategoryToLabelTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            GroupResult categoryGroupedItem = (GroupResult)value;

            switch (parameter as string)
            {
                case "LabelText":
                    return categoryGroupedItem.Group.ToString();
                default:
                    throw new NotImplementedException();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
