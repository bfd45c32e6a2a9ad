/*
 * Contract for recruiter folder management. It holds a favourite folder, its subfolders and
 * PDPProfils content as settable state. It also offers asynchronous operations to add profiles to
 * favourites or folders and remove them, list folders and recruitment elements, create, rename and
 * delete folders, and refresh everything. Any caller can replace the state properties directly.
 */
using LanteVan.Views.SearchResultPage.ProfilViewModel;
using Network.Facades.EX006;
using Network.Facades.EX032.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanteVan.Services.FolderManagerService
{
    public interface IFolderManagerService
    {
        Dossier FavoritFolder { get; set; }
        List<Dossier> SubFolders { get; set; }
        ContenuDossier PDPProfils { get; set; }

        Task AddInformationFavoritAndFolders(List<ProfilViewModel> profilViewModels);
        Task<ElementRecrutement> AddProfilToFolder(Profil profil, Dossier dossier);
        Task<ElementRecrutement> AddToFavorite(ProfilViewModel profil);
        Task<bool> RemoveFromFavorite(ProfilViewModel profil);
        Task<List<Dossier>> DossiersRecruteur();
        Task<List<ElementRecrutement>> ElementRecrutements();
        Task<bool> RemoveProfilFromFolder(Profil profil, ElementRecrutement elementRecrutement);
        Task<Dossier> CreateDossier(string nomDossier);
        Task<bool> RenameDossier(string IDdossier, string nomDossier);
        Task<bool> DeletDossier(Dossier dossier);
        Task<bool> RefreshAll();
    }
}
