using System;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.Balance.Entities.Tiers;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.GestionCom.Client.Tiers;
using Lanlavik.GC.GestionCom.Client.Tiers.SaisieRepresentant;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using System.ComponentModel;
using System.Windows.Threading;
using Lanlavik.GC.GestionCom.Client.Tiers.SaisieRepresentants;
using System.Windows;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Mail;
using Lanlavik.GC.Lookup;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.Progiciel.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.UIContracts;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary> Logique d'interaction pour SaisieRepresentantsForm.xaml </summary>
    public partial class SaisieRepresentantsForm : UIForm, ISaisieTiersList
    {
        private void InitializeModule()
        {
            Module = new SaisieRepresentantsModule(this);
        }

        /// <summary> Module associé </summary>
        public SaisieRepresentantsModule Module
        {
            // The cast assumes InternalModule was set through this property; a module of another
            // type would throw here.
            get { return (SaisieRepresentantsModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary> Constructeur </summary>
        public SaisieRepresentantsForm()
        {
            InitializeComponent();
            // The module must exist before the ParamChanged and PrepareParamChanged handlers are
            // attached, because both dereference Module.
            InitializeModule();

            ParamChanged += SaisieRepresentantsForm_ParamChanged;
            PrepareParamChanged += SaisieRepresentantsForm_PrepareParamChanged;
        }

        /// <summary> SaisieRepresentantsForm_PrepareParamChanged </summary>
        /// <param name="sender"> sender </param>
        /// <param name="e"> ParamChangeEventArgs </param>
        private void SaisieRepresentantsForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // This runs before ParamChanged. It handles the case where a full Representant is
            // passed, giving the module its key. A parameter of any other type falls through
            // silently.
            if (e.Param != null)
            {
                Representant repr = e.Param as Representant;
                if (repr != null)
                {
                    Module.InitialiserCle(repr);
                }
            }
        }

        /// <summary>  Indique s'il est possible d'exporter la grille des représentants dans Excel </summary>
        public bool ExporterContenuGrilleDansExcelCanExecute
        {
            // Export availability is judged on the whole list, but the export itself sends only
            // the selected rows.
            get { return OfficeHelper.PasteInExcelCanExecute(this, xGridListeRepresentants, xGridListeRepresentants.ItemsSource); }
        }

        /// <summary> Copie la sélection de la grille des représentants dans Excel</summary>
        public void ExporterContenuGrilleDansExcel()
        {
            OfficeHelper.PasteInExcelExecute(this, xGridListeRepresentants, xGridListeRepresentants.SelectedItems);
        }

        /// <summary> Cpier dans le presse papier </summary>
        public void CopierSelectionGrilleDansPressePapiers()
        {
            // The whole grid is copied, not just the selection the summary refers to.
            ClipboardCopyHelper.CopyAll(xGridListeRepresentants);
        }

        /// <summary> Imprimer la grille </summary>
        public void ImprimerGrille()
        {
            // The print helper is disposed as soon as PrintGrid returns.
            using (ImpressionExtendedDataGrid impression = new ImpressionExtendedDataGrid())
            {
                impression.PrintGrid(xGridListeRepresentants, ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieRepresentantsForm.TitreImpression"), true, false);
            }
        }

        /// <summary>Positionne le focus sur le premier élement de saisie</summary>
        public void PositionnerFocusSurPremierInputElement()
        {
            // si c'est une personne morale => focus sur la dénomination, sinon sur le nom
            if (Module.CurrentItems.CurrentItem != null && Module.CurrentItems.CurrentItem.Tiers.Entreprise.Description.TypeEntreprise == TypeDenomination.PersonneMorale)
            {
                // A legal entity gets focus on its company-name field, anyone else on the surname
                // field. Both fields are looked up by name inside the denomination control.
                System.Action act = delegate
                {
                    GCUIFocusManager.DonnerFocusSurIInputElementAPartirDeSonNom(this.xDenominationEntreprise, "xDenomination");
                };
                // Queued at Background priority so the focus moves only after pending layout and
                // binding work has run; set now, the named inner field may not be ready to take
                // focus.
                Dispatcher.CurrentDispatcher.BeginInvoke(act, DispatcherPriority.Background, null);
            }
            else
            {
                System.Action act = delegate
                {
                    GCUIFocusManager.DonnerFocusSurIInputElementAPartirDeSonNom(this.xDenominationEntreprise, "xNom");
                };
                Dispatcher.CurrentDispatcher.BeginInvoke(act, DispatcherPriority.Background, null);
            }
        }

        /// <summary> Sélectionne l'onglet Identification </summary>
        public void SelectionnerOngletIdentification()
        {
            this.xOngletIdentification.IsSelected = true;
        }

        /// <summary> ouvre l'Expander </summary>
        public void OuvrirExpanderDetail()
        {
            this.xExpander.IsExpanded = true;
        }

        /// <summary> SaisieRepresentantsForm_ParamChanged </summary>
        /// <param name="sender"> sender </param>
        /// <param name="e"> ParamChangeEventArgs </param>
        private void SaisieRepresentantsForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (e.Param != null)
            {
                Guid cleTiers;
                // The parameter is accepted as anything whose text form parses as a Guid. Any
                // other value is ignored, so no selection change happens.
                if (Guid.TryParse(e.Param.ToString(), out cleTiers))
                {
                    // The name says the given party is selected, or the first one when it is not
                    // found.
                    Module.SelectionnerTiersFourniOuPremier(cleTiers);
                }
            }
        }
    }
}
