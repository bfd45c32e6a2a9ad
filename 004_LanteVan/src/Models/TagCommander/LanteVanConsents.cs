/*
 * Keeps the user's consents in a collection that is saved under the storage key
 * "ConsentementUtilisateur". The constructor loads the saved list, and each insert, removal,
 * replacement or clear writes the whole list back. Adding a consent whose Name already exists
 * updates that entry instead of adding a second one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Utilities.Services;
using Utilities.Services.TagCommanderService;

namespace LanteVan.Models.TagCommander
{
    class LanteVanConsents : ObservableCollection<Consent>
    {
        public LanteVanConsents() : base()
        {
            LoadAllItems();
        }

        protected override void InsertItem(int index, Consent item)
        {
            // Name works as the key. For a known name, nothing is saved and no event is raised
            // when IsAccepted is unchanged.
            var existingConsent = Items.Where(consent => consent.Name == item.Name).FirstOrDefault();
            if (existingConsent != default)
            {
                if (existingConsent.IsAccepted != item.IsAccepted)
                {
                    existingConsent.IsAccepted = item.IsAccepted;
                    SaveAllItems();
                    // The entry changed in place, so no Add event fires; the Reset event tells
                    // listeners the consents changed.
                    OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
                }
            }
            else
            {
                base.InsertItem(index, item);
                SaveAllItems();
            }
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            SaveAllItems();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            SaveAllItems();
        }

        protected override void SetItem(int index, Consent item)
        {
            base.SetItem(index, item);
            SaveAllItems();
        }

        private void SaveAllItems() => UtilitiesServicesLocator.StorageService.SaveObject("ConsentementUtilisateur", Items);

        private void LoadAllItems()
        {
            // When nothing is stored, the collection stays empty. Items.Add skips InsertItem, so
            // loading neither saves nor raises events.
            var consents = UtilitiesServicesLocator.StorageService.GetObject<IList<Consent>>("ConsentementUtilisateur");
            if (consents == default)
            {
                return;
            }
            consents?.ToList()?.ForEach(consent =>
            {
                Items.Add(consent);
            });
        }
    }
}
