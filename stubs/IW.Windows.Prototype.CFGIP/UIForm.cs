// Stands in for the maker's application form (Lanlavik.Progiciel.Windows.UIForm) as the assembly IW.Windows.Prototype.CFGIP
// offers it to XAML: the class is built in IW.Windows (stubs/IW.Windows/Lanlavik.Windows.Host/UIForm.cs, with its other parts
// there) and forwarded from here, where the screens' XAML looks for it (as stubs/IP.Windows does).
[assembly: System.Runtime.CompilerServices.TypeForwardedTo(typeof(Lanlavik.Progiciel.Windows.UIForm))]
