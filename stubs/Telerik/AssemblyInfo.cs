// Compile-only stand-in for the Telerik WPF controls (Telerik.Windows.Controls and its Charting,
// Navigation and Data parts) as 006 uses them. WPF never runs here, so nothing is rendered.
// This maps the XAML namespace the 006 pages use (xmlns:telerik) to the stand-in's namespaces.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Charting")]
