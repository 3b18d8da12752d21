using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Utilitaires
{
    /// <summary>
    /// Page permettant de paramétrer la récupération des informations relatives aux dossiers
    /// </summary>
    public partial class ParametrageDossierControl : UIControl
    {
        #region Attributs
        #endregion
        #region Constructeur
        /// <summary>
        /// Constructeur
        /// </summary>
        public ParametrageDossierControl()
            :base()
        {
            // InitializeComponent loads the XAML and assigns the named fields, so
            // xDomainsLookupSource and xDomainsLookupCible stay null until this call returns.
            InitializeComponent();
        }
        #endregion
    }
}
