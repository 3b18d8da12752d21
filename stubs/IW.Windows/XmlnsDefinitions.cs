// Stands in for the XAML namespace URIs the maker's framework assembly declares: the controls
// (http://schemas.lanlavik.com/windows/2009/controls) and the framework's attached properties
// (http://schemas.lanlavik.com/windows/2009/xaml).
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.lanlavik.com/windows/2009/controls", "Lanlavik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.lanlavik.com/windows/2009/xaml", "Lanlavik.Windows")]
// The GC's presentation URI (http://Lanlavik.GC/schema/2007/xaml/presentation) holds the framework's form parts too.
[assembly: XmlnsDefinition("http://Lanlavik.GC/schema/2007/xaml/presentation", "Lanlavik.Windows")]

// The framework's older (2010) XAML namespaces, which the import screens of part 015 still name: its default namespace
// holds WPF's own elements (framework/2010), its controls namespace the maker's controls (framework-controls/2010).
[assembly: XmlnsDefinition("http://schemas.lanlavik.com/iws/framework/2010", "System.Windows", AssemblyName = "PresentationFramework")]
[assembly: XmlnsDefinition("http://schemas.lanlavik.com/iws/framework/2010", "System.Windows.Controls", AssemblyName = "PresentationFramework")]
[assembly: XmlnsDefinition("http://schemas.lanlavik.com/iws/framework-controls/2010", "Lanlavik.Windows.Controls")]
