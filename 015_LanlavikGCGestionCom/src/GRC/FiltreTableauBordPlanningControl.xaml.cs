using System.Windows.Controls;

// ReSharper disable once CheckNamespace
namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Interaction logic for FiltreTableauBordPlanningControl.xaml
    /// </summary>
    public partial class FiltreTableauBordPlanningControl
    {

        #region Constructeur

        /// <summary>
        /// Constructeur.
        /// </summary>
        public FiltreTableauBordPlanningControl()
        {
            // Builds the XAML tree so named elements such as the lookups, date pickers and filter
            // buttons exist before any use.
            InitializeComponent();
        }

        #endregion
    }
}
