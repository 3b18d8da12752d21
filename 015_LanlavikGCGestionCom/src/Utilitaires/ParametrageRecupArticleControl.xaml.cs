using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Utilitaires
{
    /// <summary>
    /// Page permettant de paramétrer la récupération des informations relatives aux articles
    /// </summary>
    public partial class ParametrageRecupArticleControl : UIControl
    {
        #region Attributs
        #endregion
        #region Constructeur
        /// <summary>
        /// Constructeur
        /// </summary>
        public ParametrageRecupArticleControl()
            :base()
        {
            // Loads the XAML layout; the seventeen item checkboxes, xArticles through
            // xZonesLibresArticles, are only usable once this call has run.
            InitializeComponent();
        }
        #endregion
    }
}
