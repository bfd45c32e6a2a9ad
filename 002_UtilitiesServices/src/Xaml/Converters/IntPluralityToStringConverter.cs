using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Utilities.Xaml.Converters
{
    /// <summary>
    /// Nombre vers son texte selon le paramètre "zero=…|single=…|plural=…" : le texte de zéro seul,
    /// sinon le texte du singulier ou du pluriel.
    /// </summary>
    public class IntPluralityToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var count = System.Convert.ToInt32(value ?? 0);
            var texts = (parameter?.ToString() ?? string.Empty).Split('|')
                .Select(part => part.Split(new[] { '=' }, 2))
                .Where(pair => pair.Length == 2)
                .ToDictionary(pair => pair[0], pair => pair[1]);
            string text;
            if (count == 0)
                return texts.TryGetValue("zero", out text) ? text : "0";
            return texts.TryGetValue(count == 1 ? "single" : "plural", out text) ? text : count.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
