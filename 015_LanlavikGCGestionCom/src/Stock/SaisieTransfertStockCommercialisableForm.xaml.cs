using System;
using System.Text;
using System.Xaml;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.Cuverie.Parametre;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.GestionCom.Chai;
using Lanlavik.GC.GestionCom.Interfaces;
using Lanlavik.GC.Common.Parametre;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.Windows.Validation;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.GC.Common.Parametre.Securite;
using Lanlavik.GC.Common.Droits;
using Lanlavik.Data.PredicateBuilder;
using Lanlavik.Windows.Validation.ValidationRuleController;
using Lanlavik.GC.GestionCom.Pac.FamillePac;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Stock.SaisieTransfertStockCommercialisable;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom.Generique;
using Lanlavik.GC.GestionCom.Pac.Produit;
using Lanlavik.GC.GestionCom.Rules.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Recherche;
using Lanlavik.GC.GestionCom.Parametre.Euro;
using System.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Parametre.Divers;
using Lanlavik.GC.GestionCom.Pac;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Data.ValueConverters;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Stock.SaisieParcAnciennete;
using Lanlavik.GC.GestionCom.Stock.SaisieReconditionnement;
using Lanlavik.ServiceModel.UI;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.Cuverie.Interfaces;
using Lanlavik.GC.Common.Droits.Module;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Stock
{
    #region SaisieTransfertStockCommercialisableForm

    /// <summary>
    /// la forme de la saisie de transfert de stock commercialisable 
    /// </summary>
    public partial class SaisieTransfertStockCommercialisableForm : UIFormGC, ISaisieTransfertStockCommercialisable
    {
        #region Module

        /// <summary>
        /// Création du module de la forme
        /// </summary>
        private void InitializeModule()
        {
            base.InternalModule = UIModuleFactory.CreateModule<SaisieTransfertStockCommercialisableModule>();
        }

        /// <summary>
        /// Module de la saisie de transfert de stock commercialisable
        /// </summary>
        public SaisieTransfertStockCommercialisableModule Module
        {
            get
            {
                return (SaisieTransfertStockCommercialisableModule)base.InternalModule;
            }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Contructeur de la Forme SaisieTransfertStockCommercialisableForm
        /// </summary>
        public SaisieTransfertStockCommercialisableForm()
        {
            InitializeComponent();

            InitializeModule();


            this.DialogButtonClick += new DialogHostButtonClickEventHandler(SaisieTransfertStockCommercialisableForm_DialogButtonClick);

            Module.ISaisieTransfertStockCommercialisable = this;

            this.PrepareParamChanged += SaisieTransfertStockCommercialisableForm_PrepareParamChanged;

        }

        private void SaisieTransfertStockCommercialisableForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Only a DateTime parameter starts a transfer; any other or null parameter is ignored.
            DateTime? date = e.Param as DateTime?;

            if (date.HasValue)
            {
                // The date is set before Add so the new transfer is created with it.
                Module.DateTransfert = date;

                // Add rebuilds CurrentItem, so the detail loop must come after it.
                Module.Manager.Add();

                foreach (var transfertStockCommercialisableDetailView in Module.CurrentItem.ListeTransfertStockCommercialisableDetail)
                {
                    transfertStockCommercialisableDetailView.BeginEdit();
                    // forcer l'édition pour les créations se faisant via le bouton de création rapide puisque le CurrentItem est en mode Add
                    transfertStockCommercialisableDetailView.ForcerEdition = true;
                }
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Méthode interceptant la fermeture du dialog hôte
        /// </summary>
        private void SaisieTransfertStockCommercialisableForm_DialogButtonClick(object sender, DialogHostButtonClickEventArgs e)
        {
            // Only the Cancel action runs the cancel handling; the other dialog buttons skip it.
            if (e.Action == DialogHostFlags.Cancel)
            {
                Module.Manager.CancelExecutedDefault(Module);
            }
        }

        #endregion

        #region Méthodes implémentation interface ISaisieTransfertStockCommercialisableForm

        /// <summary>
        /// Méthode appelée depuis XAML pour Exporter le grid dans Excel
        /// </summary>
        public void ExporterDansExcel()
        {
            GCOfficeHelper.ExporterVersExcel(this.xDataGridDetails);
        }

        /// <summary>
        /// Méthode appelée depuis XAML pour Exporter le grid dans PressePapier
        /// </summary>
        public void ExporterDansPressePapiers()
        {
            ClipboardCopyHelper.CopyAll(this.xDataGridDetails);
        }

        /// <summary>
        /// Méthode appelée depuis XAML pour Imprimer le grid
        /// </summary>
        public void Imprimer()
        {
            using (ImpressionExtendedDataGrid impressionExtendedDataGrid = new ImpressionExtendedDataGrid())
            {
                // The disposable printer is released once printing has run.
                impressionExtendedDataGrid.PrintGrid(this.xDataGridDetails, ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieTransfertStockCommercialisableForm.Titre"));
            }
        }

        #endregion


    }
    #endregion
}
