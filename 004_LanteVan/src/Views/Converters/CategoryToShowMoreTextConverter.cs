using LanteVan.Constants;
using Syncfusion.ListView.XForms;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LanteVan.Views.Converters
{
    public class CategoryToShowMoreTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
			GroupResult categoryGroupedItem = (GroupResult)value;
			switch ((int)categoryGroupedItem.ItemsCount)
			{
				case 0:
				case 1:
					return "les prérequis à candidater";
				default:
					return "ces " + (int)categoryGroupedItem.ItemsCount + " " + "critères à candidater";
			}
		}

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
