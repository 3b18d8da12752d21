// Stands in for the maker's help videos place (Lanlavik.Progiciel.Windows.Controls.HelpVideos.HelpVideosControl) as the
// assembly IW.Windows.Prototype.CFGIP offers it to XAML: the class is built in IP.Windows (stubs/IP.Windows/UIForm.cs)
// and forwarded from here, where some screens' XAML looks for it.
[assembly: System.Runtime.CompilerServices.TypeForwardedTo(typeof(Lanlavik.Progiciel.Windows.Controls.HelpVideos.HelpVideosControl))]
