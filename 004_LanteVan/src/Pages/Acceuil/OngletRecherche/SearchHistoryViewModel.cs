/*
 * Turns the state of a search form into a saved history entry and also builds a string of
 * "&fN=value" segments, returned through an out parameter. The main constructor reads the form's
 * parts in a fixed order: tags, location, options, formations, languages, licences, contract and
 * weekly hours. It copies each part into its own properties and appends that part's segment. Only
 * DisplayTitle raises change notifications; the other properties are plain auto-properties.
 */
using Network.Facades;
using System;
using System.Collections.Generic;
using System.Linq;
using LanteVan.Views.SearchQueryPage;
using Network.Facades.EX018;
using Prism.Mvvm;
using Microsoft.EntityFrameworkCore;
using LanteVan.ViewModels;
using Serilog;
using Utilities.Components;
using LanteVan.Pages.FilterPlace;
using LanteVan.Pages.FilterJob;


namespace LanteVan.Pages.Acceuil.OngletRecherche
{
    /// <summary>
    /// History entry for one search; it binds through BindableBase only for DisplayTitle.
    /// </summary>
    public class SearchHistoryViewModel : BindableBase
    {
        private string _displayTitle;

        public string DisplayTitle
        {
            get => _displayTitle;
            set => SetProperty(ref _displayTitle, value);
        }
        public DateTime DateCreation { get; set; }
    
        public List<CartoucheFermableTagMotClefCompetence> TagsMotsClefMetierCompetence { get; set; }

        public LocalisationResultItem LocalisationResultItem { get; set; }

        public List<TitleObject> ExperienceJobOption { get; set; }
        public List<TitleObject> MobilitiesOption { get; set; }

        public CodeLibelle SelectedProfilMisAjourDepuis { get; set; }

        public List<TitleObject> DisponibiliteOptions { get; set; }

        public List<CartoucheFermableNonVariable> Formations { get; set; }
        public List<CartoucheFermableNonVariable> Languages { get; set; }

        public List<CodeLibelle> DriverLicences { get; set; }

        public Typescontrat TypeContract { get; set; }

        public int ContractDuration { get; set; }

        public int HoursWeekSelectedOption { get; set; }


        /// <summary>
        /// Leaves every property at its default: null lists, null title, zero counts and a default
        /// DateCreation.
        /// </summary>
        public SearchHistoryViewModel()
        {

        }

