/*
 * Keeps the recruiter's folders and recruitment elements in memory and keeps them in step with the
 * server calls. DossiersRecruteur splits the server folders into one favourite folder and the
 * sub-folders. ElementRecrutements caches every element, and AddInformationFavoritAndFolders uses
 * those to mark each profile view model. The add and remove methods call the server and then patch
 * the cache and the local element counts, so the displayed counts change without a reload.
 */
using LanteVan.Views.SearchResultPage.ProfilViewModel;
using Network.Facades.EX006;
using Network.Facades.EX032.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Utilities.Services;

namespace LanteVan.Services.FolderManagerService
{
    /// <summary>
    /// Dossiers du recruteur : dossier favori, sous-dossiers, profils promus et leurs éléments de recrutement
    /// </summary>
    public class FolderManagerService : IFolderManagerService
    {
        /// <summary>
        /// A folder with either label is the favourite. If several match, the first one in server
        /// order wins.
        /// </summary>
        private static readonly string[] FAVORITE_FOLDER_LIBELLES = { "mesProfilSelectionnes", "mesCVSelectionnes" };

        /// <summary>
        /// This cache is replaced by ElementRecrutements and patched by the add and remove methods.
        /// Lookups for favourites and memberships read it.
        /// </summary>
        private List<ElementRecrutement> _elementRecrutements = new List<ElementRecrutement>();

        public Dossier FavoritFolder { get; set; }
        public List<Dossier> SubFolders { get; set; }
        public ContenuDossier PDPProfils { get; set; }

        /// <summary>
        /// Relit les dossiers (favori et sous-dossiers) et les profils promus
        /// </summary>
        public async Task<bool> RefreshAll()
        {
            try
            {
                // Any exception from either call gives false, and so does a null folder list.
                var dossiers = await DossiersRecruteur();
                PDPProfils = await EX006_DossierRecrutement.GetPromotionProfils(CancellationToken.None);
                return dossiers != null;
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Récupération des dossiers");
                return false;
            }
        }

        public async Task<List<Dossier>> DossiersRecruteur()
        {
            var dossiers = await EX006_DossierRecrutement.GetDossiersRecruteur();
            // When no folder matches, FavoritFolder is null and every folder ends up in
            // SubFolders.
            FavoritFolder = dossiers.FirstOrDefault(dossier => FAVORITE_FOLDER_LIBELLES.Contains(dossier.libelle));
            SubFolders = dossiers.Where(dossier => dossier != FavoritFolder).ToList();
            return dossiers;
        }

        public async Task<List<ElementRecrutement>> ElementRecrutements()
        {
            // A null reply becomes an empty list, so the later Where and Add calls always have a
            // list.
            _elementRecrutements = await EX006_DossierRecrutement.GetElementsRecrutement() ?? new List<ElementRecrutement>();
            return _elementRecrutements;
        }

        /// <summary>
        /// Marque chaque profil favori ou non, et la liste des dossiers qui le contiennent
        /// </summary>
        public async Task AddInformationFavoritAndFolders(List<ProfilViewModel> profilViewModels)
        {
            // Folders are read only when no favourite is known yet, but the elements are always
            // reread.
            if (FavoritFolder == null)
                await DossiersRecruteur();
            await ElementRecrutements();
            foreach (var profil in profilViewModels)
            {
                // Each profile is reset before being marked, so memberships removed on the server
                // also disappear from the view.
                profil.FavoriteElementRecrutement = null;
                profil.ChangeVisualNotFavorite();
                profil.SubElementRecrutement.Clear();
                profil.ChangeVisualNoFolder();
                foreach (var element in _elementRecrutements.Where(element => element.idRCI == profil.Profil.idRci))
                {
                    // When there is no favourite folder, no element matches, so every element
                    // counts as a sub-folder membership.
                    if (element.idDossier == FavoritFolder?.idDossier)
                    {
                        profil.FavoriteElementRecrutement = element;
                        profil.ChangeVisualInFavorite();
                    }
                    else
                    {
                        profil.SubElementRecrutement.Add(element);
                        profil.ChangeVisualHasFolder();
                    }
                }
            }
        }

