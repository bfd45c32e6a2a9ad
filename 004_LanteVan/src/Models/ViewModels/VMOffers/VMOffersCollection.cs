using System.Collections.Generic;
using System.Collections.ObjectModel;
using Network.Facades.EX006;

namespace LanteVan.Models.ViewModels.VMOffers
{
    /// <summary>
    /// Contains a list of offer, a count of total items, and the current page
    /// </summary>
    public class VMOffersCollection
    {
        /// <summary>
        /// Observable collection of offers
        /// </summary>
        public ObservableCollection<VMOffer> Offers { get; private set; }

        /// <summary>
        /// Contructor of offers collection
        /// </summary>
        public VMOffersCollection(List<Offre> offres)
        {
            ObservableCollection<VMOffer> offers = new ObservableCollection<VMOffer>();
            offres.ForEach(offre => offers.Add(new VMOffer(offre)));
            Offers = offers;
        }
    }
}
