using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
    
namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    /// <summary>
    /// Logique d'interaction pour FicheInfoClientFournisseurDernierDocumentControl.xaml
    /// </summary>
    public partial class FicheInfoClientFournisseurDernierDocumentControl : UIControl
    {
        /// <summary>
        /// Constructeur de la classe UserControl.
        /// </summary>
        public FicheInfoClientFournisseurDernierDocumentControl()
           : base()
        {
            // Builds the panel from the XAML. The negative top margins overlap the text and button
            // onto the error message, so their layout depends on the fixed group height.
            InitializeComponent();
        }
    }
}
