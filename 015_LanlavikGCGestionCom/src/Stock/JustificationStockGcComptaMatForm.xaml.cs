/*
 * Code-behind for a WPF form that is tied to a JustificationStockGcComptaMatModule. The
 * constructor builds the XAML content first, then creates the module and stores it in the base
 * form's InternalModule, which the Module property reads back with a cast.
 */
using System;
using System.Windows.Markup;
using Lanlavik.Progiciel.Windows;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interaction logic for JustificationStockGcComptaMatForm.xaml
    /// </summary>
    public partial class JustificationStockGcComptaMatForm : UIForm
    {

        #region Module

        private void InitializeModule()
        {
            this.Module = new JustificationStockGcComptaMatModule();
        }

        public JustificationStockGcComptaMatModule Module
        {
            get
            {
                return (JustificationStockGcComptaMatModule)base.InternalModule;
            }
            set
            {
                base.InternalModule = value;
            }
        }

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur par défaut de JustificationStockGcComptaMatForm
        /// </summary>
        public JustificationStockGcComptaMatForm()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, so the module is attached only once the XAML-defined
            // content exists.
            this.InitializeModule();
        }

        #endregion

    }


}
