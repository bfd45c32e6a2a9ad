/*
 * Offer statuses, each named twice, as a full name and a two-letter code with the same number.
 * Either name parses to one value, and ToString may return either.
 */
namespace LanteVan.Models.ViewModels.VMOffers
{
    public enum VMOfferStatus
    {
        EnCours = 0, EC = 0,
        Suspendue = 1, SU = 1,
        AttenteDeValidation = 2, AC = 2,
        AttenteDeRevalidation = 3, AR = 3,
        Refusée = 4, RE = 4,
        AttenteAnnulation = 5,AA = 5,
        Annulée = 6, AN = 6,
    }
}
