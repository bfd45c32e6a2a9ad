/*
 * Decides whether a filter category's show-more text is visible, from the shared per-category
 * counters and show-more flags in JobFilterContext. Converting back throws.
 */
using LanteVan.Pages.FilterJob;
using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace LanteVan.Views.Converters
{
    public class CategoryToShowMoreTextIsVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The new dictionary is stored in JobFilterContext, so the lookup below never hits a
            // null collection.
            if (JobFilterContext.Counters == null)
                JobFilterContext.Counters = new Dictionary<string, int>();

            if (JobFilterContext.Counters.ContainsKey(value.ToString()))
            {
                // A counted category with fewer than five entries hides the text; for example, a
                // count of 4 returns false whatever the flags hold.
                if (JobFilterContext.Counters[value.ToString()] < 5)
                    return false;
            }

            // For METIER and COMPETENCE, the text shows only while that list is not expanded. Any
            // other category shows it.
            if (value.ToString() == "METIER")
                return !JobFilterContext.ShowMoreMetiers;
            else if (value.ToString() == "COMPETENCE")
                return !JobFilterContext.ShowMoreCompetences;
            else
                return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
