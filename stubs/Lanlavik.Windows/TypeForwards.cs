// Stands in for the maker's older assembly Lanlavik.Windows: the types that XAML names in it (the control base UIControl,
// root of the import screens' result control) are forwarded to IW.Windows, where they stand.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(Lanlavik.Windows.UIControl))]
