/*
 * Contract for sending tag and RGPD parameters and for keeping an observable list of consents,
 * saved with their action source.
 */
using System.Collections.ObjectModel;

namespace Utilities.Services.TagCommanderService
{
    public interface ITagCommanderService
    {
        ObservableCollection<Consent> Consents { get; }
        void SendTags(params string[] tagCommanderParameters);
        void SendRGPD(string[] tagCommanderRGPDParameter);
        void SaveConsent(Consent consent, string actionSource);
    }
}
