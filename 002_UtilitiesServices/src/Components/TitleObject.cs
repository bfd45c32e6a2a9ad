/*
 * Bindable option holding a title and a selection flag; SetProperty raises a change notification
 * only when the new value differs, so bound views refresh.
 */
using Prism.Mvvm;

namespace Utilities.Components
{
    /// <summary>
    /// Option à titre que l'utilisateur sélectionne.
    /// </summary>
    public class TitleObject : BindableBase
    {
        private string _title;
        private bool _isSelected;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
