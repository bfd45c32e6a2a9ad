/*
 * Drives a search-as-you-type picker for a job, skill or free keyword. Each text change cancels
 * the previous lookup and queries the EX018 nomenclature. The results are split into METIER rows,
 * then COMPETENCE rows, then one MOTCLE row echoing the typed text. The full list goes into
 * `_allResults`, and the per-category counts go into the static `JobFilterContext`.
 * `RefreshResults` builds the visible list from those two sources, and "show more" sets a flag
 * there and rebuilds. A tap goes back to the previous page, passing the chosen tag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using LanteVan.ViewModels;
using Network.Facades.EX018;
using Prism.Commands;
using Prism.Navigation;
using Utilities.AOP.SafeCommand;
using Utilities.Services;
using Xamarin.Forms;

namespace LanteVan.Pages.FilterJob
{
    /// <summary>
    /// Choix d'un métier, d'une compétence ou d'un mot-clé pour le formulaire de recherche
    /// </summary>
    public class FilterJobPageViewModel : ViewModelBase
    {
        //Nombre de lignes affichées par catégorie avant "voir plus"
        private const int NombreLignesRepliees = 5;

        private string _searchEntryText;
        public string SearchEntryText
        {
            get => _searchEntryText;
            set
            {
                // TextNotEmpty is recomputed on every assignment, so it always matches the current
                // text.
                SetProperty(ref _searchEntryText, value);
                TextNotEmpty = !string.IsNullOrEmpty(value);
            }
        }

        private bool _textNotEmpty;
        public bool TextNotEmpty
        {
            get => _textNotEmpty;
            set => SetProperty(ref _textNotEmpty, value);
        }

        private ObservableCollection<JobResultItem> _searchResults;
        public ObservableCollection<JobResultItem> SearchResults
        {
            get => _searchResults;
            set => SetProperty(ref _searchResults, value);
        }

        /// <summary>
        /// Holds the complete result set. SearchResults is always derived from it, so "show more"
        /// can expand a category without a new lookup.
        /// </summary>
        private List<JobResultItem> _allResults = new List<JobResultItem>();
        /// <summary>
        /// Owns the token of the newest lookup. Cancelling it tells an older, still-running lookup
        /// to discard its results.
        /// </summary>
        private CancellationTokenSource _cancellation;

        private DelegateCommand<TextChangedEventArgs> _textChangedCommand;
        public DelegateCommand<TextChangedEventArgs> TextChangedCommand => _textChangedCommand ?? (_textChangedCommand = new DelegateCommand<TextChangedEventArgs>(ExecuteTextChangedCommand));

        private DelegateCommand _clearTextCommand;
        public DelegateCommand ClearTextCommand => _clearTextCommand ?? (_clearTextCommand = new DelegateCommand(ExecuteClearTextCommand));

        private DelegateCommand<object> _showMoreCommand;
        public DelegateCommand<object> ShowMoreCommand => _showMoreCommand ?? (_showMoreCommand = new DelegateCommand<object>(ExecuteShowMoreCommand));

        private DelegateCommand<Syncfusion.ListView.XForms.ItemTappedEventArgs> _itemTappedCommand;
        public DelegateCommand<Syncfusion.ListView.XForms.ItemTappedEventArgs> ItemTappedCommand => _itemTappedCommand ?? (_itemTappedCommand = new DelegateCommand<Syncfusion.ListView.XForms.ItemTappedEventArgs>(ExecuteItemTappedCommand));

        public FilterJobPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            // JobFilterContext is static and outlives this page. Resetting it here stops a new
            // page from inheriting expanded categories or stale counts.
            JobFilterContext.ShowMoreMetiers = false;
            JobFilterContext.ShowMoreCompetences = false;
            JobFilterContext.Counters = new Dictionary<string, int>();
        }

        [SafeCommandAsync]
        private async void ExecuteTextChangedCommand(TextChangedEventArgs args)
        {
            // Falls back to SearchEntryText when no event args arrive. Trimming turns "   " into
            // an empty string, which clears the list instead of searching.
            var texte = (args?.NewTextValue ?? SearchEntryText)?.Trim();
            // The previous lookup is cancelled before the new source replaces it. Otherwise a
            // slow, older reply could overwrite newer results.
            _cancellation?.Cancel();
            _cancellation = new CancellationTokenSource();
            var token = _cancellation.Token;
            try
            {
                var resultats = new List<JobResultItem>();
                if (!string.IsNullOrEmpty(texte))
                {
                    var metiers = await EX018_Nomenclature.GetRechercheMetier(texte, token, true, true) ?? new List<Metier>();
                    // After the await, a newer keystroke may have cancelled this token. Returning
                    // here drops the stale reply without touching the list.
                    if (token.IsCancellationRequested) return;
                    // Any type other than "METIER" or "COMPETENCE" is dropped. The order of these
                    // calls keeps jobs above skills.
                    resultats.AddRange(metiers.Where(x => x.type == "METIER").Select(x => new JobResultItem { Value = x.libelle, CategoryEnum = EnumTypeTagMetier.METIER, Metier = x }));
                    resultats.AddRange(metiers.Where(x => x.type == "COMPETENCE").Select(x => new JobResultItem { Value = x.libelle, CategoryEnum = EnumTypeTagMetier.COMPETENCE, Metier = x }));
                    // The typed text is always offered as a keyword row, even when the search
                    // found nothing.
                    resultats.Add(new JobResultItem { Value = texte, CategoryEnum = EnumTypeTagMetier.MOTCLE });
                }
                _allResults = resultats;
                // Counts cover all results, not just the visible rows. Example: 7 jobs, 2 skills
                // and the keyword row give METIER=7, COMPETENCE=2, MOTCLE=1.
                JobFilterContext.Counters = resultats.GroupBy(x => x.CategoryEnum.ToString()).ToDictionary(x => x.Key, x => x.Count());
                RefreshResults();
            }
            catch (Exception ex)
            {
                // Any failure, including one from the lookup, is logged as a warning. The previous
                // list and counts stay on screen.
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Recherche de métiers");
            }
        }

        //Les métiers et compétences sont limités à quelques lignes tant que leur catégorie n'est pas dépliée
        private void RefreshResults()
        {
            // GroupBy keeps the order in which each category first appears. Example: with 7 jobs
            // and METIER collapsed, only the first 5 jobs show, while the skills and the keyword
            // row are unaffected.
            SearchResults = new ObservableCollection<JobResultItem>(_allResults
                .GroupBy(x => x.CategoryEnum)
                .SelectMany(x => (x.Key == EnumTypeTagMetier.METIER && !JobFilterContext.ShowMoreMetiers)
                                 || (x.Key == EnumTypeTagMetier.COMPETENCE && !JobFilterContext.ShowMoreCompetences)
                                 ? x.Take(NombreLignesRepliees) : x));
        }

        private void ExecuteClearTextCommand()
        {
            // Clearing also sets TextNotEmpty to false through the setter, then empties the
            // visible list.
            SearchEntryText = string.Empty;
            _allResults = new List<JobResultItem>();
            RefreshResults();
        }

        private void ExecuteShowMoreCommand(object key)
        {
            // The key is compared by its string form, so either the enum value or its name expands
            // that category. The flags only ever become true here and are reset in the
            // constructor.
            if (key?.ToString() == EnumTypeTagMetier.METIER.ToString())
                JobFilterContext.ShowMoreMetiers = true;
            else if (key?.ToString() == EnumTypeTagMetier.COMPETENCE.ToString())
                JobFilterContext.ShowMoreCompetences = true;
            RefreshResults();
        }

        [SafeCommandAsync]
        private async void ExecuteItemTappedCommand(Syncfusion.ListView.XForms.ItemTappedEventArgs args)
        {
            // Taps on anything that is not a JobResultItem are ignored.
            if (!(args?.ItemData is JobResultItem item)) return;
            // For the keyword row, `Metier` is null, so the tag carries only the text and the
            // MOTCLE category.
            var tag = new CartoucheFermable { Text = item.Value, EnumTypeObject = item.CategoryEnum, ContainedObject = item.Metier };
            // The previous page receives the tag under the key "FilterJobPageViewModel".
            await NavigationService.GoBackAsync(new NavigationParameters { { "FilterJobPageViewModel", tag } });
        }
    }
}
