/*
 * Code-behind for a user control that loads its XAML layout when constructed and exposes one
 * bindable rights setting, ComptesRightType, which defaults to RightType.Write.
 */
using Lanlavik.Rights;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    /// Logique d'interaction pour ComptabiliteControl.xaml
    /// </summary>
    public partial class ComptabiliteControl : UIControl
    {
        /// <summary>
        /// This is registered as a dependency property so that XAML can bind or style it. The
        /// "ComptesRightType" name string must stay the same as the wrapper property below.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ComptesRightTypeProperty = System.Windows.DependencyProperty.Register("ComptesRightType", typeof(RightType), typeof(ComptabiliteControl), new System.Windows.PropertyMetadata(RightType.Write));
        
        public RightType ComptesRightType
        {
            get { return ((RightType)this.GetValue(ComptesRightTypeProperty)); }
            set { this.SetValue(ComptesRightTypeProperty, value); }
        }

        public ComptabiliteControl()
        {
            this.InitializeComponent();
        }
    }
}
