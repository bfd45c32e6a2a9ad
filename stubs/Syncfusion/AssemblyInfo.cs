// Stand-in for the assembly names of Syncfusion's Xamarin.Forms packages: the XAML names each control by
// "clr-namespace:...;assembly=..."; these definitions resolve those exact forms to this one assembly.
using Xamarin.Forms;

[assembly: XmlnsDefinition("clr-namespace:Syncfusion.ListView.XForms;assembly=Syncfusion.SfListView.XForms", "Syncfusion.ListView.XForms")]
[assembly: XmlnsDefinition("clr-namespace:Syncfusion.DataSource;assembly=Syncfusion.DataSource.Portable", "Syncfusion.DataSource")]
[assembly: XmlnsDefinition("clr-namespace:Syncfusion.XForms.PopupLayout;assembly=Syncfusion.SfPopupLayout.XForms", "Syncfusion.XForms.PopupLayout")]
[assembly: XmlnsDefinition("clr-namespace:Syncfusion.XForms.ComboBox;assembly=Syncfusion.SfComboBox.XForms", "Syncfusion.XForms.ComboBox")]
[assembly: XmlnsDefinition("clr-namespace:Syncfusion.SfPdfViewer.XForms;assembly=Syncfusion.SfPdfViewer.XForms", "Syncfusion.SfPdfViewer.XForms")]
