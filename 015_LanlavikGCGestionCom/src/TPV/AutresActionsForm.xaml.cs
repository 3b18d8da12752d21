/*
 * Runs the extra actions of the point-of-sale screen: printing an X cash report, entering a cash
 * movement, a global quantity tariff update, reprinting or deleting a document, and choosing a
 * commercial action period. When the form's parameter changes, the handler takes the module from
 * the parameter's context, or creates a new one, and loads the data into it. The click handlers
 * read the site, company and tariff settings from Module.ParamAutresActionsCourant. The reprint
 * and delete lookups share one filter setup and differ only in whether cancelled documents are
 * listed. Each click handler ends by executing the Ok command on the form.
 */
namespace Lanlavik.GC.GestionCom.TPV
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Lanlavik.Data;
    using Lanlavik.Dev.Debug;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.UI;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.FicheSoin;
    using Lanlavik.GC.GestionCom.Lookup;
    using Lanlavik.GC.GestionCom.Reglements;
    using Lanlavik.GC.GestionCom.Rules.Balance;
    using Lanlavik.GC.GestionCom.Rules.Import;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.GestionCom.UIEntities;
    using IP.Client;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Host;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using Lanlavik.Windows.Reporting;
    using Telerik.Windows.Controls;
    
    public partial class AutresActionsForm : UIFormGC
    {
        /// <summary>
        /// Three lookup helpers built in the constructor. The delete and reprint helpers share one
        /// lookup kind, and their filters are set by their Initialize handlers.
        /// </summary>
        private LookupHelper _lkDocASupr;
        private LookupHelper _lkDocAReedit;
        private LookupHelper _lkActionCom;


        /// <summary>
        /// Fallback used when the incoming parameter carries no context to take the module from.
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new AutresActionsModule();
        }
        
        /// <summary>
        /// Typed access to InternalModule. The getter's cast assumes InternalModule holds an
        /// AutresActionsModule.
        /// </summary>
        public AutresActionsModule Module {
            get {
                return ((AutresActionsModule)(this.InternalModule));
            }
            set {
                this.InternalModule = value;
            }
        }
        
        public AutresActionsForm()
        {


            this.InitializeComponent();

            _lkDocASupr = new LookupHelper();
            _lkDocAReedit = new LookupHelper();
            _lkActionCom = new LookupHelper();
            _lkDocASupr.KindId = _lkDocAReedit.KindId = "GC.GestionCom.ListeDocumentTPV";
            _lkActionCom.KindId = "GC.GestionCom.ActionCommercialeTPV";
            // All three lookups use the touch presenter as their shared instance.
            _lkDocASupr.SetPresenter(Lanlavik.Windows.Touch.UITouchPresenter.Instance);
            _lkDocAReedit.SetPresenter(Lanlavik.Windows.Touch.UITouchPresenter.Instance);
            _lkActionCom.SetPresenter(Lanlavik.Windows.Touch.UITouchPresenter.Instance);
            // Only the two document lookups get Initialize handlers. The commercial action lookup
            // keeps its default filter.
            UILookupModuleBase<Lookup.ListeDocumentLookupModule, DocumentListe, Lookup.DocumentListeView, Guid, DocumentFiltre, Lookup.DocumentFiltreView>.LookupEvents[this._lkDocASupr].Initialize += this.AutresActionsForm_LookupDocASupr_Initialize;
            UILookupModuleBase<Lookup.ListeDocumentLookupModule, DocumentListe, Lookup.DocumentListeView, Guid, DocumentFiltre, Lookup.DocumentFiltreView>.LookupEvents[this._lkDocAReedit].Initialize += this.AutresActionsForm_LookupDocAReedit_Initialize;

            this.PrepareParamChanged += this.AutresActionsForm_PrepareParamChanged;
        }
        
        private void AutresActionsForm_PrepareParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            ParamAutresActions value = ((ParamAutresActions)(e.Param));
            // A null parameter is ignored, so the current module stays in place and nothing is
            // reloaded.
            if ((value != null))
            {
                if ((value.Contexte != null))
                {
                    this.Module = value.Contexte.InstanceFor<AutresActionsModule>(AutresActionsModule.Description);
                }
                else
                {
                    this.InitializeModule();
                }
                // Data is loaded into whichever module was just chosen, either from the context or
                // newly created.
                this.Module.ChargementDonnees(value);
            }
        }
        
        private void AutresActionsForm_LookupDocAReedit_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<DocumentFiltre> e)
        {
            RenseignerParams(e.Params, this.Module.ParamAutresActionsCourant.SiteId);
            // The reprint list includes cancelled documents. The delete list (below) sets this
            // flag to true to limit its list.
            e.Params.UniquementNonAnnules = false;
        }
        
        private void AutresActionsForm_LookupDocASupr_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<DocumentFiltre> e)
        {

            RenseignerParams(e.Params, this.Module.ParamAutresActionsCourant.SiteId);
            e.Params.UniquementNonAnnules = true;
        }

        /// <summary>
        /// Loads the cash day and the site for siteId and hands the combined result to
        /// ThrowBusinessResult. The filter is filled only when both loads succeed: TPV entry mode,
        /// restaurant note type, and dates from today with no end date.
        /// </summary>
        private void RenseignerParams(DocumentFiltre docFiltre, Guid siteId)
        {
            var businessResultCaisse = this.Module.InstanceFor<JourneeCaisseUIService>(JourneeCaisseUIService.DefaultDescription).DonnerElementParSiteId(siteId);
            var businessResultSite = this.Module.InstanceFor<SiteUIService>(SiteUIService.DefaultDescription).DonnerElement(siteId);
            // Merging the site result into the cash day result lets a single IsSuccess check cover
            // both lookups.
            businessResultCaisse.Merge(businessResultSite);

            this.Module.ThrowBusinessResult(businessResultCaisse);

            if (businessResultCaisse.IsSuccess)
            {
                docFiltre.ModeSaisie = ReglementCst.ModeSaisie.TPV;
                docFiltre.DtDebut = DateTime.Today;
                docFiltre.TypeDocument = EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.NoteRestaurant);
                docFiltre.DtFin = null;
                // A distant site leaves SiteCode untouched, so the list is not narrowed to that
                // site's code.
                if (!businessResultSite.Value.EstSiteDistant)
                {
                    docFiltre.SiteCode = businessResultSite.Value.Code;
                }
            }
        }

        private void OuvertureXCaisse_Click(object sender, RoutedEventArgs e)
        {
            new ImpressionTPVZCaisseFormProxy().ImprimerTPVXCaisse(this.Module.ParamAutresActionsCourant.SiteId);
            Lanlavik.Windows.Input.UICommands.Ok.Execute(null, this);
        }
        
        private void MvtEspece_Click(object sender, RoutedEventArgs e)
        {
            var paramSaisieMvt = new TPVParamSaisieMvtEspece();
            paramSaisieMvt.SiteId = this.Module.ParamAutresActionsCourant.SiteId;
            paramSaisieMvt.SocieteId = this.Module.ParamAutresActionsCourant.SocieteId;
            UIFormProxy<SaisieMvtEspeceFormProxy>.Instance.ShowDialog(paramSaisieMvt);
            Lanlavik.Windows.Input.UICommands.Ok.Execute(null, this);
        }
        
        private void MajTarif_Click(object sender, RoutedEventArgs e)
        {
            // TotalQuantite is cleared only when the dialog is validated. Cancelling leaves the
            // tariff parameter as it was.
            if ((UIFormProxy<MiseAjourTarifQtGlobaleFormProxy>.Instance.ShowDialog(this.Module.ParamAutresActionsCourant.ParamMajTarif, Lanlavik.Windows.Host.DialogHostButton.OkCancel) == Lanlavik.Windows.DialogResult.Validate))
            {
                this.Module.ParamAutresActionsCourant.ParamMajTarif.TotalQuantite = null;
            }
            Lanlavik.Windows.Input.UICommands.Ok.Execute(null, this);
        }
        
        private void XBtLkDocAReedit_Click(object sender, RoutedEventArgs e)
        {
            _lkDocAReedit.Show();
            // The code acts only when exactly one key is selected. An empty Guid is skipped, so
            // the module is called only for a real document id.
            if ((_lkDocAReedit.SelectedKeys != null && _lkDocAReedit.SelectedKeys.Count == 1))
            {
                Guid guid = (Guid)(_lkDocAReedit.SelectedKeys[0]);
                if ((!Lanlavik.GuidHelper.IsNullOrEmpty(guid))) this.Module.ReediterDocument(guid);
            }
            Lanlavik.Windows.Input.UICommands.Ok.Execute(null, this);
        }
        
        private void XBtLkDocASupr_Click(object sender, RoutedEventArgs e)
        {
            _lkDocASupr.Show();
            // Same single-selection and empty-Guid rules as for reprinting, but the chosen
            // document is deleted.
            if ((this._lkDocASupr.SelectedKeys != null && _lkDocASupr.SelectedKeys.Count == 1))
            {
                Guid guid = (Guid)(_lkDocASupr.SelectedKeys[0]);
                if ((!Lanlavik.GuidHelper.IsNullOrEmpty(guid))) this.Module.SupprimerDocument(guid);
            }
            Lanlavik.Windows.Input.UICommands.Ok.Execute(null, this);
        }

        private void SelectionActionCommerciale_Click(object sender, RoutedEventArgs e)
        {
            _lkActionCom.ShowDialog();
            // A null selection leaves the period as it was. One key sets the period id, while zero
            // or several keys clear it to null.
            if (_lkActionCom.SelectedKeys != null)
            {
                if (_lkActionCom.SelectedKeys.Count == 1)
                {                       
                    // The key is cast to Guid? because the id passed to the module may be null, as
                    // in the branch below.
                    Guid? guid = (Guid?)(_lkActionCom.SelectedKeys[0]);
                    this.Module.ModifierIdPeriodeActionCommerciale(guid);
                }
                else
                {
                    this.Module.ModifierIdPeriodeActionCommerciale(null);
                }
            }
            Lanlavik.Windows.Input.UICommands.Ok.Execute(null, this);
        }
    }
}
