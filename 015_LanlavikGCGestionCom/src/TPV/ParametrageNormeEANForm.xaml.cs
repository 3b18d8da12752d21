/*
 * Dialog around a ParametrageNormeEANModule, which it creates at construction. ParamChanged keeps
 * the incoming ParametrageNormeEANUI in _parametrageNormeEANUI. DialogButtonClick copies the
 * module's current LongueurPrefixe into that object, so the value is returned through the
 * parameter the opener supplied.
 */
#region using...

using Lanlavik.Windows;
using Lanlavik.Progiciel.Windows;
using System.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.GC.GestionCom.TPV.ParametrageNormeEAN;
using Lanlavik.Resynchro;
using Lanlavik.GC.GestionCom.UILayerWS;
using System;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.Common;
using System.Windows.Threading;

#endregion 

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Interaction logic for ParametrageNormeEANForm.xaml
    /// </summary>
    public partial class ParametrageNormeEANForm : UIForm
    {
        #region Variables
        /// <summary>
        /// Null until a ParametrageNormeEANUI parameter arrives; parameters of other types leave it
        /// unchanged.
        /// </summary>
        ParametrageNormeEANUI _parametrageNormeEANUI;
        #endregion

        #region Constructeur
        public ParametrageNormeEANForm()
        {
            this.InitializeComponent();
            this.InitializeModule();
            this.ParamChanged += ParametrageNormeEANForm_ParamChanged;
            this.DialogButtonClick += ParametrageNormeEANForm_DialogButtonClick;
        }
        #endregion

        #region Methodes
        private void InitializeModule()
        {
            this.Module = new ParametrageNormeEANModule();
        }
        #endregion

        #region Proprietés
        /// <summary>
        /// Acces au module.
        /// </summary>
        public new ParametrageNormeEANModule Module
        {
            get
            {
                return (ParametrageNormeEANModule)this.InternalModule;
            }
            set
            {
                this.InternalModule = value;
            }
        }
        #endregion

        #region évènements
        void ParametrageNormeEANForm_DialogButtonClick(object sender, DialogHostButtonClickEventArgs e)
       {
           // Nothing is copied unless a parameter was received and the module has a current item;
           // this runs for whichever dialog button was clicked, since e.Action is not examined.
           if (_parametrageNormeEANUI != null && Module.CurrentItem != null)
           {
             // An empty LongueurPrefixe leaves the parameter's previous value in place.
             if (Module.CurrentItem.LongueurPrefixe.HasValue)
             {
               _parametrageNormeEANUI.LongueurPrefixe = Module.CurrentItem.LongueurPrefixe.Value;
             
             }
           }
       } 

        void ParametrageNormeEANForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // The type test makes a null or foreign parameter a no-op instead of a cast error.
            if (e.Param is ParametrageNormeEANUI)
            {
                this._parametrageNormeEANUI = (ParametrageNormeEANUI)e.Param;
            }
        }        
        #endregion

    }
}
