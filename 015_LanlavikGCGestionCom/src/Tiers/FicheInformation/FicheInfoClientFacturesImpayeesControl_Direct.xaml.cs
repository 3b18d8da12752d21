using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
    
namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    /// <summary>
    /// Logique d'interaction pour FicheInfoClientFacturesImpayeesControl.xaml
    /// </summary>
    public partial class FicheInfoClientFacturesImpayeesControl : UIControl
    {
        /// <summary>
        /// Constructeur de la classe UserControl.
        /// </summary>
        public FicheInfoClientFacturesImpayeesControl() : base()
        {
            // Builds the panel from the XAML. The button style must come from an enclosing scope,
            // and the command bindings need a data context from the host.
            InitializeComponent();
        }
    }
}
