/*
 * Prints a list of point-of-sale receipts, grouped by company and cash register, through an
 * interop print-choice dialog and a report renderer. When a view entity is created, its filter is
 * seeded with defaults: last register date, cash payment mode, and sites and companies that are
 * chosen automatically when only one exists. ImprimerCommand validates the filter and fills its
 * empty lists with every value. It then asks an interop service for the payments, which arrive as
 * an XML file and are imported into dtReglement, and renders the document. The renderer's
 * callbacks build each iteration's DataTable from dtReglement and from cash movements, narrowed by
 * the enclosing group rows. dtReglement, infoRetour, impressionTPVInfoRetour and
 * formeImpressionIncorrecte are set during the command and read by those callbacks, so the command
 * must set them before rendering; dtReglement is disposed and cleared once the print ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Rendering;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// UI module bound to ImpressionTPVEncaissementUI. It exposes the filter, the sort type and the
    /// site as view properties, and handles the print command and every report data callback.
    /// </summary>
    public class ImpressionTPVEncaissementModule : UICustomModule<ImpressionTPVEncaissementUI>
    {
        #region Constants

        private const string IMPRESSIONTPVENCAISSEMENT_RESX =
            "GestionCom.TPV.ImpressionTPVEncaissementForm";

        #endregion

        #region Correction message "Format de forme incorrect" qui ne s'affiche pas

        /// <summary>
        /// Set to true the first time a root iteration with an unexpected name is met, so that the
        /// warning appears only once. The print command resets it before each print, and a true
        /// value after printing prevents the chosen form from being saved as the site default.
        /// </summary>
        private bool formeImpressionIncorrecte = false;

        #endregion

        /// <summary>
        /// Passes the NotNotifyEditing option to the base module and wires the two event handlers
        /// that the module relies on: entity defaults and mode lookup filtering.
        /// </summary>
        public ImpressionTPVEncaissementModule()
            : base(new UIModuleOption[] { UIModuleBaseOptions.NotNotifyEditing })
        {
            #region UIViewData

            // Without this subscription a new entity would have no ImpressionTPVCritereFiltre, and
            // later code dereferences it without checking.
            ImpressionTPVEncaissementUIViewInstance.SetDefaultValues += this.ImpressionTPVEncaissementUIViewInstance_SetDefaultValues;
            
            #endregion

            #region Liste MR
            // Every lookup opened for the filter's ListeModeReglement is initialised so that it
            // offers only modes flagged as available for TPV.
            ModeReglementLookupModule.LookupEvents[ImpressionTPVZCaisse.ImpressionTPVCritereFiltreView.ListeModeReglementProperty].Initialize += ImpressionTPVEncaissementModule_ListerUniquementMRDispoTPVInitialize;
            #endregion
        }

        #region gestion abandon flux generé par le provider
        /// <summary>
        /// Return value of ChargerRegltPourLstEncaissement, stored by the print command. Its
        /// CheminFichierXML gives the folder of the payments XML, and its PresenceTaxeSansTva flag
        /// feeds the ZZPRESENCETAXE field.
        /// </summary>
        private Interop.ImpressionTPVInfoRetour impressionTPVInfoRetour;
        #endregion

        #region UIViewProperties

        #region ImpressionTPVCritereFiltre

        /// <summary>
        /// Read-only view over the filter entity. It holds the dates, the site and company id
        /// lists, the payment mode code list and the cash mode code.
        /// </summary>
        public ImpressionTPVZCaisse.ImpressionTPVCritereFiltreView ImpressionTPVCritereFiltre
        {

            get { return GetValue(ImpressionTPVCritereFiltreProperty); }
        }
        #endregion

        #region TypeTriEdition
        /// <summary>
        /// Chooses which dimension forms the first grouping level. Societe puts companies at level
        /// 1 and cash registers at level 2; Caisse swaps them. Nearly every data loader branches on
        /// it.
        /// </summary>
        public TPVCst.TypeTriEditionEnum TypeTriEdition
        {
            get { return GetValue(TypeTriEditionProperty); }
            set { SetValue(TypeTriEditionProperty, value); }
        }
        #endregion

        /// <summary>
        /// Site whose cash parameters are used. ParamGenCaisse depends on it and is recomputed
        /// whenever it is read.
        /// </summary>
        public Guid SiteId
        {
            get { return GetValue(SiteIdProperty); }
            set { SetValue(SiteIdProperty, value); }
        }


        #endregion

        #region Méthodes

        /// <summary>
        /// Adds one source row to the recap totals. With estOrigineRglt true the row is a payment
        /// from dtReglement and supplies Reglt_ModReglt and Reglt_Montant as double. Otherwise it
        /// is a cash movement, counted under the cash mode's label. When ParamGenCaisse is null for
        /// a cash movement, the label stays "" and the amount stays 0, so the row is counted under
        /// an empty label with 0. Grouping relies only on string equality of the label passed to
        /// TraiterLignePourCumulEncaissement.
        /// </summary>
        private void CumulerEncaissementRecap(DataTable dtResultat, bool estOrigineRglt, DataRow ligneACumuler)
        {
            //recherche des valeurs à cumuler
            string modeReglement = "";
            double mtreglement = 0;
            BusinessResult br;
            if (estOrigineRglt)
            {
                modeReglement = (string)ligneACumuler["Reglt_ModReglt"];
                mtreglement = (double)ligneACumuler["Reglt_Montant"];
            }
            //cas d'un mouvement espèces => mode de règlement espèces
            else if (this.ParamGenCaisse != null)
            {
                // Prefers the cash mode's Libelle and falls back to the raw code when the mode is
                // not found. The lookup is performed twice, once for the test and once for the
                // value.
                if (ModeReglementUIService.DonnerElement(this.ParamGenCaisse.ModeReglementEspece, out br) != null)
                {
                    modeReglement = ModeReglementUIService.DonnerElement(this.ParamGenCaisse.ModeReglementEspece, out br).Libelle;
                }
                else
                {
                    modeReglement = this.ParamGenCaisse.ModeReglementEspece;
                }
                // The cash amount is a decimal column. Debit movements were already negated by
                // ChargerDonneesMVTESPECES, so a debit of 30 arrives as -30 and takes the negative
                // branch below as a refund.
                mtreglement = Convert.ToDouble((decimal)ligneACumuler["MvtEspeces_Montant"]);
            }

            //Traitement des remboursements
            if (estOrigineRglt && ligneACumuler["Reglt_RemboursementId"] != System.DBNull.Value)
            {
                //récupération éventuelle de plusieurs remboursements
                foreach (DataRow dr in ServiceProviderHelper<IImpressionTPVService>.Instance.ChargerRemboursement(new Guid(ligneACumuler["Reglt_RemboursementId"].ToString())).Value.Rows)
                {
                    // Each refund row is counted under its own mode's label, not under the
                    // payment's. Its amount is negated, so a refund of 20 by card adds 1 to the
                    // card refund count and -20 to the card refund amount. The payment's own
                    // amount is not added in this branch.
                    BusinessResult<ModeReglement> enrMR = ModeReglementUIService.DonnerElement(dr["Remboursement_ModRegltCode"].ToString());
                    ThrowBusinessResult(enrMR);
                    // A failed mode lookup stops the loop, so any remaining refunds of this
                    // payment are not counted.
                    if (!enrMR.IsSuccess)
                        break;
                    TraiterLignePourCumulEncaissement(
                        dtResultat,
                        enrMR.Value.Libelle,
                        -Convert.ToDouble((decimal)dr["Remboursement_Montant"]),
                        true);
                    continue;
                }
            }

            //Traitement des encaissements normaux
            else if (mtreglement < 0)
            {
                // A negative payment or movement amount counts as a refund: for example, -15 adds
                // 1 to the refund count and -15 to the refund amount of its mode.
                TraiterLignePourCumulEncaissement(dtResultat, modeReglement, mtreglement, true);
            }
            else
            {
                // Zero and positive amounts go to the ordinary count and total.
                TraiterLignePourCumulEncaissement(dtResultat, modeReglement, mtreglement, false);
            }
        }

        /// <summary>
        /// Finds the recap row whose EncaissRecap_ModReglt equals modeReglement, using
        /// StringHelperGc.CompareNullable with a result of 0, by scanning every row in order. If no
        /// row matches, it adds one. It then increments either the ordinary pair or the refund pair
        /// of counters. The first match wins, so each label is expected to appear only once, which
        /// this method itself guarantees.
        /// </summary>
        private static void TraiterLignePourCumulEncaissement(DataTable dtResultat, string modeReglement, double mtreglement, bool remboursement)
        {
            DataRow drAEssayerDeCumuler = null;
            foreach (DataRow enr in dtResultat.Rows)
            {
                if (StringHelperGc.CompareNullable((string)enr["EncaissRecap_ModReglt"], modeReglement) == 0)
                {
                    drAEssayerDeCumuler = enr;
                    break;
                }
            }

            //Aucun cumul existant donc ajout d'un enr au dataset
            if (drAEssayerDeCumuler == null)
            {
                // All four counters start at 0 rather than DBNull, so the (int) and (double) casts
                // below never meet a null value.
                drAEssayerDeCumuler = dtResultat.NewRow();
                drAEssayerDeCumuler["EncaissRecap_ModReglt"] = modeReglement;
                drAEssayerDeCumuler["EncaissRecap_Nombre"] = 0;
                drAEssayerDeCumuler["EncaissRecap_MontantTTC"] = 0;
                drAEssayerDeCumuler["EncaissRecap_NombreRemboursement"] = 0;
                drAEssayerDeCumuler["EncaissRecap_MontantTTCRemboursement"] = 0;
                dtResultat.Rows.Add(drAEssayerDeCumuler);
            }

            //Cumul du nombre et montant encaissé ou remboursé
            if (remboursement)
            {
                // Example: a row holding 2 refunds totalling -35, followed by a refund of -10,
                // becomes 3 refunds totalling -45.
                drAEssayerDeCumuler["EncaissRecap_NombreRemboursement"] =
                                (int)drAEssayerDeCumuler["EncaissRecap_NombreRemboursement"] + 1;
                drAEssayerDeCumuler["EncaissRecap_MontantTTCRemboursement"] =
                    (double)drAEssayerDeCumuler["EncaissRecap_MontantTTCRemboursement"] + mtreglement;
            }
            else
            {
                // Example: a row holding 4 receipts totalling 120, followed by 30, becomes 5
                // receipts totalling 150.
                drAEssayerDeCumuler["EncaissRecap_Nombre"] =
                                (int)drAEssayerDeCumuler["EncaissRecap_Nombre"] + 1;
                drAEssayerDeCumuler["EncaissRecap_MontantTTC"] =
                                (double)drAEssayerDeCumuler["EncaissRecap_MontantTTC"] + mtreglement;
            }


        }
        #endregion

        #region Evénements

        #region ModeReglementLookupModule

        /// <summary>
        /// Sets the lookup parameter UniquementDisponibleTPV so that only TPV modes are listed.
        /// </summary>
        void ImpressionTPVEncaissementModule_ListerUniquementMRDispoTPVInitialize(object sender, InitializeLookupModuleEventArgs<ModeReglementLookupFilter> e)
        {

            e.Params.UniquementDisponibleTPV = true;
        }
        #endregion

        #region ImpressionTPVEncaissementUIViewInstance

        /// <summary>
        /// Seeds a new entity. It creates a fresh filter, sets SiteId, sets both dates to the last
        /// register date, sets the cash mode code, and sets the default sort to Societe. It then
        /// preselects a site or a company when only one exists, and switches the sort to Caisse
        /// when there are several registers but at most one company. All results are merged into
        /// br, which is reported once at the end.
        /// </summary>
        void ImpressionTPVEncaissementUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ImpressionTPVEncaissementUI, ImpressionTPVEncaissementModule> e)
        {
            e.NewEntity.ImpressionTPVCritereFiltre = new ImpressionTPVCritereFiltre();

            SiteId = DonnerSiteIdParDefaut();

            BusinessResult br;
            // The BusinessResult from this call becomes the accumulator that every later step
            // merges into. Start and end dates are therefore the same day by default.
            DateTime maDate = ServiceProviderHelper<ICaisseService>.Instance.ChargerDerniereDateCaisse(null, out br);

            e.NewEntity.ImpressionTPVCritereFiltre.DateDebut = maDate;
            e.NewEntity.ImpressionTPVCritereFiltre.DateFin = maDate;

            // Loaded for the computed SiteId; the ParamGenCaisse property is not used here. A
            // missing value leaves ModeReglementEspeceCode unset.
            BusinessResult<ParamGenCaisse> ParamGenCaisse = e.EntityView.InstanceFor<ParamGenCaisseUIService>(ParamGenCaisseUIService.DefaultDescription).DonnerElementParSiteId(SiteId); 
            br.Merge(ParamGenCaisse);
            if (ParamGenCaisse.Value != null)
            {
                e.NewEntity.ImpressionTPVCritereFiltre.ModeReglementEspeceCode = ParamGenCaisse.Value.ModeReglementEspece;
            }

            e.NewEntity.TypeTriEdition = TPVCst.TypeTriEditionEnum.Societe;

            List<Site> lstCaisses = null;
            // On a central site the register list is loaded, and a single register is preselected.
            // With zero or several registers ListeSite stays empty, to be filled with all of them
            // at print time. On any other site the current SiteId is the only site.
            if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
            {
                BusinessResult brSites;
                lstCaisses = SiteCaisseUIService.DonnerListe(out brSites).ToList();
                br.Merge(brSites);
                if (br.IsSuccess && lstCaisses != null && lstCaisses.Count == 1)
                {
                    e.NewEntity.ImpressionTPVCritereFiltre.ListeSite.Add(lstCaisses[0].Id);
                }
            }
            else
            {
                e.NewEntity.ImpressionTPVCritereFiltre.ListeSite.Add(SiteId);
            }

            // The company list is loaded only while br is still a success. lstSocietes stays null
            // otherwise, which also disables the sort switch below.
            List<EntrepriseFacturante> lstSocietes = null;
            if (br.IsSuccess)
            {
                BusinessResult brSociete;
                lstSocietes = EntrepriseFacturanteUIService.DonnerListe(out brSociete).ToList();
                br.Merge(brSociete);
                // Only a single company is preselected; otherwise ListeSociete stays empty.
                if (br.IsSuccess && lstSocietes != null && lstSocietes.Count == 1)
                {
                    e.NewEntity.ImpressionTPVCritereFiltre.ListeSociete.Add(lstSocietes[0].Id);
                }
            }

            //Tri2 = Sociétés => change le tri 1 et 2.
            //Cas où la liste Société est <= 1
            //mais que la liste site est > 1
            if (br.IsSuccess && lstSocietes != null && lstSocietes.Count <= 1 && lstCaisses != null && lstCaisses.Count > 1)
            {
                // lstCaisses is null off a central site, so this switch can happen only on a
                // central site. Example: 1 company and 3 registers gives the Caisse sort.
                e.NewEntity.TypeTriEdition = TPVCst.TypeTriEditionEnum.Caisse;
            }
            // Reports the merged result of every step at once.
            this.CheckBusinessResult(br);
        }
        #endregion

        #region ImprimerCommand

        /// <summary>
        /// Print command; its handler is ImprimerCommandProperty_Execute, registered in
        /// ImprimerCommandProperty.
        /// </summary>
        public ViewCommand ImprimerCommand
        {
            get { return GetValue(ImprimerCommandProperty); }
        }

        /// <summary>
        /// Static handler, so every piece of state goes through e.EntityView. The order is:
        /// validate the filter, complete its empty lists, call the interop service to produce the
        /// payments XML, and import it into dtReglement. It then sets up the renderer and its
        /// callbacks, resolves the default form, opens the print-choice dialog, and prints. Last,
        /// it may store the chosen form as the site default. dtReglement is disposed in finally.
        /// Each step runs only while brSite is still a success.
        /// </summary>
        private static void ImprimerCommandProperty_Execute(
            object sender,
            ViewCommandExecutedEventArgs<ImpressionTPVEncaissementModule> e)
        {
            BusinessResult brSite = new BusinessResult();
            // Business checks on the filter write their errors into brSite.
            ImpressionTPVRules.ControlerListeEncaissement(e.EntityView.UpdatingEntity.ImpressionTPVCritereFiltre, brSite);

            if (brSite.IsSuccess)
            {
                // Fills every empty site, company or mode list with all values, so that from here
                // on an empty list no longer means "all".
                brSite.Merge(e.EntityView.VerifierCompleterDonneesAvantImpression());
            }

            if (brSite.IsSuccess)
            {
                ImpressionTPVParam parametres = new ImpressionTPVParam();
                // A null date is sent as InteropHelper's null-date value instead of null.
                parametres.DateDebut = e.EntityView.UpdatingEntity.ImpressionTPVCritereFiltre.DateDebut ?? InteropHelper.DELPHI_DATETIME_NULL;
                parametres.DateFin = e.EntityView.UpdatingEntity.ImpressionTPVCritereFiltre.DateFin ?? InteropHelper.DELPHI_DATETIME_NULL;
                parametres.Societes = new GuidCollectionContainer();
                parametres.Sites = new GuidCollectionContainer();
                foreach (Guid enr in e.EntityView.UpdatingEntity.ImpressionTPVCritereFiltre.ListeSociete)
                {
                    parametres.Societes.Items.Add(new GuidContainer { GuidId = enr });
                }
                foreach (Guid enr in e.EntityView.UpdatingEntity.ImpressionTPVCritereFiltre.ListeSite)
                {
                    parametres.Sites.Items.Add(new GuidContainer { GuidId = enr });
                }
                // Mode codes are joined with ";": for example, ESP and CB become "ESP;CB".
                parametres.ModesReglements = string.Join(";", e.EntityView.UpdatingEntity.ImpressionTPVCritereFiltre.ListeModeReglement.ToArray());
                
                BusinessResult br;
                // Stored on the module rather than in a local, because ZZPRESENCETAXE reads it
                // later from the field-data callback.
                e.EntityView.impressionTPVInfoRetour = ImpressionTPVInteropServiceProxy.Instance.ChargerRegltPourLstEncaissement(parametres, out br);
                brSite.Merge(br);

                // Nothing is imported or printed when the call fails or returns null.
                if (brSite.IsSuccess && (e.EntityView.impressionTPVInfoRetour != null))
                {
                    //Rempli localement un DataTable avec les informations de XMl
                    DataTableHelper.ImportXmlDataReaderFile(
                        ref e.EntityView.dtReglement,
                        e.EntityView.impressionTPVInfoRetour.CheminFichierXML + "\\RegltEncaiss.XML", 
                        true);
                
                    // From here on, the finally block disposes and clears dtReglement whether
                    // printing succeeds or throws.
                    try
                    {
                        //Edition de la liste des encaissements
                        if (brSite.IsSuccess)
                        {
                            // The renderer is disposed at the end of this block, after printing
                            // and after the default form has been saved.
                            using (var documentRender = new DocumentRender())
                            {
                                DataSourceRequestBehavior requestBehavior = new DataSourceRequestBehavior();
                                // All three callbacks must be attached before printing, since they
                                // supply the form stream, the single-value fields and every
                                // iteration table.
                                requestBehavior.NeedReport += e.EntityView.RequestBehavior_NeedReport;
                                requestBehavior.NeedUniqueFieldsData += e.EntityView.RequestBehavior_NeedUniqueFieldsData;
                                requestBehavior.NeedIterationData += e.EntityView.RequestBehavior_NeedIterationData;
                                documentRender.RequestBehaviors.Add(requestBehavior);

                                //recherche code d'impression par défaut
                                ReportGChoixImpression infoParam = new ReportGChoixImpression();

                                // The site's Tiers record is loaded by SiteId; its Code is the key
                                // for the per-site default form.
                                Tiers.Tiers tierSiteId =
                                        e.EntityView.InstanceFor<Tiers.TiersUIService>(Tiers.TiersUIService.DefaultDescription).DonnerElement
                                            (e.EntityView.SiteId, out br);
                                brSite.Merge(br);
                                if (brSite.IsSuccess && tierSiteId != null)
                                {
                                    ParamIFMTPVEntite enr = new ParamIFMTPVEntite();
                                    enr.CodeSite = tierSiteId.Code;
                                    enr.TypeEdition = CommonCst.TPVTypeEdition.Edition_LstEncaissement;
                                    // Asks for the form previously saved as this site's default
                                    // for the receipts list.
                                    infoParam.CodeForme =
                                            ImpressionTPVInteropServiceProxy.Instance.ChargerIFMTPVDefaut(enr, out br);
                                    brSite.Merge(br);
                                }
                                // With no saved default, the standard receipts form code is
                                // proposed.
                                if (brSite.IsSuccess && string.IsNullOrEmpty(infoParam.CodeForme))
                                    infoParam.CodeForme = CommonCst.CodeForm.CodeForm_TPVListeEncaissement;

                                infoParam.TypeForme = CommonCst.TypForm.TypForm_TPVLstEncaiss;
                                infoParam.EstCodeFormeDesactive = false;

                                // Opens the print-choice dialog with the proposed form; the
                                // result, stored in infoRetour, is read later by
                                // RequestBehavior_NeedReport.
                                e.EntityView.infoRetour =
                                            ReportGInteropServiceProxy.Instance.OuvrirChoixImpression(infoParam, out br);
                                brSite.Merge(br);

                                //gestion nouveau champ abandont
                                if (brSite.IsSuccess && !e.EntityView.infoRetour.Abandon)
                                {
                                    // Cleared before each print so that the warning can appear
                                    // again and the save test below reflects only this print.
                                    e.EntityView.formeImpressionIncorrecte = false;
                                    e.EntityView.infoRetour.TitreEMail = ApplicationResources.Instance.GetString(
                                        "GestionCom.TPV.ImpressionTPVEncaissementForm.FormTitle");
                                    // The renderer, with its callbacks attached, is handed over
                                    // along with the dialog's choices, including the email title
                                    // set just above.
                                    ReportGInteropServiceProxy.Instance.ImprimerDocumentVers(documentRender, e.EntityView.infoRetour, out br);
                                    brSite.Merge(br);

                                    // sauvegarde de la forme par défaut si ce n'est pas la forme livrée en standard.
                                    if (!e.EntityView.formeImpressionIncorrecte
                                        && tierSiteId != null
                                        && !string.IsNullOrEmpty(e.EntityView.infoRetour.CodeForm)
                                        && infoParam.CodeForme.CompareTo(e.EntityView.infoRetour.CodeForm) != 0)
                                    {
                                        // Saves the chosen form as the site default only if no
                                        // incorrect-form warning was raised and a site code
                                        // exists, and only when the chosen form differs from the
                                        // proposed one. For example, proposing the standard form
                                        // and choosing another one stores that other one.
                                        ParamIFMTPVEntite enrFormDef = new ParamIFMTPVEntite();
                                        enrFormDef.CodeSite = tierSiteId.Code;
                                        enrFormDef.CodeIFM = e.EntityView.infoRetour.CodeForm;
                                        enrFormDef.TypeEdition = CommonCst.TPVTypeEdition.Edition_LstEncaissement;
                                        ImpressionTPVInteropServiceProxy.Instance.SauverIFMTPVDefaut(enrFormDef,
                                                                                                     out br);
                                        brSite.Merge(br);
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Disposing and nulling dtReglement here means the callbacks can only work
                        // during this command. Any later use of the field must reload it first.
                        e.EntityView.dtReglement.Dispose();
                        e.EntityView.dtReglement = null;
                    }
                }
            }

            // Shows the merged result of every step, including validation failures that prevented
            // printing.
            e.EntityView.CheckBusinessResult(brSite);
        }

        /// <summary>
        /// Treats an empty list as "all": it fills ListeSite with every register, ListeSociete with
        /// every company, and ListeModeReglement with every TPV mode code. The company step runs
        /// only while the previous merges succeeded, and so does the mode step. Non-empty lists are
        /// left as the user set them.
        /// </summary>
        private BusinessResult VerifierCompleterDonneesAvantImpression()
        {
            BusinessResult br = new BusinessResult();
            if (this.ImpressionTPVCritereFiltre.ListeSite.Count == 0)
            {
                BusinessResult brSite;
                // DonnerListe is consumed with ToList before its result is checked. The registers
                // are added only when the list call succeeds.
                List<Site> lstCaisses = this.SiteCaisseUIService.DonnerListe(out brSite).ToList();
                br.Merge(brSite);
                if (brSite.IsSuccess)
                {
                    foreach (Site caisse in lstCaisses)
                    {
                        this.ImpressionTPVCritereFiltre.ListeSite.Add(caisse.Id);
                    }
                }
            }
            if (this.ImpressionTPVCritereFiltre.ListeSociete.Count == 0 && br.IsSuccess)
            {
                BusinessResult brSociete;
                List<EntrepriseFacturante> lstSocietes = EntrepriseFacturanteUIService.DonnerListe(out brSociete).ToList();
                br.Merge(brSociete);
                if (brSociete.IsSuccess)
                {
                    foreach (EntrepriseFacturante societe in lstSocietes)
                    {
                        this.ImpressionTPVCritereFiltre.ListeSociete.Add(societe.Id);
                    }
                }
            }
            if (this.ImpressionTPVCritereFiltre.ListeModeReglement.Count == 0 && br.IsSuccess)
            {
                // Only modes returned by DonnerListeTPV are added, matching the lookup restriction
                // set in the constructor.
                BusinessResult<List<ModeReglement>> brliste = ModeReglementUIService.DonnerListeTPV();
                br.Merge(brliste);
                if (brliste.IsSuccess)
                {
                    foreach (ModeReglement mr in brliste.Value)
                    {
                        this.ImpressionTPVCritereFiltre.ListeModeReglement.Add(mr.Code);
                    }
                }
            }
            return br;
        }

        #endregion
        #region ReportDataFactory

        #region RequestBehavior

        /// <summary>
        /// Supplies the report layout. It uses the form chosen in the dialog (infoRetour.CodeForm)
        /// and falls back to the standard receipts form code when that is empty. infoRetour must
        /// therefore be set before rendering, which the print command does.
        /// </summary>
        private void RequestBehavior_NeedReport(object sender, NeedReportEventArgs e)
        {
            Stream modelDocumentStream;
            BusinessResult br;
            string codeForm =
                !String.IsNullOrEmpty(this.infoRetour.CodeForm)
                    ? this.infoRetour.CodeForm
                    : CommonCst.CodeForm.CodeForm_TPVListeEncaissement;
            modelDocumentStream = FormImpressionInteropServiceProxy.Instance.ChargerFormImpressionAvecFlux(
                                                  CommonCst.TypForm.TypForm_TPVLstEncaiss, codeForm,
                                                  out br);
            // On success the stream and its form code are handed to the renderer; otherwise the
            // business result is passed to ThrowBusinessResult.
            if (br.IsSuccess)
            {
                e.ReportStream = modelDocumentStream;
                e.ReportName = codeForm;
            }
            else
                ThrowBusinessResult(br);
        }

        /// <summary>
        /// Print-choice dialog result, set by the print command and read by NeedReport; it also
        /// holds the chosen form code that may be saved.
        /// </summary>
        private ReportGInfoRetour infoRetour;
        /// <summary>
        /// Payments imported from the interop XML for the current print. It is the source for the
        /// REGLEMENT and ENCAISSEMENTRECAP iterations and is null outside the print command.
        /// </summary>
        private DataTable dtReglement;

        /// <summary>
        /// Fills each single-value field that the form asks for, by field name. Names not listed
        /// here are left untouched.
        /// </summary>
        private void RequestBehavior_NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
        {
            foreach (FieldData fieldData in e.FieldsData)
            {
                switch (fieldData.Field.Name)
                {
                    case "ZZTITREFORME":
                        fieldData.Value = ApplicationResources.Instance.GetString(
                                        "GestionCom.TPV.ImpressionTPVEncaissementForm.FormTitle");
                        break;

                    case "ZZDATEOUPERIODE":

                        // Four cases: both dates give a "from … to …" text, only the start gives
                        // "from", only the end gives "until", and neither gives the no-period
                        // text. Dates are printed as short dates without time.
                        if (this.ImpressionTPVCritereFiltre.DateDebut != null
                            && this.ImpressionTPVCritereFiltre.DateFin != null)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString(
                                "GestionCom.TPV.ImpressionTPVEncaissementForm.TitrePeriodeImpression",
                                ((DateTime)this.ImpressionTPVCritereFiltre.DateDebut).Date.ToShortDateString(),
                                ((DateTime)this.ImpressionTPVCritereFiltre.DateFin).Date.ToShortDateString());
                        }
                        else if (this.ImpressionTPVCritereFiltre.DateDebut != null)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString(
                                "GestionCom.TPV.ImpressionTPVEncaissementForm.TitrePeriodeImpressionAPartirDu",
                                ((DateTime)this.ImpressionTPVCritereFiltre.DateDebut).Date.ToShortDateString());
                        }
                        else if (this.ImpressionTPVCritereFiltre.DateFin != null)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString(
                                "GestionCom.TPV.ImpressionTPVEncaissementForm.TitrePeriodeImpressionJusquAu",
                                ((DateTime)this.ImpressionTPVCritereFiltre.DateFin).Date.ToShortDateString());
                        }
                        else
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString(
                                "GestionCom.TPV.ImpressionTPVEncaissementForm.TitrePeriodeImpressionAucune");
                        }
                        break;

                    // The four sort fields are computed together from TypeTriEdition by
                    // AlimenterChampsUniquesTRI.
                    case "ZZTRI1":
                    case "ZZTRI2":
                    case "ZZTRI1_LIBELLE_GENERIQUE":
                    case "ZZTRI2_LIBELLE_GENERIQUE":
                        fieldData.Value = AlimenterChampsUniquesTRI(fieldData.Field.Name);
                        break;

                    case "ZZMODES_REGLEMENTS_FILTRES":
                        // Shows the mode codes joined with ";", as they stand in the filter after
                        // completion.
                        fieldData.Value = ApplicationResources.Instance.GetString(
                            "GestionCom.TPV.ImpressionTPVEncaissementForm.FiltreModeReglement",
                             string.Join(";", this.ImpressionTPVCritereFiltre.ListeModeReglement.ToArray()));
                        break;

                    case "ZZPRESENCETAXE":
                        // Yields CommonCst.CODE_OUI only when the interop result exists and
                        // reports PresenceTaxeSansTva; otherwise it yields CODE_NON.
                        fieldData.Value = impressionTPVInfoRetour != null && impressionTPVInfoRetour.PresenceTaxeSansTva ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                        break;
                }
            }
        }

        /// <summary>
        /// Computes the sort header fields. ZZTRI1 and ZZTRI2 are "O" when their level has more
        /// than one member, judged by the filter first and then by the full list, and "N"
        /// otherwise. The _LIBELLE_GENERIQUE fields give the level's caption, company or register,
        /// swapped between the two sort types. Any other sort value or name yields string.Empty.
        /// </summary>
        private object AlimenterChampsUniquesTRI(string nomColonne)
        {
            BusinessResult br;
            switch (nomColonne)
            {
                case "ZZTRI1":
                    // The conditional operator binds more loosely than ||, so the whole
                    // or-expression picks "O" or "N". Because || short-circuits, the company list
                    // is fetched only when the filter holds at most one company. Example: 2
                    // companies in the filter gives "O" without a service call.
                    if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                    {
                        return
                            this.ImpressionTPVCritereFiltre.ListeSociete.Count() > 1
                                || EntrepriseFacturanteUIService.DonnerListe(out br).Count() > 1 ? "O" : "N";
                    }

                    if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Caisse)
                    {
                        return this.ImpressionTPVCritereFiltre.ListeSite.Count() > 1
                                    || this.SiteCaisseUIService.DonnerListe(out br).Count() > 1 ? "O" : "N";
                    }
                    break;

                case "ZZTRI2":
                    if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                    {
                        // Level 2 checks the visible register list through DonnerListeVisible,
                        // while level 1 uses DonnerListe.
                        return this.ImpressionTPVCritereFiltre.ListeSite.Count() > 1
                                    || SiteCaisseUIService.DonnerListeVisible(out br).Count() > 1 ? "O" : "N";
                    }

                    if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Caisse)
                    {
                        return
                            this.ImpressionTPVCritereFiltre.ListeSociete.Count() > 1
                                || this.EntrepriseFacturanteUIService.DonnerListeVisible(out br).Count() > 1 ? "O" : "N";
                    }

                    break;

                // Under the Societe sort level 1 is captioned as company; under Caisse it is
                // captioned as register.
                case "ZZTRI1_LIBELLE_GENERIQUE":
                    if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                    {
                        return ApplicationResources.Instance.GetString("GestionCom.TPV.ImpressionTPVEncaissementForm.LibelleSociete");
                    }

                    if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Caisse)
                    {
                        return ApplicationResources.Instance.GetString("GestionCom.TPV.ImpressionTPVEncaissementForm.LibelleCaisse");
                    }

                    break;

                // Level 2 gets the opposite caption of level 1.
                case "ZZTRI2_LIBELLE_GENERIQUE":
                    if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                    {
                        return ApplicationResources.Instance.GetString("GestionCom.TPV.ImpressionTPVEncaissementForm.LibelleCaisse");
                    }

                    if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Caisse)
                    {
                        return ApplicationResources.Instance.GetString("GestionCom.TPV.ImpressionTPVEncaissementForm.LibelleSociete");
                    }

                    break;
            }
            return string.Empty;
        }


        /// <summary>
        /// retourne le filtre à charger en fonction des itérations appelantes
        /// </summary>
        /// <param name="e"></param>
        private ImpressionTPVCritereFiltre FiltreACharger(NeedIterationDataEventArgs e)
        {
            //Cas de l'utilisation d'une itération de calcul globale et de sous iterations locales
            if (this.UpdatingEntity.ImpressionTPVCritereFiltre.ListeSite.Count > 1
                || this.UpdatingEntity.ImpressionTPVCritereFiltre.ListeSociete.Count > 1)
            {
                // With several sites or companies, the report is nested in groups, so the filter
                // is deep-copied and narrowed to the ids of the enclosing group rows; the user's
                // filter itself is never modified. Otherwise the live filter object itself is
                // returned, not a copy.
                ImpressionTPVCritereFiltre tpvCritere = CloneableManager.DeepCopy(this.UpdatingEntity.ImpressionTPVCritereFiltre);

                //Récupérer l'id en cours et le mettre dans le critère

                Guid? societeId = null;
                // Despite their names, these two hold the level-1 and level-2 row ids; which list
                // each one goes into depends on the sort type below.
                Guid? siteId = null;
                // Under ENCAISSEMENTTRI1TRI2 the grandparent row is the level-1 group and the
                // parent row is the level-2 group; both expose an "Id" column built by the TRI1
                // and TRI2 loaders.
                if (e.Iteration.ParentIteration.Name == "ENCAISSEMENTTRI1TRI2")
                {
                    societeId = e.Iteration.ParentIteration.ParentIteration.DataSource.GetGuid(
                        e.Iteration.ParentIteration.ParentIteration.DataSource.GetOrdinal("Id"));
                    siteId = e.Iteration.ParentIteration.DataSource.GetGuid(
                        e.Iteration.ParentIteration.DataSource.GetOrdinal("Id"));    
                }
                else if (e.Iteration.ParentIteration.Name == "ENCAISSEMENTTRI1")
                    {
                        // Under ENCAISSEMENTTRI1 only the level-1 id is known, so the other list
                        // ends up empty after the clear below.
                        societeId = e.Iteration.ParentIteration.DataSource.GetGuid(
                            e.Iteration.ParentIteration.DataSource.GetOrdinal("Id"));
                    }

                //Mettre l'id dans le critère
                tpvCritere.ListeSociete.Clear();
                // Both lists are cleared even when no id was found, so under any other parent
                // iteration the copy has empty site and company lists.
                tpvCritere.ListeSite.Clear();

                // Under the Societe sort the level-1 id is a company and the level-2 id is a site.
                if (UpdatingEntity.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                {
                    if (!GuidHelper.IsNullOrEmpty(societeId))
                        tpvCritere.ListeSociete.Add((Guid)societeId);
                    if (!GuidHelper.IsNullOrEmpty(siteId))
                        tpvCritere.ListeSite.Add((Guid)siteId);
                }
                else
                {
                    // Under the Caisse sort level 1 rows are registers, so the first id goes into
                    // ListeSite and the second into ListeSociete. Example: register R under
                    // company C gives ListeSite = [R] and ListeSociete = [C].
                    if (!GuidHelper.IsNullOrEmpty(societeId))
                        tpvCritere.ListeSite.Add((Guid)societeId);
                    if (!GuidHelper.IsNullOrEmpty(siteId))
                        tpvCritere.ListeSociete.Add((Guid)siteId);
                }

                return tpvCritere;
            }
            else
            {
                return this.UpdatingEntity.ImpressionTPVCritereFiltre;
            }
        }

        /// <summary>
        /// Supplies a data source for each iteration the form asks for, by name. Every table is
        /// wrapped in a new DataTableReader. Iterations with other names receive no data source.
        /// </summary>
        private void RequestBehavior_NeedIterationData(object sender, NeedIterationDataEventArgs e)
        {
            // A root iteration other than the two expected group roots means the form's layout
            // does not match. It only triggers the warning, so any root, even one named REGLEMENT,
            // gets no data here.
            if (e.Iteration.IsRoot && e.Iteration.Name != "ENCAISSEMENTTRI1" && e.Iteration.Name != "ENCAISSEMENTGLOBAL")
            {
                // Correction message "Format de forme incorrect" qui ne s'affiche pas
                // On affiche une seule fois le message si la forme est incorrecte
                // La forme générale est décalée par rapport à la forme au format STD
                // On ne gère plus le message si on est sur l'iteration globale

                if (!formeImpressionIncorrecte)
                {
                    // Shown only once per print, thanks to the flag, even if several such
                    // iterations are met.
                    Windows.DialogBox.Warning(
                        ApplicationResources.Instance.GetString(
                                    "GestionCom.TPV.ImpressionTPVEncaissementForm.formeImpressionIncorrecte"));
                    // Also prevents the print command from saving this form as the site default.
                    formeImpressionIncorrecte = true;
                }
            }
            else if (e.Iteration.Name == "ENCAISSEMENTTRI1")
            {
                // Level-1 group rows, one per company or register depending on the sort.
                e.DataSource = new DataTableReader(ChargerDonneesENCAISSEMENTTRI1());
            }
            else if (e.Iteration.Name == "ENCAISSEMENTTRI1TRI2")
            {
                // Level-2 group rows, nested inside a level-1 row.
                e.DataSource = new DataTableReader(ChargerDonneesENCAISSEMENTTRI1TRI2());
            }
            else if (e.Iteration.Name == "MVTESPECES")
            {
                // Cash movements, restricted to the groups enclosing this iteration.
                e.DataSource = new DataTableReader(ChargerDonneesMVTESPECES(FiltreACharger(e)));
            }
            else if (e.Iteration.Name == "REMBOURSEMENT")
            {
                // Refunds of the current payment row of the parent REGLEMENT iteration.
                e.DataSource = new DataTableReader(ChargerDonneesREMBOURSEMENT(e));
            }
            else if (e.Iteration.Name == "REGLEMENT")
            {
                // Payments from dtReglement, restricted to the enclosing groups.
                e.DataSource = new DataTableReader(ChargerDonneesREGLEMENTS(FiltreACharger(e)));
            }

            else if (e.Iteration.Name == "ENCAISSEMENTGLOBAL")
            {
                // A single title row for the overall, ungrouped section.
                e.DataSource = new DataTableReader(ChargerDonneesENCAISSEMENTGLOBAL());
            }
            else if (e.Iteration.Name == "ENCAISSEMENTRECAP")
            {
                // Per-mode totals for the enclosing group, or for everything when the parent is
                // not a group iteration.
                e.DataSource = new DataTableReader(ChargerDonneesENCAISSEMENTRECAP(FiltreACharger(e), e));
            }
        }

        /// <summary>
        /// Reads the parent iteration's current payment row. Only when Reglt_EstLieARemboursement
        /// is "O" and a refund id is present does it load that refund's rows. It then adds a
        /// mode-label column, formats the credit note number through a resource, and negates the
        /// amounts. Otherwise an empty table with no columns is returned.
        /// </summary>
        private DataTable ChargerDonneesREMBOURSEMENT(NeedIterationDataEventArgs e)
        {
            DataTable dtReglement;
            BusinessResult<DataTable> derniersRemboursements = new BusinessResult<DataTable>();
            // This local dtReglement hides the field of the same name and is only the empty
            // placeholder returned when there is no refund.
            using (dtReglement = new DataTable())
            {
                derniersRemboursements.Value = dtReglement;
                derniersRemboursements.Value.Locale = System.Globalization.CultureInfo.InvariantCulture;
                // The parent's data source must carry Reglt_EstLieARemboursement, which exists
                // only in tables built by ChargerDonneesREGLEMENTS.
                if (e.Iteration.ParentIteration.DataSource["Reglt_EstLieARemboursement"].ToString() == "O"
                    // remarque : la colonne est calculée au chargement des règlements
                    && e.Iteration.ParentIteration.DataSource["Reglt_RemboursementId"] != System.DBNull.Value)
                {
                    derniersRemboursements =
                        ServiceProviderHelper<IImpressionTPVService>.Instance.ChargerRemboursement(
                            new Guid(e.Iteration.ParentIteration.DataSource["Reglt_RemboursementId"].ToString()));
                    using (DataColumn colRemboursementModReglt = new DataColumn())
                    {
                        colRemboursementModReglt.DataType = typeof(string);
                        colRemboursementModReglt.ColumnName = "Remboursement_ModReglt";
                        colRemboursementModReglt.Unique = false;
                        derniersRemboursements.Value.Columns.Add(colRemboursementModReglt);
                    }
                    // The formatted credit note number written below must fit in 20 characters, or
                    // the DataRow assignment fails.
                    derniersRemboursements.Value.Columns["Remboursement_NumAV"].MaxLength = 20;
                    foreach (DataRow enr in derniersRemboursements.Value.Rows)
                    {
                        BusinessResult<ModeReglement> enrMR = ModeReglementUIService.DonnerElement(enr["Remboursement_ModRegltCode"].ToString());
                        // When the mode is not found, Remboursement_ModReglt stays DBNull for that
                        // row.
                        if (enrMR.IsSuccess && enrMR.Value != null)
                        {
                            enr["Remboursement_ModReglt"] = enrMR.Value.Libelle;
                        }
                        enr["Remboursement_NumAV"] =
                            ApplicationResources.Instance.GetString(
                                "GestionCom.TPV.ImpressionTPVEncaissementForm.FormatNrAvoir",
                                                     enr["Remboursement_NumAV"]);
                        // Amounts become negative for display: a refund of 12.50 is shown as
                        // -12.50.
                        enr["Remboursement_Montant"] = -(decimal)enr["Remboursement_Montant"];
                    }
                }
                // ToTable returns a new table, so the rows do not depend on the table disposed by
                // the using block.
                return derniersRemboursements.Value.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// Builds the level-1 group rows: a display label, the entity Id, and a recap title
        /// formatted from that label. There is one row per company in the filter under the Societe
        /// sort and one per register under Caisse; any other sort gives an empty table. Rows are
        /// ordered by label through the default view.
        /// </summary>
        private DataTable ChargerDonneesENCAISSEMENTTRI1()
        {
            using (DataTable dtResultat = new DataTable())
            {
                dtResultat.Locale = System.Globalization.CultureInfo.InvariantCulture;
                using (DataColumn dc = new DataColumn())
                {
                    dc.DataType = typeof(string);
                    dc.ColumnName = "EncaissTri1_Tri1";
                    dc.Unique = false;
                    dtResultat.Columns.Add(dc);
                }

                using (DataColumn dc = new DataColumn())
                {
                    dc.DataType = typeof(Guid);
                    dc.ColumnName = "Id";
                    dc.Unique = false;
                    dtResultat.Columns.Add(dc);
                }

                using (DataColumn dc = new DataColumn())
                {
                    dc.DataType = typeof(string);
                    dc.ColumnName = "EncaissTri1_TitreRecapEncaiss";
                    dc.Unique = false;
                    dtResultat.Columns.Add(dc);
                }

                //Inversion des libellés si type de TPV = Société si le type de tri = Caisse
                dtResultat.DefaultView.Sort = "EncaissTri1_Tri1";
                // The sort applies to the view, so only the ToTable copy returned below is
                // ordered.
                dtResultat.DefaultView.ApplyDefaultSort = true;

                if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                {
                    if (this.ImpressionTPVCritereFiltre.ListeSociete.Count > 0)
                    {
                        for (int j = 0; j < this.ImpressionTPVCritereFiltre.ListeSociete.Count; j++)
                        {
                            DataRow resultTri1 = dtResultat.NewRow();
                            BusinessResult br;
                            EntrepriseFacturante entreprise =
                                        EntrepriseFacturanteUIService.DonnerElement(this.ImpressionTPVCritereFiltre.ListeSociete[j], out br);

                            // A failed or empty company lookup gives an empty label and Guid.Empty
                            // as Id; FiltreACharger treats Guid.Empty as no id.
                            resultTri1["EncaissTri1_Tri1"] = br.IsSuccess && entreprise != null
                                                                 ? EntrepriseFacturanteRules.DonnerRaisonSociale(entreprise)
                                                                 : string.Empty;

                            resultTri1["Id"] = br.IsSuccess && entreprise != null
                                                                 ? entreprise.Id
                                                                 : Guid.Empty;
                            
                            // The recap title embeds the label, for example the company's name,
                            // through a resource format.
                            resultTri1["EncaissTri1_TitreRecapEncaiss"] =
                                                    ApplicationResources.Instance.GetString(
                                                        "GestionCom.TPV.ImpressionTPVEncaissementForm.TitreRecapEncaissTri1_SocieteCaisse",resultTri1["EncaissTri1_Tri1"]);
                            // Called after the row is built and before it is added, so a failure
                            // reported here can still prevent the row from being added.
                            ThrowBusinessResult(br);
                            dtResultat.Rows.Add(resultTri1);
                        }
                    }
                }
                else if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Caisse)
                {
                    if (this.ImpressionTPVCritereFiltre.ListeSite.Count > 0)
                    {
                        for (int j = 0; j < this.ImpressionTPVCritereFiltre.ListeSite.Count; j++)
                        {
                            DataRow resultTri1 = dtResultat.NewRow();
                            BusinessResult br;
                            // The register is looked up twice, once for Nom and once for Id. The
                            // second lookup overwrites br, and only that one is checked.
                            resultTri1["EncaissTri1_Tri1"] =
                                SiteCaisseUIService.DonnerElement(this.ImpressionTPVCritereFiltre.ListeSite[j], out br).Nom;

                            resultTri1["Id"] =
                                SiteCaisseUIService.DonnerElement(this.ImpressionTPVCritereFiltre.ListeSite[j], out br).Id;

                            resultTri1["EncaissTri1_TitreRecapEncaiss"] =
                                ApplicationResources.Instance.GetString(
                                    "GestionCom.TPV.ImpressionTPVEncaissementForm.TitreRecapEncaissTri1_CaisseSociete", resultTri1["EncaissTri1_Tri1"]);
                            ThrowBusinessResult(br);
                            dtResultat.Rows.Add(resultTri1);
                        }
                    }
                }
                return dtResultat.DefaultView.ToTable();
            }
        }
        /// <summary>
        /// Builds the level-2 group rows, a label and an Id, ordered by label. They are the mirror
        /// of level 1: registers under the Societe sort, companies under Caisse. Every row lists
        /// all filter members; narrowing to the enclosing level-1 row happens later through
        /// FiltreACharger.
        /// </summary>
        private DataTable ChargerDonneesENCAISSEMENTTRI1TRI2()
        {

            using (DataTable dtResultat = new DataTable())
            {
                dtResultat.Locale = System.Globalization.CultureInfo.InvariantCulture;
                using (DataColumn dc = new DataColumn())
                {
                    dc.DataType = typeof(string);
                    dc.ColumnName = "Encaiss_Tri2";
                    dc.Unique = false;
                    dtResultat.Columns.Add(dc);
                }

                using (DataColumn dc = new DataColumn())
                {
                    dc.DataType = typeof(Guid);
                    dc.ColumnName = "Id";
                    dc.Unique = false;
                    dtResultat.Columns.Add(dc);
                }

                dtResultat.DefaultView.Sort = "Encaiss_Tri2";
                dtResultat.DefaultView.ApplyDefaultSort = true;

                if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                {
                    if (this.ImpressionTPVCritereFiltre.ListeSite.Any())
                    {
                        for (int j = 0; j < this.ImpressionTPVCritereFiltre.ListeSite.Count(); j++)
                        {
                            DataRow resultTri2 = dtResultat.NewRow();
                            BusinessResult br;
                            resultTri2["Encaiss_Tri2"] =
                                SiteCaisseUIService.DonnerElement(this.ImpressionTPVCritereFiltre.ListeSite[j], out br).Nom;
                            resultTri2["Id"] =
                                SiteCaisseUIService.DonnerElement(this.ImpressionTPVCritereFiltre.ListeSite[j], out br).Id;

                            ThrowBusinessResult(br);
                            dtResultat.Rows.Add(resultTri2);
                        }
                    }
                }
                else if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Caisse)
                {
                    if (this.ImpressionTPVCritereFiltre.ListeSociete.Any())
                    {
                        for (int j = 0; j < this.ImpressionTPVCritereFiltre.ListeSociete.Count(); j++)
                        {
                            DataRow resultTri2 = dtResultat.NewRow();
                            BusinessResult br;
                            EntrepriseFacturante entreprise =
                                        EntrepriseFacturanteUIService.DonnerElement(this.ImpressionTPVCritereFiltre.ListeSociete[j], out br);

                            // The same fallback as level 1: a failed or empty lookup gives an
                            // empty label and Guid.Empty.
                            resultTri2["Encaiss_Tri2"] = br.IsSuccess && entreprise != null
                                                                 ? EntrepriseFacturanteRules.DonnerRaisonSociale(entreprise)
                                                                 : string.Empty;

                            resultTri2["Id"] = br.IsSuccess && entreprise != null
                                                                 ? entreprise.Id
                                                                 : Guid.Empty;

                            ThrowBusinessResult(br);
                            dtResultat.Rows.Add(resultTri2);
                        }
                    }
                }
                return dtResultat.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// One title row for the overall section, worded according to which dimension comes first.
        /// Any other sort value gives an empty table. The table is returned directly, with no view
        /// sort involved.
        /// </summary>
        private DataTable ChargerDonneesENCAISSEMENTGLOBAL()
        {
            using (DataTable dtResultat = new DataTable())
            {
                dtResultat.Locale = System.Globalization.CultureInfo.InvariantCulture;

                using (DataColumn dc = new DataColumn())
                {
                    dc.DataType = typeof(string);
                    dc.ColumnName = "EncaissGlobal_TitreRecapEncaiss";
                    dc.Unique = false;
                    dtResultat.Columns.Add(dc);
                }

                if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                {
                    DataRow resultGlobal = dtResultat.NewRow();
                    resultGlobal["EncaissGlobal_TitreRecapEncaiss"] =
                        ApplicationResources.Instance.GetString(
                                    "GestionCom.TPV.ImpressionTPVEncaissementForm.ToutesSocietesToutesCaisses");

                    dtResultat.Rows.Add(resultGlobal);

                }
                else if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Caisse)
                {
                    DataRow resultGlobal = dtResultat.NewRow();
                    resultGlobal["EncaissGlobal_TitreRecapEncaiss"] =
                        ApplicationResources.Instance.GetString(
                                    "GestionCom.TPV.ImpressionTPVEncaissementForm.ToutesCaissesToutesSocietes");

                    dtResultat.Rows.Add(resultGlobal);
                }
                return dtResultat;
            }
        }



        /// <summary>
        /// Returns the cash movements for the given filter. If there are no cash parameters, or the
        /// cash mode is absent from the filter's modes, an empty table with no columns is returned.
        /// Otherwise the service loads the movements, the loop relabels each one as entry or exit,
        /// debits are negated, collaborator names are filled in, and the result is ordered by type.
        /// </summary>
        private DataTable ChargerDonneesMVTESPECES(ImpressionTPVCritereFiltre filtreACharger)
        {
            DataTable dtResultat;
            using (dtResultat = new DataTable())
            {
                dtResultat.Locale = System.Globalization.CultureInfo.InvariantCulture;
                // Find returns null when the code is absent, which IsNullOrEmpty reports as empty,
                // so the early return covers both missing parameters and an excluded cash mode.
                if (this.ParamGenCaisse == null || StringHelper.IsNullOrEmpty(
                        filtreACharger.ListeModeReglement.Find(delegate(string Code) { return Code == this.ParamGenCaisse.ModeReglementEspece; })))
                {
                    return dtResultat;//On interdit les espèces du filtre donc aucun mouvement espèce
                }
                // Correctif - Impression TPV- Forme graphique, les mouvements d'espece ne sorte pas sauf en mode texte.
                // ajout de la propriété ReadOnly = false pour forcer l'impression des mouvements espece.
            }
            BusinessResult br;
            dtResultat = ServiceProviderHelper<IImpressionTPVService>.Instance.ChargerListeMvtEspece(filtreACharger, out br);
            // These MaxLength values cap what the loop below may write: 20 for type, 100 for the
            // collaborator name and 5 for the code.
            dtResultat.Columns["MvtEspeces_Type"].ReadOnly = false;
            dtResultat.Columns["MvtEspeces_Type"].MaxLength = 20;
            dtResultat.Columns["MvtEspeces_Colla"].ReadOnly = false;
            dtResultat.Columns["MvtEspeces_Colla"].MaxLength = 100;
            dtResultat.Columns["MvtEspeces_Code"].ReadOnly = false;
            dtResultat.Columns["MvtEspeces_Code"].MaxLength = 5;
            dtResultat.Columns["MvtEspeces_Montant"].ReadOnly = false;
            dtResultat.DefaultView.Sort = "MvtEspeces_Type";
            dtResultat.DefaultView.ApplyDefaultSort = true;
            BusinessResult br2;
            for (int i = 0; i < dtResultat.Rows.Count; i++)
            {
                // Direction codes are compared as text; rows with any other value keep their type,
                // code and amount.
                if (dtResultat.Rows[i]["MvtEspeces_SensId"].ToString() == "CREDI")
                {
                    dtResultat.Rows[i]["MvtEspeces_Type"] = ApplicationResources.Instance.GetString("GestionCom.TPV.ImpressionTPVEncaissementForm.Entree");
                    dtResultat.Rows[i]["MvtEspeces_Code"] = ApplicationResources.Instance.GetString("GestionCom.TPV.ImpressionTPVEncaissementForm.CodeEntree");
                }
                else if (dtResultat.Rows[i]["MvtEspeces_SensId"].ToString() == "DEBIT")
                {
                    // Exit rows are also negated, so 40 becomes -40; in the recap,
                    // CumulerEncaissementRecap then counts them as refunds.
                    dtResultat.Rows[i]["MvtEspeces_Type"] = ApplicationResources.Instance.GetString("GestionCom.TPV.ImpressionTPVEncaissementForm.Sortie");
                    dtResultat.Rows[i]["MvtEspeces_Code"] = ApplicationResources.Instance.GetString("GestionCom.TPV.ImpressionTPVEncaissementForm.CodeSortie");
                    //conversion du montant en négatif
                    dtResultat.Rows[i]["MvtEspeces_Montant"] = -((decimal?)dtResultat.Rows[i]["MvtEspeces_Montant"]);
                }
                // A missing collaborator id becomes Guid.Empty, which GuidHelper.IsNullOrEmpty
                // treats as none, so the name is left as loaded.
                Guid? CollabId = dtResultat.Rows[i]["MvtEspeces_CollaId"] == DBNull.Value ? Guid.Empty : (Guid)dtResultat.Rows[i]["MvtEspeces_CollaId"];
                if (!GuidHelper.IsNullOrEmpty(CollabId))
                {
                    Tiers.Collaborateur collab =
                            TiersProvider.CollaborateurUIService.DonnerElement((Guid)CollabId, out br2);
                    if (collab != null)
                    {
                        // The name is written as first name, a space, then last name, and must fit
                        // in the 100 characters set above.
                        dtResultat.Rows[i]["MvtEspeces_Colla"] = collab.Prenom + " " + collab.Nom;
                    }
                }
            }
            // The sort by MvtEspeces_Type is applied when copying through the view.
            return dtResultat.DefaultView.ToTable();
        }

        /// <summary>
        /// Copies the rows of dtReglement whose company and site are both in the filter, and adds
        /// Reglt_EstLieARemboursement ("O" when a refund id exists, "N" otherwise). Rows are
        /// ordered by date, ticket number and that flag. If either filter list is empty, no row
        /// passes.
        /// </summary>
        private DataTable ChargerDonneesREGLEMENTS(ImpressionTPVCritereFiltre filtreACharger)
        {

            using (DataTable dtValeurs = new DataTable())
            {
                dtValeurs.Locale = System.Globalization.CultureInfo.InvariantCulture;
                // Columns are recreated in the same order with the same type, name and uniqueness,
                // so the copy by index at the row step lines up. The extra flag column comes last
                // and is filled separately.
                foreach (DataColumn col in dtReglement.Columns)
                {
                    using (DataColumn dc = new DataColumn())
                    {
                        dc.DataType = col.DataType;
                        dc.ColumnName = col.ColumnName;
                        dc.Unique = col.Unique;
                        dtValeurs.Columns.Add(dc);
                    }
                }
                using (DataColumn colEstLie = new DataColumn())
                {
                    colEstLie.DataType = typeof(string);
                    colEstLie.ColumnName = "Reglt_EstLieARemboursement";
                    colEstLie.Unique = false;
                    dtValeurs.Columns.Add(colEstLie);
                }

                dtValeurs.DefaultView.Sort = "Reglt_Date, Reglt_NumTKFA, Reglt_EstLieARemboursement";
                dtValeurs.DefaultView.ApplyDefaultSort = true;

                Guid? societeId;
                Guid? siteId;

                foreach (DataRow rdr in dtReglement.Rows)
                {
                    // Ids arrive as strings from the XML import and are parsed with new Guid,
                    // which throws on a value that is not in Guid format.
                    societeId = new Guid((string)rdr["Reglt_SocieteId"]);
                    siteId = new Guid((string)rdr["Reglt_SiteId"]);
                    //Filtrage des résultats
                    if (filtreACharger.ListeSociete.Any(s => GuidHelper.IsEqual(s, societeId)))
                    {
                        // Both the company test and the site test must pass: a payment from a
                        // listed company but an unlisted site is skipped.
                        if (filtreACharger.ListeSite.Any(s => GuidHelper.IsEqual(s, siteId)))
                        {
                            DataRow enr = dtValeurs.NewRow();
                            for (int i = 0; i < rdr.ItemArray.Length; i++)
                            {
                                enr[i] = rdr[i];
                            }
                            //Création de la colonne EstLie
                            if (enr["Reglt_RemboursementId"] == System.DBNull.Value)
                            {
                                // This flag is what ChargerDonneesREMBOURSEMENT later reads from
                                // the parent row to decide whether to load refunds.
                                enr["Reglt_EstLieARemboursement"] = "N";
                            }
                            else
                            {
                                enr["Reglt_EstLieARemboursement"] = "O";
                            }

                            dtValeurs.Rows.Add(enr);
                        }
                    }
                }
                // Returns the filtered rows as a new table ordered by the default view's sort.
                return dtValeurs.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// Builds per-mode totals for a group. Each payment of dtReglement passes through a filter
        /// whose dimensions depend on the parent iteration. Then every cash movement for the
        /// narrowed filter is added. CumulerEncaissementRecap does the counting, and the result is
        /// ordered by mode label.
        /// </summary>
        private DataTable ChargerDonneesENCAISSEMENTRECAP(ImpressionTPVCritereFiltre paramTPV, NeedIterationDataEventArgs e)
        {
            using (DataTable dtResultat = new DataTable())
            {
                dtResultat.Locale = System.Globalization.CultureInfo.InvariantCulture;
                using (DataColumn dc = new DataColumn())
                {
                    dc.DataType = typeof(string);
                    dc.ColumnName = "EncaissRecap_ModReglt";
                    dc.Unique = false;
                    dtResultat.Columns.Add(dc);
                }
                using (DataColumn dc = new DataColumn())
                {
                    dc.DataType = typeof(int);
                    dc.ColumnName = "EncaissRecap_Nombre";
                    dc.Unique = false;
                    dtResultat.Columns.Add(dc);
                }
                using (DataColumn dc = new DataColumn())
                {
                    dc.DataType = typeof(double);
                    dc.ColumnName = "EncaissRecap_MontantTTC";
                    dc.Unique = false;
                    dtResultat.Columns.Add(dc);
                }
                using (DataColumn dc = new DataColumn())
                {
                    dc.DataType = typeof(int);
                    dc.ColumnName = "EncaissRecap_NombreRemboursement";
                    dc.Unique = false;
                    dtResultat.Columns.Add(dc);
                }
                using (DataColumn dc = new DataColumn())
                {
                    dc.DataType = typeof(double);
                    dc.ColumnName = "EncaissRecap_MontantTTCRemboursement";
                    dc.Unique = false;
                    dtResultat.Columns.Add(dc);
                }

                //Trie des résultats
                dtResultat.DefaultView.Sort = "EncaissRecap_ModReglt";
                dtResultat.DefaultView.ApplyDefaultSort = true;

                Guid? societeId;
                Guid? siteId;

                foreach (DataRow rdr in dtReglement.Rows)
                {
                    //Récupération des valeurs à comparer
                    if (e.Iteration.ParentIteration.Name == "ENCAISSEMENTTRI1TRI2")
                    {
                        // Inside a level-2 group both ids are checked against paramTPV, which
                        // FiltreACharger has narrowed to the enclosing company and site.
                        societeId = new Guid((string)rdr["Reglt_SocieteId"]);
                        siteId = new Guid((string)rdr["Reglt_SiteId"]);
                    }
                    else if (e.Iteration.ParentIteration.Name == "ENCAISSEMENTTRI1")
                    {
                        // Inside a level-1 group only the first-level dimension is checked: the
                        // company under the Societe sort, the register under Caisse. This matches
                        // the list into which FiltreACharger placed the level-1 id.
                        if (UpdatingEntity.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                        {
                            societeId = new Guid((string)rdr["Reglt_SocieteId"]);
                            siteId = null;
                        }
                        else
                        {
                            societeId = null;
                            siteId = new Guid((string)rdr["Reglt_SiteId"]);
                        }
                    }
                    else
                    {
                        // Under any other parent, such as the global section, both ids stay null,
                        // so no filter is applied and every payment is totalled.
                        siteId = null;
                        societeId = null;
                    }


                    //Filtrage des résultats
                    if (!GuidHelper.IsNullOrEmpty(societeId))
                    {
                        // A non-empty id absent from the narrowed list skips the payment.
                        if (paramTPV.ListeSociete.Any(s => object.Equals(s, societeId)) == false)
                        {
                            continue;
                        }
                    }
                    if (!GuidHelper.IsNullOrEmpty(siteId))
                    {
                        if (paramTPV.ListeSite.Any(s => object.Equals(s, siteId)) == false)
                        {
                            continue;
                        }
                    }

                    // Payments are counted before cash movements; both feed the same rows when
                    // their labels match exactly.
                    CumulerEncaissementRecap(dtResultat, true, rdr);
                }

                // FiltreACharger is called again here, producing its own copy. The cash movements
                // are therefore limited by the same group, and by the cash-mode check, in
                // ChargerDonneesMVTESPECES.
                foreach (DataRow rdr in ChargerDonneesMVTESPECES(FiltreACharger(e)).Rows)
                {
                    CumulerEncaissementRecap(dtResultat, false, rdr);
                }
                // The returned copy is ordered by mode label.
                return dtResultat.DefaultView.ToTable();
            }
        }

        #endregion

        #region Description des différentes tables de Ressources
        /// <summary>
        /// Builds an empty table named after T, with one column per property that CanUseType
        /// accepts. Nullable types are unwrapped and enums are stored as their underlying type. For
        /// example, an int? property gives an Int32 column, and an enum based on int also gives an
        /// Int32 column.
        /// </summary>
        public static DataTable CreateDataTable<T>() where T : class
        {
            //on recupere le type en question
            Type t = typeof(T);

            //on crée la structure de la datatable
            using (DataTable dt = new DataTable(t.Name))
            {
                // définition de la culture à une culture Invariante
                dt.Locale = System.Globalization.CultureInfo.InvariantCulture;

                //on recupere les descriptions de la classe
                PropertyDescriptorCollection props
                    = TypeDescriptor.GetProperties(t);

                //on crée une boucle pour toutes les propriétés de la classe
                foreach (PropertyDescriptor prop in props)
                {
                    //on recupere la propriété
                    Type prType = prop.PropertyType;

                    // un champ qui n'est pas du type demandé ne pourra pas être converti
                    // la propriété n'est pas onverte
                    if (!CanUseType(prType)) continue;

                    //si le type est un type gerif et que le type generique est null
                    //il faut utiliser le type sous-jacent
                    if (prType.IsGenericType && prType.GetGenericTypeDefinition() == typeof(Nullable<>))
                        prType = Nullable.GetUnderlyingType(prType);

                    //s'il s'agit d'un type Enum il faut utiliser le type sous-jacent.
                    if (prType.IsEnum)
                        prType = Enum.GetUnderlyingType(prType);

                    //on retourne le nom de la colonne et le type de la colonne
                    dt.Columns.Add(prop.Name, prType);
                }

                //on retourne la datatable
                return dt;
            }
        }

        /// <summary>
        /// Fills a table shaped by CreateDataTable&lt;T&gt; with one row per item. It skips the
        /// same properties through CanUseType, so every written name has a column. Null property
        /// values become DBNull, and an empty list yields the schema with no rows.
        /// </summary>
        public static DataTable ConvertToDataTable<T>(IList<T> list) where T : class
        {
            using (DataTable table = CreateDataTable<T>())
            { 
                Type objectType = typeof(T);
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(objectType);

                foreach (T item in list)
                {
                    DataRow row = table.NewRow();

                    foreach (PropertyDescriptor property in properties)
                    {
                        //si la propriété n'est pas ouverte
                        if (!CanUseType(property.PropertyType)) continue;

                        // An enum value is written into its underlying-type column and a T? value
                        // into its unwrapped column, relying on the conversion done by DataRow.
                        row[property.Name] = property.GetValue(item) ?? DBNull.Value;
                    }

                    table.Rows.Add(row);
                }

                return table;
            }
        }

        /// <summary>
        /// Accepts value types, including DateTime, Guid, decimal, enums and nullables, and also
        /// string. Arrays and all other reference types, such as List&lt;int&gt;, are rejected, so
        /// such properties produce no column.
        /// </summary>
        private static bool CanUseType(Type propertyType)
        {
            //on n'utilise que des types valeurs
            //  et des chaines de caractères
            //le reste n'est pas convertissable
            //donc on aura pas de colonne dans notre datatable
            if (propertyType.IsArray) return false;
            // Arrays are reference types, so this test alone would already reject them; the array
            // test above only ends the check earlier.
            if ((!propertyType.IsValueType) && (propertyType != typeof(string))) return false;
            return true;
        }

        #endregion

        #endregion

        #endregion

        #region Utilitaires

        /// <summary>
        /// The company selector is visible only when more than one company exists. The list is
        /// fetched again on every read.
        /// </summary>
        public Rights.RightType SocieteRight
        {
            get
            {
                BusinessResult br;
                List<EntrepriseFacturante> listeSoc = EntrepriseFacturanteUIService.DonnerListe(out br).ToList();
                this.ThrowBusinessResult(br);
                if (listeSoc != null && listeSoc.Count > 1)
                    return Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Visible);

                return Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
            }
        }
        /// <summary>
        /// The register selector is visible only on a central site with more than one register;
        /// otherwise it is collapsed.
        /// </summary>
        public Rights.RightType SiteRight
        {
            get
            {
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    BusinessResult br;
                    int nbCaisses = SiteCaisseUIService.DonnerListe(out br).Count();
                    this.ThrowBusinessResult(br);
                    if (nbCaisses > 1)
                        return Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Visible);
                    //On cache dans tous les autres cas
                    return Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
                }
                return Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
            }
        }
        /// <summary>
        /// The sort choice is visible only on a central site when neither ListeSite nor
        /// ListeSociete holds exactly one entry. Example: 0 sites and 3 companies makes it visible,
        /// while 2 sites and 1 company collapses it.
        /// </summary>
        public Rights.RightType TriRight
        {
            get
            {
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    if ((this.ImpressionTPVCritereFiltre.ListeSite != null) && this.ImpressionTPVCritereFiltre.ListeSite.Count != 1)
                    {
                        if ((this.ImpressionTPVCritereFiltre.ListeSite != null) && this.ImpressionTPVCritereFiltre.ListeSociete.Count != 1)
                            return Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Visible);
                        //On cache dans tous les autres cas
                        return Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
                    }
                    //On cache dans tous les autres cas
                    return Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
                }
                //On cache dans tous les autres cas
                return Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
            }
        }
        
        /// <summary>
        /// The warning is visible only when the file is not on a central site.
        /// </summary>
        public Visibility VisibiliteAvertissementSD
        {
            get
            {
                return BoolToVisibility(!InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral);
            }
        }
        #endregion

        #region UIService & DP getters
        /// <summary>
        /// Each service getter resolves its instance through InstanceFor on every access.
        /// </summary>
        public SiteCaisseUIService SiteCaisseUIService
        {
            get
            {
                return InstanceFor<SiteCaisseUIService>(SiteCaisseUIService.DefaultDescription);
            }
        }

        public EntrepriseFacturanteUIService EntrepriseFacturanteUIService
        {
            get
            {
                return InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription);
            }
        }

        public ModeReglementUIService ModeReglementUIService
        {
            get
            {
                return InstanceFor<ModeReglementUIService>(ModeReglementUIService.DefaultDescription);
            }
        }

        public Tiers.TiersDataProvider TiersProvider
        {
            get
            {
                return InstanceFor<Tiers.TiersDataProvider>(Tiers.TiersDataProvider.DefaultDescription);
            }
        }

        public ParamGenCaisseUIService ParamGenCaisseUIService
        {
            get
            {
                return InstanceFor<ParamGenCaisseUIService>(ParamGenCaisseUIService.DefaultDescription);
            }
        }

        /// <summary>
        /// Re-read through DonnerElementParSiteId for the current SiteId on every access, so each
        /// use, such as the two per cash row in the recap, calls the service again. It returns null
        /// when the result check fails.
        /// </summary>
        [DependOn("SiteId")]
        public ParamGenCaisse ParamGenCaisse
        {
            get
            {
                BusinessResult<ParamGenCaisse> parametre = InstanceFor<ParamGenCaisseUIService>(ParamGenCaisseUIService.DefaultDescription).DonnerElementParSiteId(SiteId);
                if (CheckBusinessResult(parametre))
                {
                    return parametre.Value;
                }
                return null;
            }
        }
        #endregion

        #region Code initialisant le SiteId Par défaut
        /// <summary>
        /// Méthode permettant de donner le site à utiliser par défaut.
        /// </summary>
        /// <returns></returns>
        private Guid DonnerSiteIdParDefaut()
        {
            // Récupérationdu site passé dans le contexte.
            Guid siteId = InfosDossierUIContext.DefaultContext.SiteId;

            // On a central site, the context site is kept when the register list fails, is empty,
            // or contains it; otherwise the first register is used. Off a central site, the
            // context site is always returned.
            if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
            {
                // On vérifie que le site nécessaire dans le contexte existe bien.
                BusinessResult<IEnumerable<Site>> resultat = SiteCaisseUIService.DonnerListe();

                // If the check fails, execution falls through to returning the context site.
                if (this.CheckBusinessResult(resultat))
                {
                    if (EnumerableHelper.IsNullOrEmpty(resultat.Value))
                    {
                        return siteId;
                    }
                    else
                    {
                        if (resultat.Value.Any(s => GuidHelper.IsEqual(s.Id, InfosDossierUIContext.DefaultContext.SiteId)))
                        {
                            return siteId;
                        }
                        else
                        {
                            // Récupération du premier élément de la liste pour l'utiliser par défaut.
                            Site site = resultat.Value.FirstOrDefault();

                            // The first register is returned only when the list has one, which the
                            // earlier emptiness test already ensures.
                            if (site != null)
                            {
                                return site.Id;
                            }
                        }
                    }
                }
            }
            // On retourne le site du contexte.
            return siteId;
        }

        #endregion

        #region Descriptions des propriétés

        /// <summary>
        /// Entity instance property whose SetDefaultValues event the constructor subscribes to.
        /// </summary>
        public static readonly EntityInstanceProperty<ImpressionTPVEncaissementUI, ImpressionTPVEncaissementModule> ImpressionTPVEncaissementUIViewInstance =
            new EntityInstanceProperty<ImpressionTPVEncaissementUI, ImpressionTPVEncaissementModule>();

        /// <summary>
        /// Reference property exposing the filter entity through its view type; its name,
        /// "ImpressionTPVCritereFiltre", must match the entity member.
        /// </summary>
        public static readonly EntityReferenceProperty<ImpressionTPVEncaissementUI, ImpressionTPVEncaissementModule, ImpressionTPVCritereFiltre, ImpressionTPVZCaisse.ImpressionTPVCritereFiltreView> ImpressionTPVCritereFiltreProperty =
            new EntityReferenceProperty<ImpressionTPVEncaissementUI, ImpressionTPVEncaissementModule, ImpressionTPVCritereFiltre, ImpressionTPVZCaisse.ImpressionTPVCritereFiltreView>("ImpressionTPVCritereFiltre");

        /// <summary>
        /// Stores TypeTriEdition on the entity.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionTPVEncaissementUI, ImpressionTPVEncaissementModule, TPVCst.TypeTriEditionEnum> TypeTriEditionProperty =
            new EntityValueProperty<ImpressionTPVEncaissementUI, ImpressionTPVEncaissementModule, TPVCst.TypeTriEditionEnum>("TypeTriEdition");

        /// <summary>
        /// Stores SiteId on the view, not on the entity.
        /// </summary>
        public static readonly ViewValueProperty<ImpressionTPVEncaissementUI, ImpressionTPVEncaissementModule, Guid> SiteIdProperty =
            new ViewValueProperty<ImpressionTPVEncaissementUI, ImpressionTPVEncaissementModule, Guid>("SiteId");

        /// <summary>
        /// Binds ImprimerCommand to its static execute handler, with no input gestures.
        /// </summary>
        public static readonly ViewCommandProperty<ImpressionTPVEncaissementModule> ImprimerCommandProperty =
            new ViewCommandProperty<ImpressionTPVEncaissementModule>("ImprimerCommand", ImprimerCommandProperty_Execute, new IExtendedInputGesture[0]);

        #endregion
    }
}
