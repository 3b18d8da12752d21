using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
    
namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    /// <summary>
    /// Logique d'interaction pour FicheInfoClientArticlesLesPlusFacturesControl.xaml
    /// </summary>
    public partial class FicheInfoClientArticlesLesPlusFacturesControl : UIControl
    {
        /// <summary>
        /// Constructeur de la classe UserControl.
        /// </summary>
        public FicheInfoClientArticlesLesPlusFacturesControl() : base()
        {
            // Builds the grid and its bindings from the XAML. The header and button styles are not
            // declared here, so an enclosing scope must supply them or loading fails.
            InitializeComponent();
        }
    }
}