        /// <summary>
        /// Reads the form once, so later changes to copied lists do not reach this entry, except
        /// for the shared DisponibiliteOptions list and the shared option items. The out string
        /// starts empty and only grows by concatenation.
        /// </summary>
        public SearchHistoryViewModel(SearchParametersPageViewModel searchParametersPageViewModel, out string stringTagCo, DateTime? dateTime = null)
        {
            stringTagCo = "";

            // Uses the given timestamp when there is one, otherwise the current local time.
            if (dateTime != null) DateCreation = dateTime.Value;
            else DateCreation = DateTime.Now;

            #region JOB TAG
            // Bit flags for which tag kinds are present: 4 for competence, 2 for keyword, 1 for
            // metier. For example, competence and metier tags without keywords give 4 + 1 = 5, so
            // the segment is "&f1=5".
            int typeTagMotClef = 0;
            TagsMotsClefMetierCompetence = new List<CartoucheFermableTagMotClefCompetence>();
            if (searchParametersPageViewModel.TagsMotsClefMetierCompetence != null)
            {
                string competenceStringTag = string.Empty;
                // Joins the texts of competence tags with spaces, giving an empty string when
                // there are none.
                string competenceString = string.Join(" ", searchParametersPageViewModel.TagsMotsClefMetierCompetence.Where(x => EnumTypeTagMetier.COMPETENCE.Equals(x.EnumTypeObject)).Select(x => x.Text).ToList());
                if (!string.IsNullOrWhiteSpace(competenceString))
                {
                    typeTagMotClef = 4;
                }

                string motsClefMetierString = string.Join(" ", searchParametersPageViewModel.TagsMotsClefMetierCompetence.Where(x => EnumTypeTagMetier.MOTCLE.Equals(x.EnumTypeObject)).Select(x => x.Text).ToList());
                if (!string.IsNullOrWhiteSpace(motsClefMetierString))
                {
                    typeTagMotClef += 2;
                }

                // The variable first holds the metier texts, then grows into the full display
                // title below.
                competenceStringTag = string.Join(" ", searchParametersPageViewModel.TagsMotsClefMetierCompetence.Where(x => EnumTypeTagMetier.METIER.Equals(x.EnumTypeObject)).Select(x => x.Text).ToList());
                if (!string.IsNullOrWhiteSpace(competenceStringTag))
                {
                    typeTagMotClef += 1;
                }

                #region DISPLAY TITLE

                // Builds the title in the order metier, competence, keywords. For example, metier
                // "Cuisinier" with competence "Patisserie" and no keyword gives "Cuisinier
                // Patisserie".
                if (!string.IsNullOrEmpty(competenceStringTag) && !string.IsNullOrEmpty(competenceString))
                    competenceStringTag += $" {competenceString}";
                else if (!string.IsNullOrEmpty(competenceString))
                    competenceStringTag = competenceString;

                if (!string.IsNullOrEmpty(competenceStringTag) && !string.IsNullOrEmpty(motsClefMetierString))
                    competenceStringTag += $" {motsClefMetierString}";
                else if (!string.IsNullOrEmpty(motsClefMetierString))
                    competenceStringTag = motsClefMetierString;

                // Set only when the form's tag list is non-null; otherwise DisplayTitle stays
                // null.
                DisplayTitle = competenceStringTag;
                #endregion

                // Wraps each form tag in a new CartoucheFermableTagMotClefCompetence built from
                // it.
                foreach (var tag in searchParametersPageViewModel.TagsMotsClefMetierCompetence)
                {
                    TagsMotsClefMetierCompetence.Add(new CartoucheFermableTagMotClefCompetence(tag));
                }
                // Assigns instead of appending, so f1 always leads the string. When the tag list
                // is null, f1 is absent and the string is still empty here.
                stringTagCo = $"&f1={typeTagMotClef}";
            }
            #endregion


            #region Localisation
            // Keeps the same location object as the form.
            LocalisationResultItem = searchParametersPageViewModel.LocalisationResultItem;
            if (searchParametersPageViewModel.LocalisationResultItem == null)
            {
                stringTagCo += "&f2=0";
            }
            else
            {
                // f2 ranks how precise the location is, from commune 5 down to continent 1, with 0
                // when there is no location. Any other category appends no f2 segment.
                switch (searchParametersPageViewModel.LocalisationResultItem.CategoryEnum)
                {
                    case EnumTypeLocalisation.COMMUNE:
                        stringTagCo += "&f2=5";
                        break;
                    case EnumTypeLocalisation.DEPARTEMENT:
                        stringTagCo += "&f2=4";
                        break;
                    case EnumTypeLocalisation.REGION:
                        stringTagCo += "&f2=3";
                        break;
                    case EnumTypeLocalisation.PAYS:
                        stringTagCo += "&f2=2";
                        break;
                    case EnumTypeLocalisation.CONTINENT:
                        stringTagCo += "&f2=1";
                        break;
                }
            }
            #endregion

            #region Options
            // Flags: 1 when any experience option is selected, plus 2 when any availability option
            // is selected. Both together give 3.
            int expTabCo = 0;
            if (searchParametersPageViewModel.ExperienceJobOption != null)
            {
                ExperienceJobOption = new List<TitleObject>();
                foreach (var exp in searchParametersPageViewModel.ExperienceJobOption)
                {
                    // The list is new, but it holds the same TitleObject instances as the form, so
                    // selection changes made there show up here.
                    ExperienceJobOption.Add(exp);
                    if (exp.IsSelected) expTabCo = 1;
                }
            }
          

            if (searchParametersPageViewModel.MobilitiesOption != null)
            {
                MobilitiesOption = new List<TitleObject>();
                foreach (var mobility in searchParametersPageViewModel.MobilitiesOption)
                {
                    MobilitiesOption.Add(mobility);
                }
            }

            SelectedProfilMisAjourDepuis = searchParametersPageViewModel.SelectedProfilMisAjourDepuis;
            // Stores the form's own list reference. The Any call below needs it to be non-null,
            // because Enumerable.Any throws on a null source.
            DisponibiliteOptions = searchParametersPageViewModel.DisponibiliteOptions;
            if (DisponibiliteOptions.Any(x => x.IsSelected))
            {
                expTabCo += 2;
            }
            // f10 is always appended, with 0 when nothing is selected.
            stringTagCo += $"&f10={expTabCo}";
            #endregion

            #region Formation
            if (searchParametersPageViewModel.Formations != null)
            {
                Formations = new List<CartoucheFermableNonVariable>();
                foreach (var formation in searchParametersPageViewModel.Formations)
                {
                    // The "as" cast leaves ContainedObject null when the source object is not a
                    // List<CodeLibelleFlagRecruteur>.
                    Formations.Add(new CartoucheFermableNonVariable
                    {
                        Text = formation.Text,
                        ContainedObject = formation.ContainedObject as List<CodeLibelleFlagRecruteur>,
                    });
                }
                // Counts the entries, so an empty but non-null list still writes "&f6=0".
                stringTagCo += $"&f6={Formations.Count}";
            }
            #endregion

            #region Languages
            if (searchParametersPageViewModel.Languages != null)
            {
                Languages = new List<CartoucheFermableNonVariable>();
                foreach (var langue in searchParametersPageViewModel.Languages)
                {
                    Languages.Add(new CartoucheFermableNonVariable
                    {
                        Text = langue.Text,
                        ContainedObject = langue.ContainedObject as List<CodeLibelleFlagRecruteur>,
                    });
                }
                stringTagCo += $"&f7={Languages.Count}";
            }
            #endregion

            #region Driverslicences
            if (searchParametersPageViewModel.DriversLicences != null)
            {
                DriverLicences = new List<CodeLibelle>();
                foreach (var licence in searchParametersPageViewModel.DriversLicences)
                {
                    // A container that is not a CodeLibelle adds a null entry, which still counts
                    // toward f8.
                    DriverLicences.Add(licence.ContainedObject as CodeLibelle);
                }
                stringTagCo += $"&f8={DriverLicences.Count}";
            }
            #endregion

            #region Contract
            // SelectedTypeContrat is dereferenced directly, so the form must always hold a
            // contract type. Only one with a codeHugo is recorded.
            if (searchParametersPageViewModel.SelectedTypeContrat.codeHugo != null)
            {
                stringTagCo += "&f3=" + searchParametersPageViewModel.SelectedTypeContrat.codeHugo;
                TypeContract = searchParametersPageViewModel.SelectedTypeContrat;
                // The duration is kept only for fixed-term contracts. Otherwise ContractDuration
                // stays 0 and no f4 segment is added.
                if (searchParametersPageViewModel.SelectedTypeContrat.dureeDeterminee == true)
                {
                    stringTagCo += $"&f4={searchParametersPageViewModel.LengthContrat}";
                    ContractDuration = searchParametersPageViewModel.LengthContrat;
                }
            }
            #endregion

            #region Hours week
            HoursWeekSelectedOption = searchParametersPageViewModel.HoursWeekSelectedOption;
            // f5 is always last. For example, metier and competence tags, a commune, both option
            // kinds, no formation, language or licence lists, no contract code and hours option 1
            // give "&f1=5&f2=5&f10=3&f5=1".
            stringTagCo += $"&f5={searchParametersPageViewModel.HoursWeekSelectedOption}";
            #endregion
        }
    }
}
