/*
 * Form hosting the grouped expedition print dialog: it creates its module at construction and,
 * whenever an ImpressionGroupeeExpeditionUI parameter is prepared, hands it to the module so the
 * dialog starts from the caller's print choices.
 */
#region Using Directives

using System.Windows.Controls;

using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Traits;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.Common;

using Lanlavik.Progiciel.Windows;

using Lanlavik.GC.GestionCom.Envois;

using CfgipGG = CFGIP.General.Guid;
using Lanlavik.GC.GestionCom.Expeditions.ImpressionGroupeeExpedition;

#endregion


namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Logique d'interaction pour ImpressionGroupeeExpeditionForm.xaml
    /// </summary>
    public partial class ImpressionGroupeeExpeditionForm : UIForm
    {
        #region Constructeur / Module

        private void InitializeModule()
        {
            Module = new ImpressionGroupeeExpeditionModule();
        }

        public ImpressionGroupeeExpeditionModule Module
        {
            get
            {
                // Typed view of InternalModule; the cast throws if any other module type was
                // assigned there.
                return (ImpressionGroupeeExpeditionModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        public ImpressionGroupeeExpeditionForm()
        {
            InitializeComponent();
            // Runs before the handler is attached, so Module is already set when the first
            // PrepareParamChanged arrives.
            InitializeModule();
            PrepareParamChanged += new System.EventHandler<ParamChangeEventArgs>(ImpressionGroupeeExpeditionForm_PrepareParamChanged);
        }
        #endregion

        private void ImpressionGroupeeExpeditionForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            
            // Other parameter types are ignored.
            if (e.Param is ImpressionGroupeeExpeditionUI)
            {
                ImpressionGroupeeExpeditionUI impressionGroupee = (ImpressionGroupeeExpeditionUI)e.Param;
                Module.AppelDepuisExpedition(ref impressionGroupee);
            }
        }
    }
}
