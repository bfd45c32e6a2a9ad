/*
 * A bindable item that carries display text, a background color and two untyped payloads; Text and
 * BackColor raise change notifications through SetProperty, while EnumTypeObject and
 * ContainedObject do not.
 */
using System;
namespace LanteVan.ViewModels
{
    public class CartoucheFermable : Prism.Mvvm.BindableBase
    {
        private string _text;

        private Xamarin.Forms.Color _backColor;

        public System.Enum EnumTypeObject;

        public string Text
        {
            get { return this._text; }
            set
            {
                this.SetProperty<string>(ref this._text, value, "Text");
            }
        }

        /// <summary>
        /// Left out of JSON, so a deserialized instance keeps the default color set in the
        /// constructor.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Xamarin.Forms.Color BackColor
        {
            get { return this._backColor; }
            set
            {
                this.SetProperty<Xamarin.Forms.Color>(ref this._backColor, value, "BackColor");
            }
        }

        public System.Object ContainedObject { get; set; }

        public CartoucheFermable()
        {
            this._backColor = Xamarin.Forms.Color.FromHex("#f5f4f6");
        }
    }
}
