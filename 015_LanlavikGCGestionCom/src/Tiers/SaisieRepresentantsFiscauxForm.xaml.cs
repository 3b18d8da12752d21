/*
 * Drives a WPF entry form for fiscal representatives, paired with a
 * SaisieRepresentantsFiscauxModule that it creates and stores in InternalModule. The constructor
 * loads the XAML, builds the module, registers itself as the module's ISaisieTiersList, queues
 * initial focus and subscribes to the two parameter events. A RepresentantFiscal supplied through
 * PrepareParamChanged has its key initialised by the module. A ParamChanged value that parses as a
 * Guid is passed to the module for selection. Export, copy and print all act on
 * xGridListeRepresentantsFiscaux.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Threading;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    ///     Interaction logic for SaisieRepresentantsFiscauxForm.xaml
    /// </summary>
    public partial class SaisieRepresentantsFiscauxForm : UIFormGC, ISaisieTiersList
    {
        private void InitializeModule()
        {
            Module = new SaisieRepresentantsFiscauxModule(this);
        }

        /// <summary>
        /// Typed view over InternalModule: the getter's explicit cast throws if InternalModule
        /// holds another type, and passes null through.
        /// </summary>
        public SaisieRepresentantsFiscauxModule Module
        {
            get
            {
                return (SaisieRepresentantsFiscauxModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        public SaisieRepresentantsFiscauxForm()
        {
            InitializeComponent();
            // InitializeModule must run before the next line and before the focus call, since both
            // read Module.
            InitializeModule();
            Module.SaisieTiersList = this;

            PositionnerFocusSurPremierInputElement();

            ParamChanged += SaisieRepresentantsFiscauxForm_ParamChanged;
            PrepareParamChanged += SaisieRepresentantsFiscauxForm_PrepareParamChanged;
        }

        private void SaisieRepresentantsFiscauxForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Null parameters, and parameters that are not a RepresentantFiscal, leave the module
            // untouched.
            if (e.Param != null)
            {
                //préparation pour un nouveau représentant
                RepresentantFiscal newRepresentantFiscal = e.Param as RepresentantFiscal;
                if (newRepresentantFiscal != null)
                {
                    Module.InitialiserCle(newRepresentantFiscal);
                }
            }
        }

        #region Implementation de ISaisieTiersList
        public bool ExporterContenuGrilleDansExcelCanExecute
        {
            get
            {
                // Availability is judged on the whole ItemsSource, while the export itself pastes
                // only the selected rows.
                return OfficeHelper.PasteInExcelCanExecute(this, xGridListeRepresentantsFiscaux, xGridListeRepresentantsFiscaux.ItemsSource);
            }
        }
        public void ExporterContenuGrilleDansExcel()
        {
            OfficeHelper.PasteInExcelExecute(this, xGridListeRepresentantsFiscaux, xGridListeRepresentantsFiscaux.SelectedItems);
        }

        public void CopierSelectionGrilleDansPressePapiers()
        {
            Lanlavik.Windows.Data.ClipboardCopyHelper.CopyAll(xGridListeRepresentantsFiscaux);
        }

        public void ImprimerGrille()
        {
            using (ImpressionExtendedDataGrid impression = new ImpressionExtendedDataGrid())
            {
                impression.PrintGrid(xGridListeRepresentantsFiscaux, ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieRepresentantsFiscaux.TitreImpression"), true,false);
            }
        }

        public void PositionnerFocusSurPremierInputElement()
        {
            // Focuses the element named "xDenomination" when the current item's company type is
            // Entreprise; with no current item or any other type, it focuses "xNom".
            if (Module.CurrentItems.CurrentItem != null && Module.CurrentItems.CurrentItem.Tiers.Entreprise.Description.TypeEntreprise == Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.Entreprise)
            {
                System.Action actionFocus = () =>
                    GCUIFocusManager.DonnerFocusSurIInputElementAPartirDeSonNom(this.xDenominationEntreprise, "xDenomination");
                // BeginInvoke at Background priority delays the focus until pending
                // higher-priority dispatcher work has run.
                Dispatcher.CurrentDispatcher.BeginInvoke(actionFocus, DispatcherPriority.Background);
            }
            else
            {
                System.Action actionFocus = () =>
                    GCUIFocusManager.DonnerFocusSurIInputElementAPartirDeSonNom(this.xDenominationEntreprise, "xNom");
                Dispatcher.CurrentDispatcher.BeginInvoke(actionFocus, DispatcherPriority.Background);
            }
        }

        public void SelectionnerOngletIdentification()
        {
            xOngletIdentification.IsSelected = true;
        }

        public void OuvrirExpanderDetail()
        {
            xExpander.IsExpanded = true;
        }
        #endregion Implementation de ISaisieTiersList

        private void SaisieRepresentantsFiscauxForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (e.Param != null)
            {
                Guid itemKey;
                // The parameter is read through ToString, so a Guid or its text form both work;
                // text that fails to parse is ignored.
                if (Guid.TryParse(e.Param.ToString(), out itemKey))
                {
                    Module.SelectionnerTiersFourniOuPremier(itemKey);
                }
            }
        }
    }
}
