// Stands in for the maker's application form (Lanlavik.Progiciel.Windows.UIForm, assembly IP.Windows):
// the framework form (Lanlavik.Windows.UIForm) as the application's screens use it.
namespace Lanlavik.Progiciel.Windows
{
    public partial class UIForm : Lanlavik.Windows.UIForm { }
}

namespace Lanlavik.Progiciel.Windows.Controls.HelpVideos
{
    /// <summary>The place of a screen that offers the help videos of a module and subject.</summary>
    public partial class HelpVideosControl : System.Windows.Controls.ContentControl
    {
        public string HelpVideosModuleName { get; set; }
        public string HelpVideosSujet { get; set; }
    }
}
