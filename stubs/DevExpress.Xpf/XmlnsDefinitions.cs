// Stand-in for the DevExpress WPF grid and chart libraries: maps their XAML namespaces to the
// stand-in types in DevExpress.Xpf.Grid and DevExpress.Xpf.Charts.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/charts", "DevExpress.Xpf.Charts")]