        public async Task<ElementRecrutement> AddProfilToFolder(Profil profil, Dossier dossier)
        {
            var carteDeVisite = new CarteDeVisitePourDeplacement
            {
                cartesDeVisite = new IdRCIIdCarteDeVisite { idRCI = profil.idRci, idCarteDeVisite = profil.cartesVisite[0].idCarteVisite }
            };
            // Only the first returned element is kept. A null or empty reply gives null and leaves
            // the cache and the counts unchanged.
            var added = (await EX006_DossierRecrutement.PostAjoutProfilAuDossier(dossier.idDossier.ToString(), carteDeVisite, CancellationToken.None))?.FirstOrDefault();
            if (added == null)
                return null;

            // The element is built locally with a single containing-folder entry. A null parent id
            // is stored as 0.
            var element = new ElementRecrutement
            {
                idElementRecrutement = added.idElementRecrutement,
                idRCI = added.idRCI,
                idCarteDeVisite = added.idCarteDeVisite,
                idDossier = dossier.idDossier,
                listeDossierContenantLeProfil = new List<Listedossiercontenantleprofil>
                {
                    new Listedossiercontenantleprofil { idDossier = dossier.idDossier, nomDossier = dossier.libelle, idDossierParent = dossier.idDossierParent ?? 0 }
                }
            };
            _elementRecrutements.Add(element);
            // The local count is bumped to match the server without rereading the folders.
            dossier.nbElement++;
            return element;
        }

        public async Task<ElementRecrutement> AddToFavorite(ProfilViewModel profil)
        {
            if (FavoritFolder == null)
                await DossiersRecruteur();
            // If the reload finds no favourite, a null folder is passed on.
            var element = await AddProfilToFolder(profil.Profil, FavoritFolder);
            profil.FavoriteElementRecrutement = element;
            return element;
        }

        public async Task<bool> RemoveFromFavorite(ProfilViewModel profil)
        {
            // The element stored on the view model is preferred. Otherwise the cache is searched
            // by favourite folder and profile id.
            var element = profil.FavoriteElementRecrutement
                ?? _elementRecrutements.FirstOrDefault(x => x.idDossier == FavoritFolder?.idDossier && x.idRCI == profil.Profil.idRci);
            if (element == null)
                return false;
            bool removed = await RemoveProfilFromFolder(profil.Profil, element);
            if (removed)
                profil.FavoriteElementRecrutement = null;
            return removed;
        }

        public async Task<bool> RemoveProfilFromFolder(Profil profil, ElementRecrutement elementRecrutement)
        {
            // The cache and the count change only if the server confirms the removal.
            bool removed = await EX006_DossierRecrutement.PutSupprimerProfilAuDossier(elementRecrutement.idDossier.ToString(),
                new ListIdTec { listeIdTec = elementRecrutement.idElementRecrutement }, CancellationToken.None);
            if (removed)
            {
                _elementRecrutements.RemoveAll(x => x.idElementRecrutement == elementRecrutement.idElementRecrutement);
                // The folder is looked up as the favourite or as a sub-folder. If neither matches,
                // no count is decremented.
                var dossier = FavoritFolder?.idDossier == elementRecrutement.idDossier
                    ? FavoritFolder
                    : SubFolders?.FirstOrDefault(x => x.idDossier == elementRecrutement.idDossier);
                if (dossier != null)
                    dossier.nbElement--;
            }
            return removed;
        }

        /// <summary>
        /// Crée le dossier puis relit les dossiers pour le retrouver
        /// </summary>
        public async Task<Dossier> CreateDossier(string nomDossier)
        {
            if (!await EX006_DossierRecrutement.PostCreeDossier(new Nom { nom = nomDossier }, CancellationToken.None))
                return null;
            var dossiers = await DossiersRecruteur();
            // The reread is needed because creation returns only a flag. If two folders share the
            // name, the one with the highest id is returned.
            return dossiers.Where(dossier => dossier.libelle == nomDossier).OrderByDescending(dossier => dossier.idDossier).FirstOrDefault();
        }

        public async Task<bool> RenameDossier(string IDdossier, string nomDossier)
        {
            // Dividing the status code by 100 keeps its class, e.g. 204 gives 2 (true) and 404
            // gives 4 (false).
            return (int)await EX006_DossierRecrutement.PutRenommerDossier(IDdossier, nomDossier, CancellationToken.None) / 100 == 2;
        }

        public async Task<bool> DeletDossier(Dossier dossier)
        {
            var status = await EX006_DossierRecrutement.DeleteSuprimerDossier(dossier.idDossier.ToString(), CancellationToken.None);
            if ((int)status / 100 != 2)
                return false;
            // The folder leaves SubFolders only after a 2xx status, and only by reference.
            SubFolders?.Remove(dossier);
            return true;
        }
    }
}
