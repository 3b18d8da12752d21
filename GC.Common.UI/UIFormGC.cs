using Lanlavik.Progiciel.Windows;

namespace Lanlavik.GC.Common
{
    /// <summary>Base form of the GC screens.</summary>
    public partial class UIFormGC : UIForm
    {
    }
}
