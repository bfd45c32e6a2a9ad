using System;
using System.Collections.ObjectModel;
using Utilities.Services;

namespace Network.Services.SSLPinningService
{
    public class SSLPinningKeyStore : ObservableCollection<SSLPinningKey>
    {
        protected override void InsertItem(int index, SSLPinningKey item)
        {
            // A relative or malformed URL throws here, so the item is not inserted.
            string serverUri = new Uri(item.ServerURL).Host;
            item.ServerURL = "https://" + serverUri;
            base.InsertItem(index, item);
        }
    }
}
