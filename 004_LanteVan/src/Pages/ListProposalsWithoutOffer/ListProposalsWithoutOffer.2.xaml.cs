using System;
using Prism.Navigation;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanteVan.ViewModels;
using LanteVan.ViewModels.Base;
using LanteVan.ViewModels.ListProposalsWithoutOffer;

namespace LanteVan.Pages.ListProposalsWithoutOffer
{
    public partial class ListProposalsWithoutOffer : ContentPage
    {
        public ListProposalsWithoutOffer()
        {
            InitializeComponent();
        }

        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerHidden]
        private object InvokeConstructorBody(object[] c)
        {
            ConstructorBody();
            return null;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void ConstructorBody()
        {
            InitializeComponent();
        }

        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerHidden]
        private object InvokeConstructorWithTags(object[] c)
            => bli.SendTags(typeof(ListProposalsWithoutOffer).GetConstructor(new Type[0]), typeof(ListProposalsWithoutOffer), ".ctor", new Func<object[], object>(args =>
            {
                ConstructorBody();
                return null;
            }), c);

        [System.Diagnostics.DebuggerHidden]
        private void EnsureTagCommander()
        {
            if (bli == null)
            {
                bli = new Utilities.AOP.Analytics.TagCommanderAttribute();
            }
        }

        private sealed partial class ConstructorScope
        {
            internal object[] parentValues;
            internal ListProposalsWithoutOffer root;
        }
    }
}
