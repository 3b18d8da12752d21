// Stands in for the maker's application form (Lanlavik.Progiciel.Windows.UIForm, assembly IP.Windows): the class
// is built in IW.Windows (stubs/IW.Windows/Lanlavik.Windows.Host/UIForm.cs, with its other parts there) and forwarded from here,
// where the screens' XAML looks for it.
[assembly: System.Runtime.CompilerServices.TypeForwardedTo(typeof(Lanlavik.Progiciel.Windows.UIForm))]

namespace Lanlavik.Progiciel.Windows.Controls.HelpVideos
{
    /// <summary>The place of a screen that offers the help videos of a module and subject.</summary>
    public partial class HelpVideosControl : System.Windows.Controls.ContentControl
    {
        public string HelpVideosModuleName { get; set; }
        public string HelpVideosSujet { get; set; }
    }
}
