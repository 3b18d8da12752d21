/*
 * Builds the startup-inventory wizard window: the constructor creates its operational module
 * through a factory, then subscribes to parameter-change preparation. Each time parameters are
 * about to change, the handler passes them to the module as its input parameters, substituting a
 * fresh default parameter object when none of the expected type is supplied.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using System.Windows.Media.Animation;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.UIEntities.CompteAchat;
using Lanlavik.GC.Common.UIEntities.Adresse;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Logique d'interaction pour AssistantInventaireDemarrageForm.xaml
    /// </summary>
    public partial class AssistantInventaireDemarrageForm : UIFormGC
    {
        #region Module
        private void InitializeModule()
        {
            Module = UIModuleFactory.CreateModule<AssistantInventaireDemarrageModule>();
        }

        /// <summary>
        /// Module opérationnel associé à la fenêtre.
        /// </summary>
        public new AssistantInventaireDemarrageModule Module
        {
            // Explicit cast: a null internal module yields null, but a module of another type
            // throws InvalidCastException.
            get { return (AssistantInventaireDemarrageModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }
        #endregion Module
        public AssistantInventaireDemarrageForm()
        {
            InitializeComponent();
            // The module is created after InitializeComponent, so the handler's null check covers
            // any notification raised before this point.
            this.InitializeModule();

            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(AssistantInventaireDemarrageForm_PrepareParamChanged);
        }

        private void AssistantInventaireDemarrageForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (this.Module != null)
            {
                // The as-cast gives null both when Param is null and when it is another type;
                // either case falls back to defaults below.
                AssistantInventaireDemarrageParamUI AssistantInventaireDemarragepparam = e.Param as AssistantInventaireDemarrageParamUI;
                if (AssistantInventaireDemarragepparam == null)
                {
                    AssistantInventaireDemarragepparam = new AssistantInventaireDemarrageParamUI();
                }
                // The module therefore never receives a null parameter object.
                this.Module.InitialiserParametresEntree(AssistantInventaireDemarragepparam);
            }
        }
    }
}
