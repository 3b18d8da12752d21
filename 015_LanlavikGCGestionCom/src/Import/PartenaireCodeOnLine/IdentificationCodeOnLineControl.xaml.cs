/*
 * Code-behind for a XAML-defined control, adding no behaviour beyond building its markup.
 */
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using System.Windows.Controls;


namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    public partial class IdentificationCodeOnLineControl : UIControl
    {
        #region - Constructeur -

        /// <summary>
        /// Contructeur par défaut
        /// </summary>
        public IdentificationCodeOnLineControl()
        {
            // Loads the control's XAML markup, so its child elements exist only after this call.
            InitializeComponent();
        } 

        #endregion
    }
}
