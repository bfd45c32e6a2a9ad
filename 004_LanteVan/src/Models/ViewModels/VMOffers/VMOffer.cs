using System;
using System.Threading.Tasks;
using LanteVan.ViewModels;
using Network.Facades.EX006;
using Network.Facades.EX008.Models;
using Network.Facades.EX018;

namespace LanteVan.Models.ViewModels.VMOffers
{
    /// <summary>
    /// ViewModel wrapping an offer
    /// </summary>
    public class VMOffer : ViewModelBase
    {
        /// <summary>
        /// Offre associée
        /// </summary>
        public Offre Offre { get; set; }

        /// <summary>
        /// Id de l'offre
        /// </summary>
        public string IdOffre { get; set; }

        /// <summary>
        /// L'intitulé de l'offre.
        /// </summary>
        public string Libelle { get; set; }

        /// <summary>
        /// La date de création de l'offre.
        /// </summary>
        public DateTime DateDeCréation { get; set; }

        /// <summary>
        /// La date de fin de publication de l'offre.
        /// </summary>
        private DateTime _dateFin;

        /// <summary>
        /// La datee de fin de publication
        /// </summary>
        public DateTime DateFin
        {
            get => _dateFin;
            set => SetProperty(ref _dateFin, value);
        }

        /// <summary>
        /// Le statut de l'offre.
        /// </summary>
        private VMOfferStatus _statutOffre;

        /// <summary>
        /// Le statut de l'offre.
        /// </summary>
        public VMOfferStatus StatutOffre
        {
            get => _statutOffre;
            set => SetProperty(ref _statutOffre, value);
        }

        /// <summary>
        /// L'identifiant de l'offre.
        /// </summary>
        public string NuméroOffre => "N°" + IdOffre;

        /// <summary>
        /// Constructor of offer.
        /// </summary>
        /// <param name="offre">Offre.</param>
        public VMOffer(Offre offre)
        {
            Offre = offre;
            IdOffre = offre.cleOffre;
            Libelle = offre.libelleOffre;
            if (Enum.TryParse(offre.etatOffre, out VMOfferStatus result))
            {
                StatutOffre = result;
            }
            else
            {
                StatutOffre = VMOfferStatus.Annulée;
            }
            DateDeCréation = offre.dateCreation;
            DateFin = offre.dateFinPublication;
        }

        /// <summary>
        /// Information complementaire sur une offre
        /// </summary>
        public DetailOffre DetailOffre { get; set; }

        /// <summary>
        /// Indique un statut supplémentaire pour l'offre
        /// </summary>
        private string _statutSpecifique;

        /// <summary>
        /// Indique un statut supplémentaire pour l'offre
        /// </summary>
        public string StatutSpecifique
        {
            get => _statutSpecifique;
            set => SetProperty(ref _statutSpecifique, value);
        }

        /// <summary>
        /// Charge the whole offer data
        /// </summary>
        public async Task LoadAllInformations(DetailOffre detailOffre)
        {
            DetailOffre = detailOffre;
            StatutSpecifique = detailOffre.etat.libelleEtatOffreHugo;
            Prolongable = detailOffre.etat.prolongeable;
            Suspendable = detailOffre.etat.suspendable;
            Reactivable = detailOffre.etat.reactivable;
            Cloturable = detailOffre.etat.cloturable;
        }

        /// <summary>
        /// Indique si l'offre peut être prolongée
        /// </summary>
        private bool _prolongable;
        public bool Prolongable
        {
            get => _prolongable;
            set => SetProperty(ref _prolongable, value);
        }

        /// <summary>
        /// Indique si l'offre peut être suspendue
        /// </summary>
        private bool _suspendable;
        public bool Suspendable
        {
            get => _suspendable;
            set => SetProperty(ref _suspendable, value);
        }

        /// <summary>
        /// Indique si l'offre peut être réactivée
        /// </summary>
        private bool _reactivable;
        public bool Reactivable
        {
            get => _reactivable;
            set => SetProperty(ref _reactivable, value);
        }

        /// <summary>
        /// Indique si l'offre peut être clôturée
        /// </summary>
        private bool _cloturable;
        public bool Cloturable
        {
            get => _cloturable;
            set => SetProperty(ref _cloturable, value);
        }
    }
}
