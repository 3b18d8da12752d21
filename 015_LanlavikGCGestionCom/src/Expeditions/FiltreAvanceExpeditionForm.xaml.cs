/*
 * Edits the advanced expedition filters in a dialog. The caller passes a
 * ParamFiltreAvanceExpedition; the form takes its module from that parameter's context, or creates
 * one, hands it the current filters and adds a new item. On OK, the edited entity is written back
 * into the same parameter object, which is how the caller gets the result.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;
using System;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Data.Internal;
using System.ServiceModel;

using Lanlavik.Progiciel.Windows;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Carries the filters both ways: in, as the values to preload, and out, as the values edited
    /// in the dialog.
    /// </summary>
    public class ParamFiltreAvanceExpedition
    {
        public FiltreAvanceExpeditionUI FiltresAvances { get; set; }

        public IObjectProvider Contexte { get; private set; }

        public ParamFiltreAvanceExpedition(IObjectProvider objectProvider)
        {
            this.Contexte = objectProvider;
        }
    }

    /// <summary>
    /// Interaction logic for FiltreAvanceExpeditionForm.xaml
    /// </summary>

    public partial class FiltreAvanceExpeditionForm : UIForm
    {
        private ParamFiltreAvanceExpedition parametres;

        private void InitializeModule()
        {
           this.Module = new FiltreAvanceExpeditionModule();
        }

        public new FiltreAvanceExpeditionModule Module
        {
            get
            {
                return (FiltreAvanceExpeditionModule)this.InternalModule;
            }
            set
            {
                 this.InternalModule = value;
            }
        }

        public FiltreAvanceExpeditionForm()
        {
            InitializeComponent();

            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(FiltreAvanceExpeditionForm_PrepareParamChanged);
            this.DialogButtonClick += new Lanlavik.Windows.Host.DialogHostButtonClickEventHandler(FiltreAvanceExpeditionForm_DialogButtonClick);
        }

        void FiltreAvanceExpeditionForm_DialogButtonClick(object sender, Lanlavik.Windows.Host.DialogHostButtonClickEventArgs e)
        {
            if (e.Action == DialogHostFlags.Ok)
            {
                // Only OK writes back, so a cancelled dialog leaves FiltresAvances as the caller
                // passed it.
                parametres.FiltresAvances = Module.CurrentItem.UpdatingEntity;
            }
        }

        void FiltreAvanceExpeditionForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            parametres = e.Param as ParamFiltreAvanceExpedition;
            if (parametres != null)
            {
                if (parametres.Contexte != null)
                {
                    // With a context, the module comes from InstanceFor using the module's
                    // Description, so it follows that description's scope rather than being built
                    // here.
                    this.Module = parametres.Contexte.InstanceFor<FiltreAvanceExpeditionModule>(FiltreAvanceExpeditionModule.Description);
                }
                else
                {
                    this.InitializeModule();
                }

                // The filter must be set before Add, because Add creates the new entity and the
                // module copies FiltreACharger into it from its SetDefaultValues handler.
                this.Module.FiltreACharger = parametres.FiltresAvances;
                this.Module.Manager.Add();
            }
        }
    }
}
