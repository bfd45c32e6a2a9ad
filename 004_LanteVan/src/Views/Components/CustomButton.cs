/*
 * Declares a Xamarin.Forms button with two extra bindable colours, one for its disabled background
 * and one for its disabled text. Each colour is a BindableProperty with a default and two-way
 * binding, read and written through a matching CLR property. Each has a change callback that
 * writes the new value back through that CLR property. The shown code only stores these colours;
 * nothing here paints the button with them.
 */
using Xamarin.Forms;

namespace LanteVan.Views.Components
{
    public class CustomButton : Button
    {
        public CustomButton()
        {

        }

        /// <summary>
        /// Unless it is set or bound, this returns the default from DisableBackGroundProperty's
        /// Create call.
        /// </summary>
        public Color DisableBackGroundColor
        {
            get => (Color)GetValue(DisableBackGroundProperty);
            set => SetValue(DisableBackGroundProperty, value);
        }

        public Color DisabledTextColor
        {
            get => (Color)GetValue(DisabledTextProperty);
            set => SetValue(DisabledTextProperty, value);
        }

        /// <summary>
        /// The direct cast throws if the property is ever attached to something other than a
        /// CustomButton.
        /// </summary>
        private static void DisabledTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (CustomButton)bindable;
            control.DisabledTextColor = (Color)newValue;
        }

        private static void DisableBackGroundPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (CustomButton)bindable;
            control.DisableBackGroundColor = (Color)newValue;
        }

        /// <summary>
        /// With TwoWay as the default mode, a binding that names no mode also pushes changes back
        /// to its source.
        /// </summary>
        public static readonly BindableProperty DisableBackGroundProperty =
            BindableProperty.Create(
                propertyName: "DisableBackGroundColor",
                returnType: typeof(Color),
                defaultValue: Color.FromHex("#f9c6cb"),
                declaringType: typeof(CustomButton),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: DisableBackGroundPropertyChanged);

        public static readonly BindableProperty DisabledTextProperty =
            BindableProperty.Create(
                propertyName: "DisabledTextColor",
                returnType: typeof(Color),
                defaultValue: Color.White,
                declaringType: typeof(CustomButton),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: DisabledTextPropertyChanged);
    }
}
