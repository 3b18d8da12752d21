// The XAML namespace URI under which the GC's screens name the GC's common screen layer (UIFormGC and the others of
// Lanlavik.GC.Common): http://Lanlavik.GC/schema/2007/xaml/presentation.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://Lanlavik.GC/schema/2007/xaml/presentation", "Lanlavik.GC.Common")]
