/*
 * Folder picker. On each navigation it refreshes the recruiter's folders through the folder
 * manager, then lists an added entry with idDossier -1 followed by SubFolders. Choosing any entry
 * sets FolderWasSelected and goes back with the Dossier under "FolderChoicePageViewModel". The -1
 * entry comes back like any other, so the calling page must recognise it as the new-folder
 * request.
 */
using LanteVan.Services.FolderManagerService;
using Network.Facades.EX006;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using Utilities.Services;
using Utilities.Services.ConfigurationService;

namespace LanteVan.ViewModels
{
    /// <summary>
    /// Choix du dossier dans lequel classer un profil ; l'entrée d'id -1 crée un nouveau dossier
    /// </summary>
    public class FolderChoicePageViewModel : ViewModelBase
    {
        private IConfigurationService _configurationService = UtilitiesServicesLocator.ConfigurationService;
        private IFolderManagerService _folderManagerService;

        public FolderChoicePageViewModel(INavigationService navigationService, IFolderManagerService folderManagerService) : base(navigationService)
        {
            _folderManagerService = folderManagerService;
            Title = _configurationService.GetWording("FolderChoicePageTitle");
        }

        /// <summary>
        /// Set to true in SelectedFolder's setter when a non-null folder is picked; nothing here
        /// resets it.
        /// </summary>
        public bool FolderWasSelected { get; set; }

        private List<Dossier> _dossiers;
        public List<Dossier> Dossiers
        {
            get { return _dossiers; }
            set { SetProperty(ref _dossiers, value); }
        }

        private Dossier _selectedFolder;
        public Dossier SelectedFolder
        {
            get { return _selectedFolder; }
            set
            {
                SetProperty(ref _selectedFolder, value);
                // A null selection, for example a list clearing its selection, does not navigate.
                if (value != null)
                {
                    FolderWasSelected = true;
                    NavigationService.GoBackAsync(new NavigationParameters { { "FolderChoicePageViewModel", value } });
                }
            }
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            try
            {
                // Must finish before SubFolders is read, because the list is built from the
                // manager's state afterwards.
                await _folderManagerService.DossiersRecruteur();
                // The -1 new-folder entry always comes first, ahead of the real folders.
                var dossiers = new List<Dossier> { new Dossier { idDossier = -1, libelle = _configurationService.GetWording("FolderChoicePageNewFolder") } };
                dossiers.AddRange(_folderManagerService.SubFolders);
                Dossiers = dossiers;
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Récupération des dossiers");
            }
        }
    }
}
