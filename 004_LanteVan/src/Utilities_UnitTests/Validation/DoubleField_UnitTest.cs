/*
 * Checks that setting DoubleField.Value keeps the value, that reading it as FormElement<double?>
 * gives the same result, and that PropertyChanged reports Value.
 */
using Xamarin.Forms;
using Utilities.Validation;
using Utilities.Xaml.MarkupExtensions;
using Xunit;

namespace Utilities_UnitTests.Validation
{
    public class DoubleField_UnitTest
    {
        /// <summary>
        /// Control update of values
        /// </summary>
        [Fact]
        public void ChangeFormValueBySettingVariable()
        {
            var field = new DoubleField();

            Assert.NotNull(field);

            double? testValue = 10;
            var changed = false;
            field.PropertyChanged += (sender, e) => changed = e.PropertyName == nameof(field.Value);
            field.Value = testValue;
            Assert.Equal(testValue, field.Value);
            // The cast reads Value through the base type, so the check covers that view as well as
            // the derived property.
            Assert.Equal(testValue, ((Utilities.FormElement<double?>)field).Value);
            Assert.True(changed);


        }

    }

}
