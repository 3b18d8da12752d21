/*
 * Code-behind for a UI control that only builds its layout from markup and adds no behavior.
 */
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    public partial class SelectionProduitsCodeOnLineControl : UIControl
    {
        public SelectionProduitsCodeOnLineControl()
            : base()
        {
            this.InitializeComponent();
        }
    }
}
