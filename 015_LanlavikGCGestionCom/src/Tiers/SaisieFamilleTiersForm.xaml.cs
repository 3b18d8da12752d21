/*
 * Hosts the tiers family entry screen: it creates a SaisieFamilleTiersModule, hands the module a
 * reference back to the form, and configures it from the parameter supplied before opening. A
 * lookup filter or a lookup identifier arriving through PrepareParamChanged is routed to the
 * module. The export, copy and print actions all work on the xLstNavigationFamilleTiers grid, and
 * each first sets the module's IsListeExpanded flag.
 */
using System;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Messages;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using System.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Interaction logic for SaisieFamilleTiersForm.xaml
    /// </summary>
    public partial class SaisieFamilleTiersForm : UIFormGC, IFamilleTiers
    {
        private void InitializeModule()
        {
            this.Module = new SaisieFamilleTiersModule();
            // Subscribing here ensures that parameters arriving after construction reach the
            // module that was just created.
            PrepareParamChanged += SaisieFamilleTiersForm_PrepareParamChanged;
        }
 
        private void SaisieFamilleTiersForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (e.Param != null)
            {
                // Only a filter whose TypeTiers is ClientFournisseur sets the flag; any other type
                // leaves OuvertureDepuisFournisseur unchanged.
                if (e.Param is FamTiersLookupFilter)
                {
                    if (((FamTiersLookupFilter)e.Param).TypeTiers == TypeTiersEnum.ClientFournisseur)
                    {
                        Module.OuvertureDepuisFournisseur = true;
                    }
                }
                else if (e.Param is IdentifiantLookup)
                {
                    var idl = (IdentifiantLookup)e.Param;
                    if (idl != null)
                    {
                        // The module receives the identifier through InitialiserCle.
                        Module.InitialiserCle(idl);
                    }
                }

            }
        }

        
        #region --- Class ---
        #region -- Public --
        #region -- Properties --
        /// <summary>
        /// Récupération du module
        /// </summary>
        public SaisieFamilleTiersModule Module
        {
            // InternalModule is stored by the base form; a value that is not a
            // SaisieFamilleTiersModule makes this cast throw InvalidCastException.
            get { return (SaisieFamilleTiersModule)InternalModule; }
            set { InternalModule = value; }
        }
        #endregion
        #endregion
        #endregion

        #region --- Ctr ---
        /// <summary>
        /// Initialise un nouvelle instance de la classe <see cref="SaisieFamilleTiersForm"/>.
        /// </summary>
        public SaisieFamilleTiersForm()
        {
            InitializeComponent();
            InitializeModule();
            // This must follow InitializeModule, since Module is only assigned there and would
            // otherwise be null.
            this.Module.FamilleTiers = this;
        }
        #endregion
        #region Export et impression de la liste

        /// <summary>
        /// Obtient si l'on peut exporter le contenu des listes de la vue dans le tableur.
        /// </summary>
        public bool ExporterContenuListeDansExcelCanExecute
        {
            get
            {
                // The check uses both the grid and its current ItemsSource, so it follows whatever
                // data is bound at the moment of the call.
                return OfficeHelper.PasteInExcelCanExecute(this, this.xLstNavigationFamilleTiers,
                    this.xLstNavigationFamilleTiers.ItemsSource);
            }
        }

        /// <summary>
        /// Exporte le contenu de la vue dans le tableur.
        /// </summary>
        public void ExporterContenuListeDansExcel()
        {
            // The list is expanded through the module before its content is read, as in the copy
            // and print methods.
            Module.IsListeExpanded = true;
            OfficeHelper.PasteInExcelExecute(this, xLstNavigationFamilleTiers, xLstNavigationFamilleTiers.ItemsSource);
        }

        /// <summary>
        /// Copie le contenu de la liste dans le presse-papier.
        /// </summary>
        public void CopierSelectionListeDansPressePapiers()
        {
            Module.IsListeExpanded = true;
            ClipboardCopyHelper.CopyAll(xLstNavigationFamilleTiers);
        }

        /// <summary>
        /// Imprime la liste.
        /// </summary>
        public void ImprimerListe()
        {
            // The using block disposes the print helper even when PrintGrid throws.
            using (var impressionExtendedDataGrid = new ImpressionExtendedDataGrid())
            {
                Module.IsListeExpanded = true;
                // The printed title comes from the application resources rather than from the
                // form.
                impressionExtendedDataGrid.PrintGrid(xLstNavigationFamilleTiers,
                    ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieFamilleTiersForm.ListeFamille"),
                    true, false);
            }
        }
        #endregion
    }
}
