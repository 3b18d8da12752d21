// Stands in for the XAML namespace URIs the maker's framework assembly declares: the controls
// (http://schemas.lanlavik.com/windows/2009/controls) and the framework's attached properties
// (http://schemas.lanlavik.com/windows/2009/xaml).
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.lanlavik.com/windows/2009/controls", "Lanlavik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.lanlavik.com/windows/2009/xaml", "Lanlavik.Windows")]
// The GC's presentation URI (http://Lanlavik.GC/schema/2007/xaml/presentation) holds the framework's form parts too.
[assembly: XmlnsDefinition("http://Lanlavik.GC/schema/2007/xaml/presentation", "Lanlavik.Windows")]
