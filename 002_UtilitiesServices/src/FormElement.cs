using Prism.Mvvm;

namespace Utilities
{
    /// <summary>
    /// Champ de formulaire : chaque changement de valeur passe par <see cref="OnChange"/>, qui l'accepte
    /// par <see cref="AuthorizedToChangeValue"/>.
    /// </summary>
    public abstract class FormElement<T> : BindableBase
    {
        private T _value;

        protected FormElement()
        {
        }

        public T Value
        {
            get => _value;
            set => OnChange(value);
        }

        protected abstract void OnChange(T newValue);

        protected void AuthorizedToChangeValue(T newValue) => SetProperty(ref _value, newValue, nameof(Value));
    }
}
