using Utilities;

namespace Utilities.Validation
{
#if DUALVERSION
    public class DoubleField : FormElement<decimal?>
    {
        public DoubleField() : base()
        {
        }


        public new decimal? Value
        {
            get => base.Value;
            set => base.Value = value;
        }

        protected override void OnChange(decimal? newValue)
        {
            // Pas de vérification particulière
            this.AuthorizedToChangeValue(newValue);

        }
    }
#else
    public class DoubleField : FormElement<double?>
    {
        public DoubleField() : base()
        {
        }


        public new double? Value
        {
            get => base.Value;
            set => base.Value = value;
        }

        protected override void OnChange(double? newValue)
        {
            // Pas de vérification particulière
            this.AuthorizedToChangeValue(newValue);

        }
    }
#endif

}
