using System;
using System.Globalization;
using System.Reflection;
using Xamarin.Forms;

namespace Utilities.Xaml.Converters
{
    /// <summary>
    /// Valeur d'une énumération (ou d'un booléen) vers l'élément de même rang du paramètre "a|b|c",
    /// converti dans le type attendu (texte, booléen, couleur, image...) ; le dernier pour les rangs au-delà.
    /// </summary>
    public class EnumToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
                return null;
            var parts = parameter.ToString().Split('|');
            var text = parts[Math.Min(System.Convert.ToInt32(value), parts.Length - 1)];
            if (targetType == typeof(object) || targetType == typeof(string))
                return text;
            var converterTypeName = targetType.GetTypeInfo().GetCustomAttribute<TypeConverterAttribute>()?.ConverterTypeName;
            if (converterTypeName != null)
                return ((TypeConverter)Activator.CreateInstance(Type.GetType(converterTypeName))).ConvertFromInvariantString(text);
            return System.Convert.ChangeType(text, targetType, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
