/*
 * Hosts the quantity-entry dialog for a MiseAjourTarifQtGlobaleModule, which it creates and owns.
 * When parameters arrive, PrepareParamChanged hands a MiseAjourTarifQtGlobaleParamUI to the
 * module, which computes the starting total from it. ParamChanged then puts the cursor in the
 * total box. Clicking OK makes the module write the edited total back onto that same parameter
 * object.
 */
#region using...

using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Interaction logic for MiseAjourTarifQtGlobaleForm.xaml
    /// </summary>
    public partial class MiseAjourTarifQtGlobaleForm : UIFormGC
    {
        #region Constructeur

        public MiseAjourTarifQtGlobaleForm()
        {
            this.InitializeComponent();

            this.InitializeModule();

            // Two of the three handlers call into this.Module, which InitializeModule has just
            // set.
            this.PrepareParamChanged += new System.EventHandler<ParamChangeEventArgs>(MiseAjourTarifQtGlobaleForm_PrepareParamChanged);
            this.DialogButtonClick += new DialogHostButtonClickEventHandler(MiseAjourTarifQtGlobaleForm_DialogButtonClick);
            this.ParamChanged += MiseAjourTarifQtGlobaleForm_ParamChanged;
        }

        #region Methodes

        private void InitializeModule()
        {
            this.Module = new MiseAjourTarifQtGlobaleModule();
        }

        #endregion

        #region Proprietés

        /// <summary>
        /// Acces au module.
        /// </summary>
        public new MiseAjourTarifQtGlobaleModule Module
        {
            get
            {
                return (MiseAjourTarifQtGlobaleModule)this.InternalModule;
            }
            set
            {
                this.InternalModule = value;
            }
        }

        #endregion

        #region Evenements

        void MiseAjourTarifQtGlobaleForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Focus plus SelectAll lets the first keystroke replace the computed total instead of
            // appending to it.
            this.xtbTotalQuantite.Focus();
            this.xtbTotalQuantite.SelectAll();
        }
         
        private void MiseAjourTarifQtGlobaleForm_DialogButtonClick(object sender, DialogHostButtonClickEventArgs e)
        {
            // Other buttons leave the parameter object untouched, so its TotalQuantite keeps
            // whatever value it already had.
            if (e.Action == DialogHostFlags.OKButton)
            {
                this.Module.RecupererQuantite();
            }
        }
        private void MiseAjourTarifQtGlobaleForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A direct cast: a null Param passes through and is skipped below, while a parameter
            // of another type throws InvalidCastException.
            MiseAjourTarifQtGlobaleParamUI param = (MiseAjourTarifQtGlobaleParamUI)e.Param;

            if (param != null)
            {
                this.Module.ChargementDonnees(param);
            }
        }

        #endregion 

        #endregion
    }
}
