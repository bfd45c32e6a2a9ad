/*
 * True only when the value is enumerable and yields at least one item, checked with one MoveNext
 * call; the inverse of ListIsEmptyOrNullToBoolConverter.
 */
using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace Utilities.Xaml.Converters
{
    public class ListNotEmptyToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is IEnumerable list && list.GetEnumerator().MoveNext();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
