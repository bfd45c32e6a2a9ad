using System;
using Xamarin.Forms;
using Utilities.Validation;
using Utilities.Xaml.MarkupExtensions;
using Xunit;

namespace Utilities_UnitTests.Validation
{
    public class DateField_UnitTest
    {
        /// <summary>
        /// Control update of values
        /// </summary>
        [Fact]
        public void ChangeFormValueBySettingVariable()
        {
            var field = new DateField();

            Assert.NotNull(field);

            DateTime? testValue = DateTime.Now;
            field.Value = testValue;
            Assert.Equal(testValue, field.Value);


        }

    }

}
