/*
 * Backs the window where the user picks how the AideDRM is printed, with a read-only module that
 * does not notify edits. Each time the window's parameter is prepared, the handler passes a
 * fiscal-entity id to the module's IntialiserContexte, or a generated id when the window-opening
 * test mode is on. OuvrirAideDRM shows the window modally and returns the chosen print option.
 */
using System;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Logique d'interaction pour ImpressionAideDRMForm.xaml
    /// </summary>
    public partial class ImpressionAideDRMForm : UIFormGC
    {
        #region Méthode

        /// <summary>
        /// Initialise le module de la fenêtre.
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new ImpressionAideDRMModule(UIModuleBaseOptions.ReadOnly, UIModuleBaseOptions.NotNotifyEditing);
        }
        #endregion

        #region Propriétés

        /// <summary>
        /// Module associé à la fenetre.
        /// </summary>
        public ImpressionAideDRMModule Module
        {
            // The cast assumes InternalModule holds an ImpressionAideDRMModule; any other type
            // throws InvalidCastException.
            get { return (ImpressionAideDRMModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }
        #endregion

        #region Constructeur

        ///<summary>
        /// Constructeur
        ///</summary>
        public ImpressionAideDRMForm()
        {
            this.InitializeComponent();
            this.InitializeModule();
            // Without this subscription the module never gets an id, so CurrentItem and
            // AideDRMDefaut stay unset.
            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(ImpressionAideDRMForm_PrepareParamChanged);
        }
        #endregion

        #region Communication

        /// <summary>
        /// Le param de la fenetre
        /// </summary>
        private Nullable<Guid> paramPourTestOuvertureFenetre;
        private bool estTestOuvertureFenetreActif = false;

        [UIFormProxyOpenerInitializeMethodAttribute]
        public void MethodePourTestOuvertureFenetres()
        {
            // A fresh Guid plus the flag makes the next parameter preparation use this id instead
            // of e.Param.
            this.paramPourTestOuvertureFenetre = Guid.NewGuid();
            this.estTestOuvertureFenetreActif = true;
        }
        #endregion

        private void ImpressionAideDRMForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // The as-cast gives null for a null or non-Guid parameter, and the module then only
            // sets IsCriticalState.
            Nullable<Guid> entFiscId = e.Param as Guid?;

            if (estTestOuvertureFenetreActif)
            {
                entFiscId = paramPourTestOuvertureFenetre;
            }
            this.Module.IntialiserContexte(entFiscId);

            // Reset so the test id serves a single preparation.
            estTestOuvertureFenetreActif = false;
        }

        #region Ouvrir AideDRM

        public MotifEditionDRM OuvrirAideDRM(Guid entrFiscId)
        {
            if (this.ShowDialog(entrFiscId) == DialogResult.OK)
            {
                // With no current item, the default captured when the context was initialised
                // supplies the choice.
                if (this.Module.CurrentItem == null)
                {
                    return this.Module.AideDRMDefaut.ChoixImpression;
                }

                return this.Module.CurrentItem.ChoixImpression;
            }

            // Any result other than OK falls back to TableauEnregistrement.
            return MotifEditionDRM.TableauEnregistrement;            
        }
        #endregion
    }
}
