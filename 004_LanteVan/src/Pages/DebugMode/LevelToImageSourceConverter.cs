/*
 * Maps a log level name to the address of an icon image for the log list; only the forward
 * direction is supported.
 */
using System;
using System.Globalization;
using Utilities.Services;
using Xamarin.Forms;

namespace LanteVan.Pages.DebugMode
{
    public class LevelToImageSourceConverter :IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) 
        {
            // For a value that is not a string, the as cast yields null, which falls to default
            // and returns null.
            string text = value as string;
            switch (text)
            {
                // Matching is exact and case-sensitive, so "information" or "Verbose" return null.
                case "Information":
                    return "https://icons.iconarchive.com/icons/custom-icon-design/flatastic-1/16/information-icon.png";
                case "Error":
                    return "https://icons.iconarchive.com/icons/hopstarter/sleek-xp-software/32/Windows-Close-Program-icon.png";
                case "Warning":
                    return "https://icons.iconarchive.com/icons/hopstarter/soft-scraps/32/Button-Warning-icon.png";
                case "Debug":
                    return "https://icons.iconarchive.com/icons/icons8/windows-8/32/Programming-Bug-icon.png";
                default:
                  return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) 
        {
            // Turning an image back into a level is not supported, so any write-back from a
            // two-way binding throws.
            throw new NotImplementedException();
        }
  }
}
