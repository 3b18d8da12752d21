/*
 * Code-behind for a UIControl that only loads its XAML markup in the constructor.
 */
using System.Windows;
using System.Windows.Controls;



using EntityModel = Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.Windows;


namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class OptimisationFraisPortControl : UIControl
    {
        public OptimisationFraisPortControl()
        {
            // Creates the XAML-declared children before the control is used.
            InitializeComponent();
        }
    }
}
