using System;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.GestionCom.Stock.Views;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.GestionCom.Stock
{

    public partial class ImportRecolteCuverieForm : UIForm, IImportRecolte
    {
        /// <summary>
        /// Initialisation du module
        /// </summary>
        private void InitializeModule()
        {
            Module = new ImportRecolteCuverieModule();
        }
		
        /// <summary>
        /// Module
        /// </summary>
        public new ImportRecolteCuverieModule Module
        {
            get { return ((ImportRecolteCuverieModule)InternalModule); }
            set { InternalModule = value; }
        }

        public ImportRecolteCuverieForm()
        {
            // The order matters. The module is created after the XAML is loaded and is given this
            // form as its view. Setting ImportRecolte before InitializeModule would set it on no
            // module.
            InitializeComponent();
            InitializeModule();

            // La classe fait elle-même appel à ses methodes
            Module.ImportRecolte = this;

            PrepareParamChanged += ImportContenusForm_PrepareParamChanged;
        }

        private void ImportContenusForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Only a List<StockEnCaveParFamille> is loaded. Any other parameter leaves the list
            // empty.
            if (e.Param is List<StockEnCaveParFamille>)
                Module.ChargerListeContenusDepuisCuve((List<StockEnCaveParFamille>)e.Param);
        }
        
        #region ImportRecolte Members

        public void ValiderImport()
        {
            UICommands.Ok.Execute(null, this);
        }

        public void AnnulerImport()
        {
            UICommands.Cancel.Execute(null, this);
        }

        public void ImprimerGrille()
        {
            // The printer object is disposed after each print, even if PrintGrid throws.
            using (ImpressionExtendedDataGrid imp = new ImpressionExtendedDataGrid()) {
                imp.PrintGrid(ExtendedDataGrid_1, Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.ImportContenusForm.FormTitle"));
            }
        }
        #endregion
    }


    /// <summary>
    /// This list module holds the harvest stock lines taken from the vat inventory and drives
    /// confirm and print through IImportRecolte.
    /// </summary>
    public class ImportRecolteCuverieModule : UIListModule<StockEnCaveParFamille, StockEnCaveParFamilleView>
    {
        #region Fields

        /// <summary>
        /// Interface de la vue (pour l'impression)
        /// </summary>
        public IImportRecolte ImportRecolte { get; set; }

        #endregion

        #region Commands

        /// <summary>
        /// Commande pour reprendre la quantité de la recolte
        /// </summary>
        public static readonly System.Windows.Input.RoutedCommand ReprendreQteRecolteCommand = new System.Windows.Input.RoutedCommand("ReprendreQteRecolte", typeof(ImportRecolteCuverieModule));

        /// <summary>
        /// Commande pour imprimer la liste
        /// </summary>
        public static readonly System.Windows.Input.RoutedCommand ImprimerCommand = new System.Windows.Input.RoutedCommand("Imprimer", typeof(ImportRecolteCuverieModule));

        #endregion

        /// <summary>
        /// NotNotifyEditing is passed to the base list module. The two command bindings are
        /// supplied when the manager asks for them.
        /// </summary>
        public ImportRecolteCuverieModule() : base(new UIModuleOption[] { UIModuleBaseOptions.NotNotifyEditing }) {
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;
        }

        /// <summary>
        /// Lie les commandes de l'interface aux méthodes de traitement du module
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            e.CommandBindings.Add(new System.Windows.Input.CommandBinding(ReprendreQteRecolteCommand, ReprendreQteRecolte, ReprendreQteRecolteCanExecute));
            e.CommandBindings.Add(new System.Windows.Input.CommandBinding(ImprimerCommand, Imprimer, ImprimerCanExecute));
        }

        #region Commands B.L.

        /// <summary>
        /// Reprend la quantité de recolte saisie et clotûre la feuille d'inventaire
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ReprendreQteRecolte(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Confirmation goes through the form proxy, not through ImportRecolte. It works even
            // when ImportRecolte is unset.
            UIFormProxy<ImportRecolteCuverieFormProxy>.Instance.ValiderImport();
        }

        /// <summary>
        /// Imprime la liste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Imprimer(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            ImprimerGrille(sender, e);
        }

        /// <summary>
        /// Impression de la grille
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImprimerGrille(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Without a view attached, printing does nothing.
            if (ImportRecolte != null)
            {
                ImportRecolte.ImprimerGrille();
            }
        }

        #endregion

        #region Commands C.E.

        private void ReprendreQteRecolteCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Both commands are always enabled, even when the list is empty.
            e.CanExecute = true;
        }

        private void ImprimerCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        #endregion    

        /// <summary>
        /// Charge les données depuis la cuve dans la liste des invetaires à portée physique
        /// </summary>
        /// <param name="listeStockEnCaveParFamille"></param>
        public void ChargerListeContenusDepuisCuve(List<StockEnCaveParFamille> listeStockEnCaveParFamille)
        {
            // A null list throws here. The objects passed in are changed in place, so loading the
            // same instances twice divides their quantities by 100 again.
            foreach (StockEnCaveParFamille stockEnCaveParFamille in listeStockEnCaveParFamille)
            {
                // Lines with a zero quantity and linked products are skipped and never reach
                // CurrentEntities.
                if (stockEnCaveParFamille.Quantite != 0 && !stockEnCaveParFamille.EstProduitLies) // On n'intègre pas les produits liés
                {
                    //car GetQuantite() en unité de base
                    stockEnCaveParFamille.Quantite = stockEnCaveParFamille.Quantite  / 100;
                    // The quantity is converted from the base unit, dividing by 100. For example,
                    // 1200 becomes 12. Only lines added here carry the converted value.
                    CurrentEntities.Add(stockEnCaveParFamille);
                }
            }
            
        }
    }
}
