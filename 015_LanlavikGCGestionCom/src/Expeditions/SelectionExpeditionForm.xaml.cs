/*
 * A selection dialog for shipment documents that receives a ParamSelectionExpedition through
 * PrepareParamChanged and hands the selected document ids back through the same object. On a
 * parameter change, the module is taken from the parameter's provider, or newly created when there
 * is none; then Add is called on its manager and Init is run. Return in the table panel runs the
 * module's filter command. Only a Yes button click copies the selection back, so the parameter
 * must have been received before that click.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Lanlavik.Windows.Host;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Interaction logic for SelectionExpeditionForm.xaml
    /// </summary>
    public partial class SelectionExpeditionForm : Lanlavik.GC.Common.UIFormGC
    {
        /// <summary>
        /// Serves as both input (Contexte) and output (DocumentsId, written on Yes); null until
        /// PrepareParamChanged supplies it.
        /// </summary>
        private ParamSelectionExpedition parametres;

        private void InitializeModule()
        {
            this.Module = new SelectionExpeditionModule();
        }

        /// <summary>Accès typé au module</summary>
        public new SelectionExpeditionModule Module
        {
            // The module lives in the base InternalModule, so a module of another type stored
            // there makes this cast throw.
            get { return (SelectionExpeditionModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        /// <summary>Constructeur</summary>
        public SelectionExpeditionForm()
            : base()
        {
            this.InitializeComponent();
            this.DialogButtonClick += new DialogHostButtonClickEventHandler(this.SelectionExpeditionForm_DialogButtonClick);
            this.PrepareParamChanged += SelectionExpeditionForm_PrepareParamChanged;
        }

        /// <summary>
        /// Evènement lorsque l'on clique sur un bouton du dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectionExpeditionForm_DialogButtonClick(object sender, DialogHostButtonClickEventArgs e)
        {
            if (e.Action == DialogHostFlags.Yes)
            {
                // Any action other than Yes leaves DocumentsId unchanged. The deep copy keeps
                // later changes to the module's list from reaching the caller's result.
                this.parametres.DocumentsId = Data.CloneableManager.DeepCopy(this.Module.CurrentItem.ListeDocumentIdSelectionne);
            }
        }

        /// <summary>
        /// Evenement lie au chargement de la form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectionExpeditionForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        { 
            
            this.parametres = (ParamSelectionExpedition)e.Param;
            // A null parameter leaves the form without a new module.
            if (this.parametres!=null)
            {
                if (this.parametres.Contexte != null)
                {
                    // With a provider, the module instance comes from it, keyed by the module's
                    // Description; otherwise InitializeModule builds a fresh one.
                    this.Module = this.parametres.Contexte.InstanceFor<SelectionExpeditionModule>(SelectionExpeditionModule.Description);
                }
                else
                {
                    this.InitializeModule();
                }
                this.Module.Manager.Add();
                ((SelectionExpeditionModule)this.Module).Init();
            }
        }

        /// <summary>
        /// Appuie sur Entrée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TablePanel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Marking the key handled stops Return from being routed further.
                e.Handled = true;
                this.Module.CurrentItem.AppliquerFiltreCommand.Execute(null);
            }
        }
    }

    /// <summary>
    /// Classe permettant de passer des paramètres spécifique acceptés par la form
    /// </summary>
    public class ParamSelectionExpedition
    {
        /// <summary>
        /// Numéros des documents sélectionnés
        /// </summary>
        public List<Guid> DocumentsId
        {
            get;
            set;
        }

        public IObjectProvider Contexte
        {
            get;
            private set;
        }

        public ParamSelectionExpedition(IObjectProvider objectProvider)
        {
            // Contexte can only be set here, and may be null, which makes the form create its own
            // module.
            this.Contexte = objectProvider;
        }
    }
}
