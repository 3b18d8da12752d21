using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Utilitaires
{
    /// <summary>
    /// Page permettant de paramétrer la récupération des informations relatives aux tiers
    /// </summary>
    public partial class ParametrageRecupTiersControl : UIControl
    {
        #region Attributs
        #endregion
        #region Constructeur
        /// <summary>
        /// Constructeur
        /// </summary>
        public ParametrageRecupTiersControl()
            :base()
        {
            // Loads the XAML layout; xLookupClients and xLookupFournisseurs sit beside their
            // checkboxes and are only assigned after this call.
            InitializeComponent();
        }
        #endregion
    }
}
