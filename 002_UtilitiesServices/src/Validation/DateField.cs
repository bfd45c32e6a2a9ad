using System;
using Utilities;

namespace Utilities.Validation
{
#if DUALVERSION
   
#else
    /// <summary>
    /// Validation on the entry
    /// </summary>
    public class DateField : FormElement<DateTime?>
    {

        public DateField() : base()
        {
        }


        public new DateTime? Value
        {
            get => base.Value;
            set => base.Value = value;
        }

        protected override void OnChange(DateTime? newValue)
        {
            // Pas de vérification particulière
            this.AuthorizedToChangeValue(newValue);

        }
    }
#endif
}
