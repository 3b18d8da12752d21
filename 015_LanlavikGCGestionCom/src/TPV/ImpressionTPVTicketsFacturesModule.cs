/*
 * Builds and prints a list of point-of-sale tickets and invoices for a date range, grouped by
 * company and by site, with VAT, sale-type and seller breakdowns. A new window entity gets default
 * filters from the last cash date and the folder context. The print command validates them, fills
 * empty site and company lists, picks a form, opens the print dialog and has an interop service
 * write two XML files. Those files are loaded into dtLstTKFA and dtLstTKFATVA and summed by
 * ConstruireDataTableTemp before printing, because the engine callbacks NeedReport,
 * NeedUniqueFieldsData and NeedIterationData read that instance state. TypeTriEdition decides
 * whether company or site is the first grouping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;

using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.Rendering;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;


namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Module des impressions TPV Tickets et Factures.
    /// </summary>
    public class ImpressionTPVTicketsFacturesModule : UICustomModule<ImpressionTPVTicketsFacturesUI>
    {
        #region Constants
        /// <summary>
        /// Resource key prefix. Each lookup appends a suffix such as .FormTitle, .LibelleSociete or
        /// .formeImpressionIncorrecte to it, so every title, label and warning string of this
        /// window comes from the one resource set named here.
        /// </summary>
        private const string IMPRESSIONTPVTicketsFactures_RESX = "GestionCom.TPV.ImpressionTPVTicketsFacturesForm";
        #endregion

        #region Variables
        /// <summary>
        /// Set to true by NeedIterationData when the engine asks for a root band other than
        /// TICKETSFACTURESGLOBAL or TICKETSFACTURESTRI1. The print command resets it to false just
        /// before printing. While it is true the warning is not shown a second time, and the form
        /// the user chose is not saved as the site default.
        /// </summary>
        private bool formeImpressionIncorrecte;
        /// <summary>
        /// Result of ChargerLstTicketsFactures. It gives the folder the two XML files were written
        /// to and the PresenceTaxeSansTva flag read by the ZZPRESENCETAXE field. It stays null
        /// until a print has loaded data, and the print command reads no file when it is null.
        /// </summary>
        ImpressionTPVInfoRetour impressionTPVInfoRetour;
        /// <summary>
        /// Result of the print choice dialog. Abandon stops the print, CodeForm is the form the
        /// user picked (read by NeedReport and compared with the offered code afterwards), and
        /// TitreEMail is filled just before printing.
        /// </summary>
        ReportGInfoRetour infoRetour;
        /// <summary>
        /// Detail rows read from LstTKFA.XML, with company id, site id, date, number, seller, sale
        /// type and amounts. ConstruireDataTableTemp and the Tri1Tri2 and detail bands read it, so
        /// it must be loaded before printing. The print command disposes it in a finally block once
        /// printing has returned or thrown.
        /// </summary>
        DataTable dtLstTKFA;
        /// <summary>
        /// VAT rows read from LstTKFATVA.XML, with company id, site id, rate, label, code and
        /// amounts. AlimentationDataTableTempVENTILATIONTVARECAP sums them per rate and label for
        /// each VAT band.
        /// </summary>
        DataTable dtLstTKFATVA;

        /// <summary>
        /// Sale-type totals at three depths. The constructor gives these tables their columns and
        /// keys once, and ConstruireDataTableTemp clears and refills them on each print. Global is
        /// keyed by type, Tri1 by Tri1 id and type, Tri1Tri2 by both ids and type. These keys are
        /// what let Rows.Find locate the row to add into.
        /// </summary>
        private DataTable dtVentilationTypeVenteTri1 = new DataTable();
        private DataTable dtVentilationTypeVenteTri1Tri2 = new DataTable();
        /// <summary>
        /// The Global table has no id column, so it holds one row per sale type across every
        /// company and site in the loaded data.
        /// </summary>
        private DataTable dtVentilationTypeVenteGlobal = new DataTable();
        /// <summary>
        /// Seller totals with the same three depths as the sale-type tables. They are keyed by
        /// seller name in place of the sale type.
        /// </summary>
        private DataTable dtVentilationVendeurTri1 = new DataTable();
        private DataTable dtVentilationVendeurTri1Tri2 = new DataTable();
        /// <summary>
        /// Like the Global sale-type table, this one has no id column: one row per seller name over
        /// all loaded rows.
        /// </summary>
        private DataTable dtVentilationVendeurGlobal = new DataTable();
        #endregion

        /// <summary>
        /// Profondeur de tri des tables de ventilation.
        /// </summary>
        private enum ProfondeurTri
        {
            /// <summary>
            /// Depth passed to the two ventilation builders. Global sums every detail row under one
            /// key per type or seller, Tri1 adds the Tri1 id to that key, and Tri1Tri2 adds both
            /// ids.
            /// </summary>
            Global = 0,
            Tri1 = 1,
            Tri1Tri2 = 2,
            /// <summary>
            /// Detail has no table of its own. The builders' switch returns on it without touching
            /// the table.
            /// </summary>
            Detail = 3,
        }

        #region Properties
        /// <summary>
        /// Instance property of the window entity. The constructor subscribes to its
        /// SetDefaultValues event to fill the filter, checkboxes and sort of a newly created
        /// entity.
        /// </summary>
        public static readonly EntityInstanceProperty<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule> ImpressionTPVTicketsFacturesUIViewInstance = new EntityInstanceProperty<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule>();
        /// <summary>
        /// Filter entity holding DateDebut, DateFin, ListeSite and ListeSociete. The print command,
        /// the band builders and the right properties all read these lists, and the print command
        /// may add to them.
        /// </summary>
        public static readonly EntityReferenceProperty<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule, ImpressionTPVCritereFiltre, GestionCom.TPV.ImpressionTPVZCaisse.ImpressionTPVCritereFiltreView> ImpressionTPVCritereFiltreProperty = new EntityReferenceProperty<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule, ImpressionTPVCritereFiltre, GestionCom.TPV.ImpressionTPVZCaisse.ImpressionTPVCritereFiltreView>("ImpressionTPVCritereFiltre");
        /// <summary>
        /// Sort mode. Societe makes the company the first grouping (Tri1) and the site the second
        /// (Tri2), and Site reverses them. Many methods below switch on it. Any other value makes
        /// the Tri flags empty strings and leaves the Tri1 band with no rows.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule, TPVCst.TypeTriEditionEnum> TypeTriEditionProperty = new EntityValueProperty<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule, TPVCst.TypeTriEditionEnum>("TypeTriEdition");
        /// <summary>
        /// Checkbox value sent as the Tickets flag of the load request. The print command refuses
        /// to run when both this and FacturesSelectionne are false.
        /// </summary>
        public static readonly EntityValueProperty<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule, bool> TicketsSelectionneProperty = new EntityValueProperty<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule, bool>("TicketsSelectionne");
        public static readonly EntityValueProperty<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule, bool> FacturesSelectionneProperty = new EntityValueProperty<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule, bool>("FacturesSelectionne");
        /// <summary>
        /// Site of the folder context, copied when the entity is created. The print command loads
        /// it as a Tiers record to get the site code used to look up and save the default form.
        /// </summary>
        public static readonly ViewValueProperty<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule, Guid> SiteIdProperty = new ViewValueProperty<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule, Guid>("SiteId");

        /// <summary>
        /// Critères à filtrer de l'impression.
        /// </summary>
        public GestionCom.TPV.ImpressionTPVZCaisse.ImpressionTPVCritereFiltreView ImpressionTPVCritereFiltre
        {
            get { return GetValue(ImpressionTPVCritereFiltreProperty); }
        }

        /// <summary>
        /// Type de tri de l'édition.
        /// </summary>
        public TPVCst.TypeTriEditionEnum TypeTriEdition
        {
            get { return GetValue(TypeTriEditionProperty); }
            set { SetValue(TypeTriEditionProperty, value); }
        }

        /// <summary>
        /// Tickets sélectionnés.
        /// </summary>
        public bool TicketsSelectionne
        {
            get { return GetValue(TicketsSelectionneProperty); }
            set { SetValue(TicketsSelectionneProperty, value); }
        }

        /// <summary>
        /// Factures sélectionnées.
        /// </summary>
        public bool FacturesSelectionne
        {
            get { return GetValue(FacturesSelectionneProperty); }
            set { SetValue(FacturesSelectionneProperty, value); }
        }

        /// <summary>
        /// Identifiant du site courant au moment de l'ouverture de la fenêtre.
        /// </summary>
        public Guid SiteId
        {
            get { return GetValue(SiteIdProperty); }
            set { SetValue(SiteIdProperty, value); }
        }
        #endregion

        #region CONSTRUCTEURS
        /// <summary>
        /// Passes the NotNotifyEditing option to the base module, hooks the default-value and
        /// checkbox handlers, and builds the ventilation table schemas.
        /// </summary>
        public ImpressionTPVTicketsFacturesModule()
            : base(new UIModuleOption[] { UIModuleBaseOptions.NotNotifyEditing })
        {
            // The handler runs later, when the framework creates the window entity, and fills its
            // filter, checkboxes and sort.
            ImpressionTPVTicketsFacturesUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule>>(this.ImpressionTPVTicketsFacturesUIViewInstance_SetDefaultValues);

            // The schemas and primary keys must exist before ConstruireDataTableTemp fills these
            // tables, because its Rows.Find calls depend on the keys.
            CreerDataTablePourVentilation();

            // When neither box is ticked, the print command puts the same violation on both
            // checkboxes. Each Changed handler clears the violation on the other box, so the
            // marker on the untouched box does not stay after the user ticks one.
            FacturesSelectionneProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule, bool>>(FacturesSelectionneProperty_Changed);
            TicketsSelectionneProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule, bool>>(TicketsSelectionneProperty_Changed);
        }

        /// <summary>
        /// Action suite à la modification de la case à cocher "Tickets".
        /// </summary>
        private void TicketsSelectionneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule, bool> e)
        {
            // A change to Tickets can satisfy the rule that the print command checked, so the
            // violation it placed on Factures is removed.
            FacturesSelectionneProperty.ClearViolations(this);
        }

        /// <summary>
        /// Action suite à la modification de la case à cocher "Factures".
        /// </summary>
        private void FacturesSelectionneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule, bool> e)
        {
            // Mirror of the Tickets handler: the violation left on Tickets is cleared when
            // Factures changes.
            TicketsSelectionneProperty.ClearViolations(this);
        }

        /// <summary>
        /// Action à exécuter lorsque la fenêtre est créée.
        /// </summary>
        private void ImpressionTPVTicketsFacturesUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ImpressionTPVTicketsFacturesUI, ImpressionTPVTicketsFacturesModule> e)
        {
            ((ImpressionTPVEncaissementUI)e.NewEntity).ImpressionTPVCritereFiltre = new ImpressionTPVCritereFiltre();

            // Both document types are ticked by default and the sort starts on Societe. The
            // lookups below may switch the sort to Site.
            e.NewEntity.FacturesSelectionne = true;
            e.NewEntity.TicketsSelectionne = true;
            ((ImpressionTPVEncaissementUI)e.NewEntity).TypeTriEdition = TPVCst.TypeTriEditionEnum.Societe;

            // The print command later reads this copy of the context site, not the context itself.
            SiteId = InfosDossierUIContext.DefaultContext.SiteId;

            BusinessResult gestionErreurs;
            // The out parameter creates gestionErreurs, and every later step in this handler
            // merges into it. Both dates get the last cash date, so the default period is that one
            // day.
            DateTime dateDerniereCaisse = ServiceProviderHelper<ICaisseService>.Instance.ChargerDerniereDateCaisse(null, out gestionErreurs);
            ((ImpressionTPVEncaissementUI)e.NewEntity).ImpressionTPVCritereFiltre.DateDebut = dateDerniereCaisse;
            ((ImpressionTPVEncaissementUI)e.NewEntity).ImpressionTPVCritereFiltre.DateFin = dateDerniereCaisse;

            //Récupérer tous les sites si l'on est sur un site central, puis mettre le site dans la liste
            List<Site> lstSites = null;
            // On a central site every listed site is loaded, but one is preselected only when the
            // list has exactly one entry. With several, ListeSite stays empty and the print
            // command later fills it with all sites. Elsewhere the current site is preselected.
            // lstSites stays null off a central site.
            if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
            {
                BusinessResult resLstSite;
                lstSites = SiteCaisseUIService.DonnerListe(out resLstSite).ToList<Site>();
                gestionErreurs.Merge(resLstSite);

                // The single site is added only if both the date lookup and the site list
                // succeeded.
                if (lstSites.Count == 1 && gestionErreurs.IsSuccess)
                {
                    ((ImpressionTPVEncaissementUI)e.NewEntity).ImpressionTPVCritereFiltre.ListeSite.Add(lstSites[0].Id);
                }
            }
            else
            {
                ((ImpressionTPVEncaissementUI)e.NewEntity).ImpressionTPVCritereFiltre.ListeSite.Add(this.SiteId);
            }

            //S'il n'y a qu'un seul dossier, il ne sert à rien de pouvoir sélectionner un dossier
            //donc pré-sélectionner le dossier au niveau du filtre
            List<Lanlavik.GC.Common.Tiers.EntrepriseFacturante> listeEntrepriseFacturantes = null;
            // The company list is read only if nothing failed so far.
            if (gestionErreurs.IsSuccess)
            {
                BusinessResult res;
                listeEntrepriseFacturantes = EntrepriseFacturanteUIService.DonnerListe(out res).ToList<Lanlavik.GC.Common.Tiers.EntrepriseFacturante>();
                gestionErreurs.Merge(res);
                // A single company is preselected. If there is one company or none and lstSites
                // holds more than one site, the block below switches the default sort to Site.
                // Because lstSites is non-null only on a central site, that switch happens only
                // there.
                if (listeEntrepriseFacturantes.Count == 1)
                {
                    ((ImpressionTPVEncaissementUI)e.NewEntity).ImpressionTPVCritereFiltre.ListeSociete.Add(listeEntrepriseFacturantes[0].Id);
                }
            }
            
            //S'il y a plus d'un site mais qu'il n'y a qu'un dossier => choisir le tri sur les sites par défaut
            if (gestionErreurs.IsSuccess && listeEntrepriseFacturantes != null && listeEntrepriseFacturantes.Count <= 1 && lstSites != null && lstSites.Count > 1)
            {
                ((ImpressionTPVEncaissementUI)e.NewEntity).TypeTriEdition = TPVCst.TypeTriEditionEnum.Site;
            }

            // Errors from the date, site and company lookups are reported once here. An earlier
            // failure has made the later preselection steps skip.
            CheckBusinessResult(gestionErreurs);
        }
        #endregion CONSTRUCTEURS

        #region Commandes
        /// <summary>
        /// Commande Imprimer selon les filtres sélectionnés
        /// </summary>
        public ViewCommand ImprimerCommand
        {
            get { return GetValue(ImprimerCommandProperty); }
        }

        /// <summary>
        /// The command is bound to a static handler. e.EntityView gives that handler the module
        /// instance whose fields and properties it uses.
        /// </summary>
        public static readonly ViewBase<ImpressionTPVTicketsFacturesUI>.ViewCommandProperty<ImpressionTPVTicketsFacturesModule> ImprimerCommandProperty = new ViewBase<ImpressionTPVTicketsFacturesUI>.ViewCommandProperty<ImpressionTPVTicketsFacturesModule>("ImprimerCommand", ImprimerCommandProperty_Execute);
        /// <summary>
        /// Runs the whole print: validation, filling empty filter lists, choosing the form, the
        /// dialog, loading the XML data, building the breakdowns, printing, and saving a changed
        /// form as the default. Each stage runs only while the shared BusinessResult is still a
        /// success, and all errors are reported together at the end.
        /// </summary>
        private static void ImprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ImpressionTPVTicketsFacturesModule> e)
        {
            // Every later step merges into this one result and checks IsSuccess, so the first
            // failure skips the remaining stages but still reaches the final report.
            BusinessResult gestionErreurs = new BusinessResult();

            //Contrôler les dates de début et de fin
            GestionCom.TPV.ImpressionTPVRules.ControlerDate(e.EntityView.UpdatingEntity.ImpressionTPVCritereFiltre, gestionErreurs);

            //S'assurer qu'au moins une des 2 cases Ticket ou Facture est cochée
            if (!e.EntityView.FacturesSelectionne && !e.EntityView.TicketsSelectionne && gestionErreurs.IsSuccess)
            {
                // The same violation is attached to both checkboxes so that both are highlighted.
                // It is added only when the date check passed, so a date error and this error are
                // not shown together.
                gestionErreurs.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[TicketsSelectionneProperty.Name].Violations.Add(GestionCom.BusinessErrorKindsGestionCom.ImpressionTicketsFactures.TypeDocumentObligatoire, BusinessViolationLevel.Breaking, GestionCom.BusinessErrorResGestionCom.ImpressionTicketsFactures.TypeDocumentObligatoire);
                gestionErreurs.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[FacturesSelectionneProperty.Name].Violations.Add(GestionCom.BusinessErrorKindsGestionCom.ImpressionTicketsFactures.TypeDocumentObligatoire, BusinessViolationLevel.Breaking, GestionCom.BusinessErrorResGestionCom.ImpressionTicketsFactures.TypeDocumentObligatoire);
            }

            //Au cas où les critères de filtres soient vides, sélectionner tous les sites / sociétés dont l'utilisateur a le droit de visualiser
            if (e.EntityView.ImpressionTPVCritereFiltre.ListeSite.Count == 0 && gestionErreurs.IsSuccess)
            {
                BusinessResult res;
                List<Site> listeSite = e.EntityView.SiteCaisseUIService.DonnerListe(out res).ToList<Site>();
                gestionErreurs.Merge(res);

                foreach (Site site in listeSite)
                {
                    e.EntityView.ImpressionTPVCritereFiltre.ListeSite.Add(site.Id);
                }
            }
            // Same rule for companies: an empty list is replaced by every company the service
            // returns, again written into the filter itself.
            if (e.EntityView.ImpressionTPVCritereFiltre.ListeSociete.Count == 0 && gestionErreurs.IsSuccess)
            {
                BusinessResult res;
                List<Lanlavik.GC.Common.Tiers.EntrepriseFacturante> listeEntFac = e.EntityView.EntrepriseFacturanteUIService.DonnerListe(out res).ToList<Lanlavik.GC.Common.Tiers.EntrepriseFacturante>();
                gestionErreurs.Merge(res);

                foreach (Lanlavik.GC.Common.Tiers.EntrepriseFacturante entFac in listeEntFac)
                {
                    e.EntityView.ImpressionTPVCritereFiltre.ListeSociete.Add(entFac.Id);
                }
            }

            // Nothing is loaded or printed when validation or the list lookups failed.
            if (gestionErreurs.IsSuccess)
            {
                //=====CHARGEMENT======
                using (DocumentRender document = new DocumentRender())
                {
                    // The three handlers are instance methods of the module, so they can reach
                    // infoRetour, dtLstTKFA, dtLstTKFATVA, the ventilation tables and the filter.
                    DataSourceRequestBehavior drb = new DataSourceRequestBehavior();
                    drb.NeedReport += new EventHandler<NeedReportEventArgs>(e.EntityView.RequestBehavior_NeedReport);
                    drb.NeedUniqueFieldsData += new EventHandler<NeedUniqueFieldsDataEventArgs>(e.EntityView.RequestBehavior_NeedUniqueFieldsData);
                    drb.NeedIterationData += new EventHandler<NeedIterationDataEventArgs>(e.EntityView.RequestBehavior_NeedIterationData);
                    document.RequestBehaviors.Add(drb);

                    // Request for the dialog. Its code is filled from the stored site default or
                    // from the fallback constant below.
                    ReportGChoixImpression choixImpression = new ReportGChoixImpression();

                    //Récupérer code ifm : le premier enregistrement parmi :
                    //- dernier enregistrement utilisateur + matériel + site
                    //- dernier enregistrement utilisateur + site
                    //- IfmTPVDefaut de ParamSite
                    BusinessResult res;
                    // The form code is looked up from the default stored for this site and the
                    // ticket-list edition type. The site record is needed for its code.
                    Tiers.Tiers site = e.EntityView.InstanceFor<Tiers.TiersUIService>(Tiers.TiersUIService.DefaultDescription).DonnerElement(e.EntityView.SiteId, out res);
                    gestionErreurs.Merge(res);
                    // Without the site record, the stored default cannot be looked up, and the
                    // fallback below applies.
                    if (gestionErreurs.IsSuccess && site != null)
                    {
                        ParamIFMTPVEntite param = new ParamIFMTPVEntite();
                        param.CodeSite = site.Code;
                        param.TypeEdition = Lanlavik.GC.Common.CommonCst.TPVTypeEdition.Edition_LstTicket;
                        // The returned code may be empty when no default is stored. That case is
                        // handled just after.
                        choixImpression.CodeForme = ImpressionTPVInteropServiceProxy.Instance.ChargerIFMTPVDefaut(param, out res);
                        gestionErreurs.Merge(res);
                    }

                    //Code de forme par défaut si non défini (pas de prise en compte du multi-site)
                    if (gestionErreurs.IsSuccess && string.IsNullOrEmpty(choixImpression.CodeForme))
                    {
                        // Used when no stored default was found. The same constant is NeedReport's
                        // fallback when the dialog returns no code.
                        choixImpression.CodeForme = Lanlavik.GC.Common.CommonCst.CodeForm.CodeForm_TPVListeTicketFacture;
                    }

                    // The form type is fixed to the ticket list. The code is left enabled in the
                    // dialog, so the user can pick another form of that type.
                    choixImpression.TypeForme = Lanlavik.GC.Common.CommonCst.TypForm.TypForm_TPVLstTicket;
                    choixImpression.EstCodeFormeDesactive = false;

                    // infoRetour is kept on the instance because NeedReport and the save step
                    // below read the code the user chose.
                    e.EntityView.infoRetour = ReportGInteropServiceProxy.Instance.OuvrirChoixImpression(choixImpression, out res);
                    gestionErreurs.Merge(res);

                    if (gestionErreurs.IsSuccess)
                    {
                        // When the user cancels, nothing is loaded or printed. The Global
                        // ventilation tables are still disposed after the using block.
                        if (!e.EntityView.infoRetour.Abandon)
                        {
                            //========Récupération du développement selon les critères==========
                            e.EntityView.ChargerDonneesXMLTICKETSFACTURES(out res);
                            // Errors from the interop load are merged. impressionTPVInfoRetour was
                            // assigned by the call even when it returned null.
                            gestionErreurs.Merge(res);

                            // Without an info return there is no folder to read the files from, so
                            // nothing is read or printed.
                            if (gestionErreurs.IsSuccess && e.EntityView.impressionTPVInfoRetour != null)
                            {
                                // The file name is appended to the returned folder, and ref lets
                                // the helper assign the field itself. The detail table is loaded
                                // first because the finally that disposes it wraps every later
                                // step.
                                DataTableHelper.ImportXmlDataReaderFile(ref e.EntityView.dtLstTKFA, e.EntityView.impressionTPVInfoRetour.CheminFichierXML + "\\LstTKFA.XML", true);
                                // Nested try blocks make sure each loaded table is disposed even
                                // if the VAT load, the breakdown build or the print throws.
                                try
                                {
                                    // The VAT rows are loaded in their own try, so the finally
                                    // just below disposes them after printing or on an exception.
                                    DataTableHelper.ImportXmlDataReaderFile(ref e.EntityView.dtLstTKFATVA, e.EntityView.impressionTPVInfoRetour.CheminFichierXML + "\\LstTKFATVA.XML", true);
                                    try
                                    {
                                        // Four-column key ordered by TypeTriEdition: company then
                                        // site for Societe, site then company otherwise, followed
                                        // by rate and VAT code.
                                        DataColumn[] primaryKeyColumns = new DataColumn[4];
                                        if (e.EntityView.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                                        {
                                            primaryKeyColumns[0] = e.EntityView.dtLstTKFATVA.Columns["VentilTVA_SocieteId"];
                                            primaryKeyColumns[1] = e.EntityView.dtLstTKFATVA.Columns["VentilTVA_SiteId"];
                                        }
                                        else
                                        {
                                            primaryKeyColumns[0] = e.EntityView.dtLstTKFATVA.Columns["VentilTVA_SiteId"];
                                            primaryKeyColumns[1] = e.EntityView.dtLstTKFATVA.Columns["VentilTVA_SocieteId"];
                                        }
                                        primaryKeyColumns[2] = e.EntityView.dtLstTKFATVA.Columns["VentilTVA_Taux"];
                                        primaryKeyColumns[3] = e.EntityView.dtLstTKFATVA.Columns["VentilTVA_CodeTVA"];

                                        // Must run after both files are loaded and before
                                        // printing, because the ventilation bands read the six
                                        // tables it fills from dtLstTKFA.
                                        e.EntityView.ConstruireDataTableTemp();

                                        //===========IMPRESSION=============
                                        e.EntityView.formeImpressionIncorrecte = false;
                                        // The email subject uses the same title resource as the
                                        // ZZTITREFORME field.
                                        e.EntityView.infoRetour.TitreEMail = ApplicationResources.Instance.GetString(IMPRESSIONTPVTicketsFactures_RESX + ".FormTitle");

                                        // The registered callbacks read dtLstTKFA, dtLstTKFATVA
                                        // and the ventilation tables. This is why the two source
                                        // tables are disposed only in the finally blocks after
                                        // this call.
                                        ReportGInteropServiceProxy.Instance.ImprimerDocumentVers(document, e.EntityView.infoRetour, out res);
                                        gestionErreurs.Merge(res);
                                    }
                                    finally
                                    {
                                        // Disposed once printing has returned or thrown. The next
                                        // print loads the tables again from new files.
                                        e.EntityView.dtLstTKFATVA.Dispose();
                                    }
                                }
                                finally
                                {
                                    e.EntityView.dtLstTKFA.Dispose();
                                }
                                // Saves the user's choice as the new default form for the site.
                                // This happens when the choice is not empty and differs from the
                                // offered code, no unexpected root band was met, and the site
                                // record was found. Example: offered A and chosen B saves B;
                                // chosen A saves nothing.
                                if (!e.EntityView.formeImpressionIncorrecte &&
                                    site != null &&
                                    !string.IsNullOrEmpty(e.EntityView.infoRetour.CodeForm) &&
                                    StringHelperGc.CompareNullable(choixImpression.CodeForme, e.EntityView.infoRetour.CodeForm) != 0)
                                {
                                    ParamIFMTPVEntite entite = new ParamIFMTPVEntite();
                                    entite.CodeSite = site.Code;
                                    entite.CodeIFM = e.EntityView.infoRetour.CodeForm;
                                    entite.TypeEdition = Lanlavik.GC.Common.CommonCst.TPVTypeEdition.Edition_LstTicket;
                                    // The save uses the same site code and edition type as the
                                    // lookup above, so the next print offers this form first.
                                    ImpressionTPVInteropServiceProxy.Instance.SauverIFMTPVDefaut(entite, out res);
                                    gestionErreurs.Merge(res);
                                }
                            }
                        }
                    }
                }

                // Disposes the Global ventilation tables whenever the print block was entered,
                // including after a cancelled dialog or a failed load, unless an exception escapes
                // the using block.
                e.EntityView.SupprimerDataTablePourVentilation();
            }
            // Reports every violation gathered above, including the checkbox and date errors and
            // any interop failure.
            e.EntityView.CheckBusinessResult(gestionErreurs);
        }
        #endregion
        #region FonctionModules
        /// <summary>
        /// Gérer les événements du moteur d'impression
        /// </summary>
        private void RequestBehavior_NeedReport(object sender, NeedReportEventArgs e)
        {
            // Called by the engine for the form layout. It uses the code chosen in the dialog, or
            // the ticket-list constant when that code is empty, and hands over the stream together
            // with the code as the report name.
            BusinessResult gestionErreurs;

            // Example: a dialog returning an empty or null CodeForm gives the ticket-list
            // constant, the same fallback the print command offers.
            string codeForm = string.IsNullOrEmpty(infoRetour.CodeForm) ? Lanlavik.GC.Common.CommonCst.CodeForm.CodeForm_TPVListeTicketFacture : infoRetour.CodeForm;

            //Charger le fichier contenant le format d'impression
            Stream documentStream;
            // The form is loaded as a stream by type and code, and the type stays fixed to the
            // ticket list.
            documentStream = Lanlavik.GC.Common.Interop.FormImpressionInteropServiceProxy.Instance.ChargerFormImpressionAvecFlux(Lanlavik.GC.Common.CommonCst.TypForm.TypForm_TPVLstTicket, codeForm, out gestionErreurs);

            if (gestionErreurs.IsSuccess)
            {
                e.ReportStream = documentStream;
                e.ReportName = codeForm;
            }
            else
            {
                // The handler has no result value, so a load failure is passed to
                // ThrowBusinessResult, and the report stream is left unset.
                ThrowBusinessResult(gestionErreurs);
            }
        }

        /// <summary>
        /// Gérer les événements du moteur d'impression
        /// </summary>
        private void RequestBehavior_NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
        {
            // Fills the form's single-value fields by name. Names not matched by a case are
            // skipped.
            foreach (FieldData fieldData in e.FieldsData)
            {
                switch (fieldData.Field.Name)
                {
                    #region ZZ
                    case "ZZTITREFORME":
                        // Same resource as the email subject set by the print command.
                        fieldData.Value = ApplicationResources.Instance.GetString(IMPRESSIONTPVTicketsFactures_RESX + ".FormTitle");
                        break;
                    #region Dates / Périodes                    
                    // Picks one of four period titles according to which dates are set. Both dates
                    // give the from-to title with two short dates, only a start gives the from
                    // title, only an end gives the until title, and neither gives the no-period
                    // title. ToShortDateString formats with the current culture.
                    case "ZZDATEOUPERIODE":
                        if (this.ImpressionTPVCritereFiltre.DateDebut.HasValue)
                        {
                            if (this.ImpressionTPVCritereFiltre.DateFin.HasValue)
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString(IMPRESSIONTPVTicketsFactures_RESX + ".TitrePeriodeImpression",
                                    this.ImpressionTPVCritereFiltre.DateDebut.Value.Date.ToShortDateString(),
                                    this.ImpressionTPVCritereFiltre.DateFin.Value.Date.ToShortDateString());
                            }
                            else
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString(IMPRESSIONTPVTicketsFactures_RESX + ".TitrePeriodeImpressionAPartirDu",
                                    this.ImpressionTPVCritereFiltre.DateDebut.Value.Date.ToShortDateString());
                            }
                        }
                        else
                        {
                            if (this.ImpressionTPVCritereFiltre.DateFin.HasValue)
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString(IMPRESSIONTPVTicketsFactures_RESX + ".TitrePeriodeImpressionJusquAu",
                                    this.ImpressionTPVCritereFiltre.DateFin.Value.Date.ToShortDateString());
                            }
                            else
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString(IMPRESSIONTPVTicketsFactures_RESX + ".TitrePeriodeImpressionAucune");
                            }
                        }
                        break;
                    #endregion Dates / Périodes
                    #region Tri1 / Tri2
                    case "ZZTRI1":
                    case "ZZTRI2":
                        // Both column flags come from AlimenterChampsUniquesTRI, which counts the
                        // filter lists and the service lists.
                        fieldData.Value = AlimenterChampsUniquesTRI(fieldData.Field.Name);
                        break;
                    #endregion Tri1 / Tri2
                    #region Edition Multi-Tri
                    case "ZZEDITIONMULTITRI1":
                    case "ZZEDITIONMULTITRI2":
                        // The multi flags count only the filter lists; see
                        // AlimenterChampsUniquesMultiTRI.
                        fieldData.Value = AlimenterChampsUniquesMultiTRI(fieldData.Field.Name);
                        break;
                    #endregion Edition Multi-Tri
                    #region Titres génériques pour les tris
                    case "ZZTRI1_LIBELLE_GENERIQUE":
                    case "ZZTRI2_LIBELLE_GENERIQUE":
                        // The band labels follow the sort, so Tri1 reads as company or as site.
                        fieldData.Value = AlimenterChampsUniquesTRILibelleGenerique(fieldData.Field.Name);
                        break;
                    #endregion Titres génériques pour les tris
                    #region Titre de récapitulatif de ventilation
                    case "ZZTRI1_TITRE_RECAP_VENTIL":
                        // Companies are named for Societe sort, and sites for any other sort
                        // value.
                        if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString(IMPRESSIONTPVTicketsFactures_RESX + ".TitreRecapTicketsFacturesTri1Socie");
                        }
                        else
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString(IMPRESSIONTPVTicketsFactures_RESX + ".TitreRecapTicketsFacturesTri1Site");
                        }
                        break;
                    #endregion
                    #region Taxe sans tva présente.
                    case "ZZPRESENCETAXE":
                        // Reports whether the load found a tax without VAT. Before any load, when
                        // the info is null, the answer is the no code.
                        fieldData.Value = (impressionTPVInfoRetour != null && impressionTPVInfoRetour.PresenceTaxeSansTva ? Lanlavik.GC.Common.CommonCst.CODE_OUI : Lanlavik.GC.Common.CommonCst.CODE_NON);
                        break;
                    #endregion Taxe sans tva présente
                    #endregion ZZ
                }
            }
        }

        /// <summary>
        /// Alimentation des champs "Imprimer ?" qui contrôlent l'affichage des colonnes Tri1 ou Tri2
        /// On alimente consécutivement comme les critères de choix de Sites et Sociétés si les critères sont vides: plusieurs choix possibles
        /// </summary>
        public object AlimenterChampsUniquesTRI(string nomColonne)
        {
            // Each flag is "O" when the filter holds more than one id for that grouping or the
            // service returns more than one entry, and "N" otherwise. Other names or sort values
            // give an empty string. ZZTRI1 counts DonnerListe and ZZTRI2 counts
            // DonnerListeVisible. Example in Societe sort: one selected company but three
            // companies from the service gives "O" for ZZTRI1.
            switch (nomColonne)
            {
                case "ZZTRI1":
                    if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                    {
                        BusinessResult res;
                        if (this.ImpressionTPVCritereFiltre.ListeSociete.Count() > 1 || this.EntrepriseFacturanteUIService.DonnerListe(out res).Count() > 1)
                        {
                            return "O";
                        }
                        else
                        {
                            return "N";
                        }
                    }
                    else if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Site)
                    {
                        BusinessResult res;
                        if (this.ImpressionTPVCritereFiltre.ListeSite.Count() > 1 || this.SiteCaisseUIService.DonnerListe(out res).Count() > 1)
                        {
                            return "O";
                        }
                        else
                        {
                            return "N";
                        }
                    }
                    // Reached when the sort is neither Societe nor Site.
                    return string.Empty;
                case "ZZTRI2":
                    if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                    {
                        BusinessResult res;
                        // In Societe sort the second grouping is the site, so the site list and
                        // the visible sites are counted. Example: two sites in the filter gives
                        // "O" without querying the service, because || stops at the first true
                        // test.
                        if (this.ImpressionTPVCritereFiltre.ListeSite.Count() > 1 || this.SiteCaisseUIService.DonnerListeVisible(out res).Count() > 1)
                        {
                            return "O";
                        }
                        else
                        {
                            return "N";
                        }
                    }
                    else if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Site)
                    {
                        BusinessResult res;
                        // In Site sort the second grouping is the company, counted from the filter
                        // and the visible companies.
                        if (this.ImpressionTPVCritereFiltre.ListeSociete.Count() > 1 || this.EntrepriseFacturanteUIService.DonnerListeVisible(out res).Count() > 1)
                        {
                            return "O";
                        }
                        else
                        {
                            return "N";
                        }
                    }
                    return string.Empty;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Alimentation des champs "Libellé générique" des bandes Tri
        /// </summary>
        public object AlimenterChampsUniquesTRILibelleGenerique(string nomColonne)
        {
            // For Societe sort Tri1 gets the company label and Tri2 the LibelleCaisse label. Any
            // other sort value gives the reverse, and an unknown field name gives an empty string.
            switch (nomColonne)
            {
                case "ZZTRI1_LIBELLE_GENERIQUE":
                    if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                    {
                        return ApplicationResources.Instance.GetString(IMPRESSIONTPVTicketsFactures_RESX + ".LibelleSociete");
                    }
                    else
                    {
                        return ApplicationResources.Instance.GetString(IMPRESSIONTPVTicketsFactures_RESX + ".LibelleCaisse");
                    }
                case "ZZTRI2_LIBELLE_GENERIQUE":
                    if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                    {
                        return ApplicationResources.Instance.GetString(IMPRESSIONTPVTicketsFactures_RESX + ".LibelleCaisse");
                    }
                    else
                    {
                        return ApplicationResources.Instance.GetString(IMPRESSIONTPVTicketsFactures_RESX + ".LibelleSociete");
                    }
            }
            return string.Empty;
        }

        /// <summary>
        /// Alimentation des champs "Imprimer ?" des Titres Sociétés ou Titres Sites
        /// On alimente consécutivement comme les critères de choix de Sites et Sociétés si les critères sont vides => plusieurs choix possibles
        /// </summary>
        public object AlimenterChampsUniquesMultiTRI(string nomColonne)
        {
            // Unlike AlimenterChampsUniquesTRI, only the filter lists are counted. After the print
            // command has filled an empty list with every id, these counts reflect the full lists.
            // Example in Site sort: ListeSite with two ids gives "O" for ZZEDITIONMULTITRI1, and
            // ListeSociete with one id gives "N" for ZZEDITIONMULTITRI2.
            switch (nomColonne)
            {
                case "ZZEDITIONMULTITRI1":
                    if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                    {
                        if (this.ImpressionTPVCritereFiltre.ListeSociete.Count > 1)
                        {
                            return "O";
                        }
                        else
                        {
                            return "N";
                        }
                    }
                    else if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Site)
                    {
                        if (this.ImpressionTPVCritereFiltre.ListeSite.Count > 1)
                        {
                            return "O";
                        }
                        else
                        {
                            return "N";
                        }
                    }
                    // Sort values other than Societe and Site leave the switch and return the
                    // empty string below.
                    break;
                case "ZZEDITIONMULTITRI2":
                    if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                    {
                        if (this.ImpressionTPVCritereFiltre.ListeSite.Count > 1)
                        {
                            return "O";
                        }
                        else
                        {
                            return "N";
                        }
                    }
                    else if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Site)
                    {
                        if (this.ImpressionTPVCritereFiltre.ListeSociete.Count > 1)
                        {
                            return "O";
                        }
                        else
                        {
                            return "N";
                        }
                    }
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Gérer les événements du moteur d'impression
        /// </summary>
        private void RequestBehavior_NeedIterationData(object sender, NeedIterationDataEventArgs e)
        {
            //(Patcher provisoire, il manque des fonctionnalités internes au Moteur d'impression) message d'avertissement si on est pas dans une des pistes définies car cela ne devrait pas arriver
            if (e.Iteration.IsRoot && e.Iteration.Name != "TICKETSFACTURESGLOBAL" && e.Iteration.Name != "TICKETSFACTURESTRI1")
            {
                // The warning is shown at most once per print, because the print command resets
                // the flag and it is set here. The check applies only to root iterations, and
                // nested bands go on to the dispatch below.
                if (formeImpressionIncorrecte == false)
                {
                    DialogBox.Warning(ApplicationResources.Instance.GetString(IMPRESSIONTPVTicketsFactures_RESX + ".formeImpressionIncorrecte"));
                    formeImpressionIncorrecte = true;
                }
                // The unexpected band receives no data source.
                return;
            }

            #region TICKETSFACTURESTRI1
            if (e.Iteration.Name == "TICKETSFACTURESTRI1")
            {
                // The Tri1 band rows come from the filter list of the first grouping, not from the
                // loaded detail rows.
                e.DataSource = new DataTableReader(ChargerDonneesTICKETSFACTURESTRI1());
            }
            #endregion TICKETSFACTURESTRI1
            #region TICKETFACTURESTRI1TRI2
            else if (e.Iteration.Name == "TICKETSFACTURESTRI1TRI2")
            {
                // The Tri1 id is read from the current record of the parent Tri1 band and rebuilt
                // from its text form, so each Tri1Tri2 band lists the second groupings under that
                // one entry.
                e.DataSource = new DataTableReader(AlimentationDataTableTempTICKETSFACTURESTRI1TRI2(new Guid(e.Iteration.ParentIteration.CurrentDataRecord["TicketsFacturesTri1_Tri1Id"].ToString())));
            }
            #endregion TICKETFACTURESTRI1TRI2
            #region TICKETSFACTURESDETAIL
            else if (e.Iteration.Name == "TICKETSFACTURESDETAIL")
            {
                // Both ids come from the current row of the parent Tri1Tri2 band, so the detail
                // lists only the tickets and invoices of that company and site pair.
                e.DataSource = new DataTableReader(this.AlimenterDonneesTICKETSFACTURESDETAIL(this.dtLstTKFA, new Guid(e.Iteration.ParentIteration.CurrentDataRecord["TicketsFacturesTri1Tri2_Tri1Id"].ToString()), new Guid(e.Iteration.ParentIteration.CurrentDataRecord["TicketsFacturesTri1Tri2_Tri2Id"].ToString())));
            }
            #endregion TICKETSFACTURESDETAIL
            #region TICKETSFACTURESGLOBAL
            else if (e.Iteration.Name == "TICKETSFACTURESGLOBAL")
            {
                // The global band gets a one-row table that holds only its title text.
                using (DataTable dtTitreGlobal = new DataTable())
                {
                    dtTitreGlobal.Locale = System.Globalization.CultureInfo.InvariantCulture;

                    DataColumn colonneTitre;
                    using (colonneTitre = new DataColumn())
                    {
                        colonneTitre.DataType = typeof(System.String);
                        colonneTitre.ColumnName = "TicketsFacturesGlobal_Titre";
                        colonneTitre.Unique = false;
                        dtTitreGlobal.Columns.Add(colonneTitre);
                    }

                    DataRow ligneTitre = dtTitreGlobal.NewRow();

                    // The title text is written in the code here and is not read from the resource
                    // set.
                    ligneTitre["TicketsFacturesGlobal_Titre"] = "Récapitulatif global";
                    dtTitreGlobal.Rows.Add(ligneTitre);

                    e.DataSource = new DataTableReader(dtTitreGlobal);
                }
            }
            #endregion TICKETSFACTURESGLOBAL
            #region VENTILATIONTYPEVENTEGLOBAL
            else if (e.Iteration.Name == "VENTILATIONTYPEVENTEGLOBAL")
            {
                // The Global tables already hold one row per sale type or seller. They are passed
                // whole, as a copy sorted by their view.
                e.DataSource = new DataTableReader(dtVentilationTypeVenteGlobal.DefaultView.ToTable());
            }
            #endregion VENTILATIONTYPEVENTEGLOBAL
            #region VENTILATIONVENDEURGLOBAL
            else if (e.Iteration.Name == "VENTILATIONVENDEURGLOBAL")
            {
                e.DataSource = new DataTableReader(dtVentilationVendeurGlobal.DefaultView.ToTable());
            }
            #endregion VENTILATIONVENDEURGLOBAL
            #region VENTILATIONTVA
            else if (e.Iteration.Name == "VENTILATIONTVA")
            {
                // The VAT band can sit under three parents, and the parent's name decides the
                // filter on dtLstTKFATVA: none under the global band, one id under Tri1, and both
                // ids under Tri1Tri2. With no parent, no data source is set.
                if (e.Iteration.ParentIteration != null)
                {
                    if (e.Iteration.ParentIteration.Name == "TICKETSFACTURESGLOBAL")
                    {
                        // Null company and site mean no filter, so this recap sums every VAT row
                        // of the print.
                        e.DataSource = new DataTableReader(AlimentationDataTableTempVENTILATIONTVARECAP(dtLstTKFATVA, null, null));
                    }
                    else if (e.Iteration.ParentIteration.Name == "TICKETSFACTURESTRI1")
                    {
                        // Under Societe the Tri1 id is a company and filters VentilTVA_SocieteId.
                        // Under Site it is a site and filters VentilTVA_SiteId. The other argument
                        // stays null.
                        e.DataSource = new DataTableReader(AlimentationDataTableTempVENTILATIONTVARECAP(
                            dtLstTKFATVA,
                            TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe
                                ? e.Iteration.ParentIteration.DataSource.GetGuid(e.Iteration.ParentIteration.DataSource.GetOrdinal("TicketsFacturesTri1_Tri1Id"))
                                : default(Guid?),
                            TypeTriEdition == TPVCst.TypeTriEditionEnum.Site
                                ? e.Iteration.ParentIteration.DataSource.GetGuid(e.Iteration.ParentIteration.DataSource.GetOrdinal("TicketsFacturesTri1_Tri1Id"))
                                : default(Guid?)
                            ));
                    }
                    // Under Societe the company is Tri1 and the site Tri2, and under Site the
                    // roles swap. Each argument therefore picks the Tri1 or the Tri2 column that
                    // holds a company or a site id. Example in Site sort: the company argument
                    // takes Tri2Id and the site argument takes Tri1Id.
                    if (e.Iteration.ParentIteration.Name == "TICKETSFACTURESTRI1TRI2")
                    {
                        e.DataSource = new DataTableReader(AlimentationDataTableTempVENTILATIONTVARECAP(
                            this.dtLstTKFATVA,
                            TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe
                                ? e.Iteration.ParentIteration.DataSource.GetGuid(e.Iteration.ParentIteration.DataSource.GetOrdinal("TicketsFacturesTri1Tri2_Tri1Id"))
                                : e.Iteration.ParentIteration.DataSource.GetGuid(e.Iteration.ParentIteration.DataSource.GetOrdinal("TicketsFacturesTri1Tri2_Tri2Id")),
                            TypeTriEdition == TPVCst.TypeTriEditionEnum.Site
                                ? e.Iteration.ParentIteration.DataSource.GetGuid(e.Iteration.ParentIteration.DataSource.GetOrdinal("TicketsFacturesTri1Tri2_Tri1Id"))
                                : e.Iteration.ParentIteration.DataSource.GetGuid(e.Iteration.ParentIteration.DataSource.GetOrdinal("TicketsFacturesTri1Tri2_Tri2Id"))
                            ));
                    }
                }
            }
            #endregion VENTILATIONTVA
            #region VENTILATIONVENDEURTRI1TRI2
            else if (e.Iteration.Name == "VENTILATIONVENDEURTRI1TRI2")
            {
                // The seller recap is filtered to the Tri1 and Tri2 pair of the parent band's
                // current row.
                e.DataSource = new DataTableReader(AlimentationDataTableTempVENTILATIONVENDEURRECAP(this.dtVentilationVendeurTri1Tri2, e.Iteration.ParentIteration.DataSource.GetGuid(e.Iteration.ParentIteration.DataSource.GetOrdinal("TicketsFacturesTri1Tri2_Tri1Id")), e.Iteration.ParentIteration.DataSource.GetGuid(e.Iteration.ParentIteration.DataSource.GetOrdinal("TicketsFacturesTri1Tri2_Tri2Id"))));
            }
            #endregion VENTILATIONVENDEURTRI1TRI2
            #region VENTILATIONTYPEVENTETRI1TRI2
            else if (e.Iteration.Name == "VENTILATIONTYPEVENTETRI1TRI2")
            {
                // The sale-type recap is filtered to the same Tri1 and Tri2 pair.
                e.DataSource = new DataTableReader(AlimentationDataTableTempVENTILATIONTYPEVENTERECAP(dtVentilationTypeVenteTri1Tri2, e.Iteration.ParentIteration.DataSource.GetGuid(e.Iteration.ParentIteration.DataSource.GetOrdinal("TicketsFacturesTri1Tri2_Tri1Id")), e.Iteration.ParentIteration.DataSource.GetGuid(e.Iteration.ParentIteration.DataSource.GetOrdinal("TicketsFacturesTri1Tri2_Tri2Id"))));
            }
            #endregion VENTILATIONTYPEVENTETRI1TRI2
            #region VENTILATIONTYPEVENTETRI1
            else if (e.Iteration.Name == "VENTILATIONTYPEVENTETRI1")
            {
                // Only the Tri1 id is known here. tri2Id must stay null because the Tri1 table has
                // no Tri2 column to filter on.
                e.DataSource = new DataTableReader(AlimentationDataTableTempVENTILATIONTYPEVENTERECAP(dtVentilationTypeVenteTri1, e.Iteration.ParentIteration.DataSource.GetGuid(e.Iteration.ParentIteration.DataSource.GetOrdinal("TicketsFacturesTri1_Tri1Id")), null));
            }
            #endregion
            #region VENTILATIONVENDEURTRI1
            else if (e.Iteration.Name == "VENTILATIONVENDEURTRI1")
            {
                // The seller recap under Tri1 follows the same rule: one id, and null for the
                // second.
                e.DataSource = new DataTableReader(AlimentationDataTableTempVENTILATIONVENDEURRECAP(this.dtVentilationVendeurTri1, e.Iteration.ParentIteration.DataSource.GetGuid(e.Iteration.ParentIteration.DataSource.GetOrdinal("TicketsFacturesTri1_Tri1Id")), null));
            }
            #endregion VENTILATIONVENDEURTRI1
        }

        /// <summary>
        /// Récupération des données TICKETSFACTURESTRI1
        /// </summary>
        /// <returns>DataTable</returns>
        private DataTable ChargerDonneesTICKETSFACTURESTRI1()
        {
            // Builds the Tri1 band with one row per id in the filter list of the first grouping,
            // holding label, id, code and recap title, sorted by label. An empty list, or a sort
            // value other than Societe or Site, gives an empty table.
            using (DataTable dtReport = new DataTable())
            {
                dtReport.Locale = System.Globalization.CultureInfo.InvariantCulture;

                DataColumn[] primaryKeyColumns = new DataColumn[1];
                DataColumn newColumn;

                newColumn = new DataColumn();
                newColumn.DataType = typeof(System.String);
                newColumn.ColumnName = "TicketsFacturesTri1_Tri1";
                newColumn.Unique = false;
                dtReport.Columns.Add(newColumn);
                primaryKeyColumns[0] = newColumn;

                newColumn = new DataColumn();
                newColumn.DataType = typeof(System.Guid);
                newColumn.ColumnName = "TicketsFacturesTri1_Tri1Id";
                newColumn.Unique = false;
                dtReport.Columns.Add(newColumn);

                newColumn = new DataColumn();
                newColumn.DataType = typeof(System.String);
                newColumn.ColumnName = "TicketsFacturesTri1_Tri1Code";
                newColumn.Unique = false;
                dtReport.Columns.Add(newColumn);

                newColumn = new DataColumn();
                newColumn.DataType = typeof(System.String);
                newColumn.ColumnName = "TicketsFacturesTri1_TitreRecapVentil";
                newColumn.Unique = false;
                dtReport.Columns.Add(newColumn);

                // With the label as primary key, a second entry with the same label makes Rows.Add
                // throw a ConstraintException.
                dtReport.PrimaryKey = primaryKeyColumns;

                dtReport.DefaultView.Sort = "TicketsFacturesTri1_Tri1";
                dtReport.DefaultView.ApplyDefaultSort = true;

                if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                {
                    // The print command has filled an empty list beforehand, so this list is
                    // normally non-empty here.
                    if (this.ImpressionTPVCritereFiltre.ListeSociete.Any() == true) // Choix explicite des sociétés
                    {
                        for (int i = 0; i < this.ImpressionTPVCritereFiltre.ListeSociete.Count(); i++)
                        {
                            DataRow drReport = dtReport.NewRow();
                            BusinessResult res;
                            Lanlavik.GC.Common.Tiers.EntrepriseFacturante societe = this.EntrepriseFacturanteUIService.DonnerElement(this.ImpressionTPVCritereFiltre.ListeSociete[i], out res);

                            // Company label and dossier code come from the company record. The
                            // recap title is formatted with the label just stored.
                            drReport["TicketsFacturesTri1_Tri1"] = Lanlavik.GC.Common.Tiers.EntrepriseFacturanteRules.DonnerRaisonSociale(societe);
                            drReport["TicketsFacturesTri1_Tri1Code"] = res.IsSuccess ? societe.Dossier.Code : string.Empty;
                            drReport["TicketsFacturesTri1_TitreRecapVentil"] = ApplicationResources.Instance.GetString(IMPRESSIONTPVTicketsFactures_RESX + ".TitreRecapTicketsFacturesTri1SiTri1Socie", drReport["TicketsFacturesTri1_Tri1"]);
                            // On a failed lookup the code is empty and the id is Guid.Empty. The
                            // result is passed to ThrowBusinessResult before the row is added.
                            drReport["TicketsFacturesTri1_Tri1Id"] = res.IsSuccess ? societe.Id : Guid.Empty;
                            ThrowBusinessResult(res);

                            dtReport.Rows.Add(drReport);
                        }
                    }
                }
                else if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Site)
                {
                    if (this.ImpressionTPVCritereFiltre.ListeSite.Any() == true) // Choix explicite des sites
                    {
                        for (int i = 0; i < this.ImpressionTPVCritereFiltre.ListeSite.Count(); i++)
                        {
                            DataRow drReport = dtReport.NewRow();
                            BusinessResult res;
                            // Each of the three lookups fetches the same site again. res keeps the
                            // result of the last one, which is what ThrowBusinessResult receives.
                            drReport["TicketsFacturesTri1_Tri1"] = this.SiteCaisseUIService.DonnerElement(this.ImpressionTPVCritereFiltre.ListeSite[i], out res).Nom;
                            drReport["TicketsFacturesTri1_Tri1Code"] = this.SiteCaisseUIService.DonnerElement(this.ImpressionTPVCritereFiltre.ListeSite[i], out res).Code;
                            drReport["TicketsFacturesTri1_TitreRecapVentil"] = ApplicationResources.Instance.GetString(IMPRESSIONTPVTicketsFactures_RESX + ".TitreRecapTicketsFacturesTri1SiTri1Site", drReport["TicketsFacturesTri1_Tri1"]);
                            drReport["TicketsFacturesTri1_Tri1Id"] = this.SiteCaisseUIService.DonnerElement(this.ImpressionTPVCritereFiltre.ListeSite[i], out res).Id;
                            ThrowBusinessResult(res);
                            dtReport.Rows.Add(drReport);
                        }
                    }
                }

                // ToTable returns a new table in the view's order. The returned rows therefore do
                // not depend on dtReport, which is disposed at the end of the using block.
                return dtReport.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// Récupération des données TICKETSFACTURESTRI1TRI2
        /// </summary>
        /// <param name="tri1Id">id</param>
        private DataTable AlimentationDataTableTempTICKETSFACTURESTRI1TRI2(Guid tri1Id)
        {
            // Builds the Tri1Tri2 band for one Tri1 id. It scans the detail rows, keeps those
            // whose Tri1 id matches, and adds one row per distinct Tri2 id with names, codes and a
            // combined title. The rows are then returned sorted by Tri2 code.
            using (DataTable dtReportTicketsFacturesTri1Tri2 = new DataTable())
            {
                dtReportTicketsFacturesTri1Tri2.Locale = System.Globalization.CultureInfo.InvariantCulture;

                DataColumn newColumn;
                // The key starts on Tri2Id so that Rows.Find can skip Tri2 ids already added. It
                // is moved to Tri2Code once the scan is done.
                DataColumn[] primaryKeyColumns = new DataColumn[1];

                newColumn = new DataColumn();
                newColumn.DataType = typeof(System.String);
                newColumn.ColumnName = "TicketsFacturesTri1Tri2_Tri1Code";
                newColumn.Unique = false;
                dtReportTicketsFacturesTri1Tri2.Columns.Add(newColumn);

                newColumn = new DataColumn();
                newColumn.DataType = typeof(System.String);
                newColumn.ColumnName = "TicketsFacturesTri1Tri2_Tri1";
                newColumn.Unique = false;
                dtReportTicketsFacturesTri1Tri2.Columns.Add(newColumn);

                newColumn = new DataColumn();
                newColumn.DataType = typeof(System.Guid);
                newColumn.ColumnName = "TicketsFacturesTri1Tri2_Tri1Id";
                newColumn.Unique = false;
                dtReportTicketsFacturesTri1Tri2.Columns.Add(newColumn);

                newColumn = new DataColumn();
                newColumn.DataType = typeof(System.String);
                newColumn.ColumnName = "TicketsFacturesTri1Tri2_Tri2";
                newColumn.Unique = false;
                dtReportTicketsFacturesTri1Tri2.Columns.Add(newColumn);

                newColumn = new DataColumn();
                newColumn.DataType = typeof(System.Guid);
                newColumn.ColumnName = "TicketsFacturesTri1Tri2_Tri2Id";
                newColumn.Unique = false;
                dtReportTicketsFacturesTri1Tri2.Columns.Add(newColumn);
                primaryKeyColumns[0] = newColumn;

                newColumn = new DataColumn();
                newColumn.DataType = typeof(System.String);
                newColumn.ColumnName = "TicketsFacturesTri1Tri2_Tri2Code";
                newColumn.Unique = false;
                dtReportTicketsFacturesTri1Tri2.Columns.Add(newColumn);

                newColumn = new DataColumn();
                newColumn.DataType = typeof(System.String);
                newColumn.ColumnName = "TicketsFacturesTri1Tri2_Titre";
                newColumn.Unique = false;
                dtReportTicketsFacturesTri1Tri2.Columns.Add(newColumn);

                dtReportTicketsFacturesTri1Tri2.PrimaryKey = primaryKeyColumns;

                // dtLstTKFA must be loaded; the print command loads it before printing starts.
                foreach (DataRow dr in dtLstTKFA.Rows)
                {
                    Guid tri1IdLigne;
                    Guid tri2IdLigne;
                    // Societe sort reads the company as Tri1 and the site as Tri2. The else branch
                    // covers every other sort value with the reverse.
                    if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                    {
                        tri1IdLigne = new Guid(dr["TicketsFacturesDetail_SocieteId"].ToString());
                        tri2IdLigne = new Guid(dr["TicketsFacturesDetail_SiteId"].ToString());
                    }
                    else
                    {
                        tri2IdLigne = new Guid(dr["TicketsFacturesDetail_SocieteId"].ToString());
                        tri1IdLigne = new Guid(dr["TicketsFacturesDetail_SiteId"].ToString());
                    }
                    // Example in Societe sort: detail rows (C1,S1), (C1,S1), (C1,S2) and (C2,S1)
                    // with tri1Id C1 give two rows, S1 and S2. The repeated S1 is found by Find,
                    // and C2 does not match.
                    if (Lanlavik.GuidHelper.IsEqual(tri1IdLigne, tri1Id) && dtReportTicketsFacturesTri1Tri2.Rows.Find(tri2IdLigne) == null)
                    {
                        DataRow newRow;
                        BusinessResult gestionErreurs;

                        if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                        {
                            newRow = dtReportTicketsFacturesTri1Tri2.NewRow();
                            Lanlavik.GC.Common.Tiers.EntrepriseFacturante ent = this.EntrepriseFacturanteUIService.DonnerElement(tri1Id, out gestionErreurs);
                            // The title joins the two names with " / ", company first under
                            // Societe.
                            newRow["TicketsFacturesTri1Tri2_Titre"] = Lanlavik.GC.Common.Tiers.EntrepriseFacturanteRules.DonnerRaisonSociale(ent) + " / " + this.SiteCaisseUIService.DonnerElement(tri2IdLigne, out gestionErreurs).Nom;
                            newRow["TicketsFacturesTri1Tri2_Tri1Id"] = tri1Id;
                            newRow["TicketsFacturesTri1Tri2_Tri1"] = Lanlavik.GC.Common.Tiers.EntrepriseFacturanteRules.DonnerRaisonSociale(ent);
                            newRow["TicketsFacturesTri1Tri2_Tri1Code"] = gestionErreurs.IsSuccess ? ent.Dossier.Code : string.Empty;
                            newRow["TicketsFacturesTri1Tri2_Tri2"] = this.SiteCaisseUIService.DonnerElement(tri2IdLigne, out gestionErreurs).Nom;
                            newRow["TicketsFacturesTri1Tri2_Tri2Id"] = tri2IdLigne;
                            newRow["TicketsFacturesTri1Tri2_Tri2Code"] = this.SiteCaisseUIService.DonnerElement(tri2IdLigne, out gestionErreurs).Code;
                            dtReportTicketsFacturesTri1Tri2.Rows.Add(newRow);
                        }
                        else
                        {
                            newRow = dtReportTicketsFacturesTri1Tri2.NewRow();
                            // Same row with the roles reversed: the Tri1 id is a site and the Tri2
                            // id a company, so the title puts the site first.
                            Lanlavik.GC.Common.Tiers.EntrepriseFacturante ent = this.EntrepriseFacturanteUIService.DonnerElement(tri2IdLigne, out gestionErreurs);
                            newRow["TicketsFacturesTri1Tri2_Titre"] = this.SiteCaisseUIService.DonnerElement(tri1Id, out gestionErreurs).Nom + " / " + Lanlavik.GC.Common.Tiers.EntrepriseFacturanteRules.DonnerRaisonSociale(ent);
                            newRow["TicketsFacturesTri1Tri2_Tri1Id"] = tri1Id;
                            newRow["TicketsFacturesTri1Tri2_Tri1"] = this.SiteCaisseUIService.DonnerElement(tri1Id, out gestionErreurs).Nom;
                            newRow["TicketsFacturesTri1Tri2_Tri1Code"] = this.SiteCaisseUIService.DonnerElement(tri1Id, out gestionErreurs).Code;
                            newRow["TicketsFacturesTri1Tri2_Tri2"] = Lanlavik.GC.Common.Tiers.EntrepriseFacturanteRules.DonnerRaisonSociale(ent);
                            newRow["TicketsFacturesTri1Tri2_Tri2Code"] = gestionErreurs.IsSuccess ? ent.Dossier.Code : string.Empty;
                            newRow["TicketsFacturesTri1Tri2_Tri2Id"] = tri2IdLigne;
                            dtReportTicketsFacturesTri1Tri2.Rows.Add(newRow);
                        }
                    }
                }

                // After the scan the key moves to the Tri2 code, and the view sorts by it.
                // Example: codes B02 and A01 come out A01 then B02, whatever the order of the
                // detail rows.
                primaryKeyColumns[0] = dtReportTicketsFacturesTri1Tri2.Columns["TicketsFacturesTri1Tri2_Tri2Code"];
                dtReportTicketsFacturesTri1Tri2.PrimaryKey = primaryKeyColumns;

                dtReportTicketsFacturesTri1Tri2.DefaultView.Sort = "TicketsFacturesTri1Tri2_Tri2Code";
                dtReportTicketsFacturesTri1Tri2.DefaultView.ApplyDefaultSort = true;

                return dtReportTicketsFacturesTri1Tri2.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// Récupération et alimentation  des données TICKETSFACTURESDETAIL
        /// </summary>
        private DataTable AlimenterDonneesTICKETSFACTURESDETAIL(DataTable dtSource, Guid? tri1Id, Guid? tri2Id)
        {
            // Builds the detail band. It copies the source schema, keeps the rows matching the
            // given ids, and returns them sorted by date then number.
            using (DataTable dtReport = new DataTable())
            {
                dtReport.Locale = System.Globalization.CultureInfo.InvariantCulture;

                DataColumn newColumn;
                // The copy takes name, type and uniqueness from each source column. The table key
                // is set separately just below.
                foreach (DataColumn colonne in dtSource.Columns)
                {
                    using (newColumn = new DataColumn())
                    {
                        newColumn.ColumnName = colonne.ColumnName;
                        newColumn.DataType = colonne.DataType;
                        newColumn.Unique = colonne.Unique;
                        dtReport.Columns.Add(newColumn);
                    }
                }

                // Date plus number is the key. Two matching source rows with the same pair make
                // Rows.Add throw a ConstraintException.
                DataColumn[] primaryKeyColumns = new DataColumn[2];
                primaryKeyColumns[0] = dtReport.Columns["TicketsFacturesDetail_Date"];
                primaryKeyColumns[1] = dtReport.Columns["TicketsFacturesDetail_NumTKFA"];
                dtReport.PrimaryKey = primaryKeyColumns;

                dtReport.DefaultView.Sort = "TicketsFacturesDetail_Date, TicketsFacturesDetail_NumTKFA";
                dtReport.DefaultView.ApplyDefaultSort = true;

                Guid? societeId;
                Guid? siteId;
                // The Tri ids are mapped back to company and site by the sort. A null id means no
                // filter on that column.
                if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
                {
                    societeId = tri1Id;
                    siteId = tri2Id;
                }
                else
                {
                    societeId = tri2Id;
                    siteId = tri1Id;
                }

                foreach (DataRow dr in dtSource.Rows)
                {
                    // Example in Societe sort with tri1Id C1 and tri2Id S2: only rows whose
                    // company is C1 and whose site is S2 are kept. Passing null for both would
                    // keep every row.
                    if ((societeId.HasValue == false || Lanlavik.GuidHelper.IsEqual(societeId, new Guid(dr["TicketsFacturesDetail_SocieteId"].ToString()))) && (siteId.HasValue == false || Lanlavik.GuidHelper.IsEqual(siteId, new Guid(dr["TicketsFacturesDetail_SiteId"].ToString()))))
                    {
                        DataRow newRow = dtReport.NewRow();
                        // Only these eight columns are copied. The ids, sale type and any other
                        // source columns stay empty in the band rows.
                        newRow["TicketsFacturesDetail_Date"] = dr["TicketsFacturesDetail_Date"];
                        newRow["TicketsFacturesDetail_NumTKFA"] = dr["TicketsFacturesDetail_NumTKFA"];
                        newRow["TicketsFacturesDetail_Vendeur"] = dr["TicketsFacturesDetail_Vendeur"];
                        newRow["TicketsFacturesDetail_NomClient"] = dr["TicketsFacturesDetail_NomClient"];
                        newRow["TicketsFacturesDetail_CodeCli"] = dr["TicketsFacturesDetail_CodeCli"];
                        newRow["TicketsFacturesDetail_NetHT"] = dr["TicketsFacturesDetail_NetHT"];
                        newRow["TicketsFacturesDetail_TVA"] = dr["TicketsFacturesDetail_TVA"];
                        newRow["TicketsFacturesDetail_TTC"] = dr["TicketsFacturesDetail_TTC"];
                        dtReport.Rows.Add(newRow);
                    }
                }

                // The sorted copy returned by ToTable is what the engine reads.
                return dtReport.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// Charger la liste des tickets et factures selon les critères
        /// </summary>
        private void ChargerDonneesXMLTICKETSFACTURES(out BusinessResult gestionErreurs)
        {
            // Builds the load request from the filter: dates, checkbox flags, and company and site
            // ids wrapped in containers. The interop result is stored in impressionTPVInfoRetour,
            // and its errors are returned through the out parameter.
            ImpressionTPVParam tPVParam = new ImpressionTPVParam();

            // A missing date is sent as the interop null date constant, not as null.
            tPVParam.DateDebut = ((ImpressionTPVEncaissementUI)this.UpdatingEntity).ImpressionTPVCritereFiltre.DateDebut ?? Lanlavik.GC.Common.Interop.InteropHelper.DELPHI_DATETIME_NULL;
            tPVParam.DateFin = ((ImpressionTPVEncaissementUI)this.UpdatingEntity).ImpressionTPVCritereFiltre.DateFin ?? Lanlavik.GC.Common.Interop.InteropHelper.DELPHI_DATETIME_NULL;

            // The flags copy the two checkboxes, which the print command has checked are not both
            // false.
            if (this.FacturesSelectionne == true)
            {
                tPVParam.Factures = true;
            }
            else
            {
                tPVParam.Factures = false;
            }

            if (this.TicketsSelectionne == true)
            {
                tPVParam.Tickets = true;
            }
            else
            {
                tPVParam.Tickets = false;
            }

            // The containers start empty and are filled from the filter lists. The print command
            // has already filled those lists if they were empty.
            tPVParam.Societes = new GuidCollectionContainer();
            tPVParam.Sites = new GuidCollectionContainer();

            foreach (Guid societe in ((ImpressionTPVEncaissementUI)this.UpdatingEntity).ImpressionTPVCritereFiltre.ListeSociete)
            {
                tPVParam.Societes.Items.Add(new GuidContainer { GuidId = societe });
            }
            foreach (Guid site in ((ImpressionTPVEncaissementUI)this.UpdatingEntity).ImpressionTPVCritereFiltre.ListeSite)
            {
                tPVParam.Sites.Items.Add(new GuidContainer { GuidId = site });
            }

            // The caller checks the returned errors and a null result before reading the files
            // from CheminFichierXML.
            impressionTPVInfoRetour = ImpressionTPVInteropServiceProxy.Instance.ChargerLstTicketsFactures(tPVParam, out gestionErreurs);
        }

        /// <summary>
        /// Construction des DataTable temporaires utilisés pour la ventilation.
        /// </summary>
        private void ConstruireDataTableTemp()
        {
            // The tables keep their schemas across prints. Clear drops the previous print's rows,
            // so totals from two prints are not added together.
            this.dtVentilationTypeVenteTri1.Clear();
            this.dtVentilationTypeVenteTri1Tri2.Clear();
            this.dtVentilationTypeVenteGlobal.Clear();

            this.dtVentilationVendeurTri1.Clear();
            this.dtVentilationVendeurTri1Tri2.Clear();
            this.dtVentilationVendeurGlobal.Clear();

            // Each detail row is added to all six tables. Example: rows TK 10, TK 5 and FA 20, all
            // for company C1 under Societe, give Global rows TK with quantity 2 and NetHT 15 and
            // FA with quantity 1 and NetHT 20. The Tri1 table holds the same figures under C1.
            foreach (DataRow dr in dtLstTKFA.Rows)
            {
                ConstruireDataTableTempVENTILATIONTYPEVENTE(dr, dtVentilationTypeVenteTri1, ProfondeurTri.Tri1);
                ConstruireDataTableTempVENTILATIONTYPEVENTE(dr, dtVentilationTypeVenteTri1Tri2, ProfondeurTri.Tri1Tri2);
                ConstruireDataTableTempVENTILATIONTYPEVENTE(dr, dtVentilationTypeVenteGlobal, ProfondeurTri.Global);

                ConstruireDataTableTempVENTILATIONVENDEUR(dr, dtVentilationVendeurTri1, ProfondeurTri.Tri1);
                ConstruireDataTableTempVENTILATIONVENDEUR(dr, dtVentilationVendeurTri1Tri2, ProfondeurTri.Tri1Tri2);
                ConstruireDataTableTempVENTILATIONVENDEUR(dr, dtVentilationVendeurGlobal, ProfondeurTri.Global);
            }
        }

        /// <summary>
        /// Création des tables temporaires qui alimentent les sous-états de ventilations.
        /// </summary>
        private void CreerDataTablePourVentilation()
        {
            #region Ventilation par Type de Vente
            // Defines the six ventilation schemas once. Quantities are Int32 and amounts Double,
            // which are the types the accumulation code unboxes. primaryKeyColumns gets a new
            // array before each table is built.
            DataColumn newColumn;
            DataColumn[] primaryKeyColumns = new DataColumn[1];

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = System.Type.GetType("System.String");
                newColumn.ColumnName = "VentilTypVente_Type";
                newColumn.Unique = false;
                dtVentilationTypeVenteGlobal.Columns.Add(newColumn);
                primaryKeyColumns[0] = newColumn;
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = System.Type.GetType("System.Int32");
                newColumn.ColumnName = "VentilTypVente_Qte";
                newColumn.Unique = false;
                dtVentilationTypeVenteGlobal.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = System.Type.GetType("System.Double");
                newColumn.ColumnName = "VentilTypVente_MontantNetHT";
                newColumn.Unique = false;
                dtVentilationTypeVenteGlobal.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = System.Type.GetType("System.Double");
                newColumn.ColumnName = "VentilTypVente_MontantTVA";
                newColumn.Unique = false;
                dtVentilationTypeVenteGlobal.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = System.Type.GetType("System.Double");
                newColumn.ColumnName = "VentilTypVente_MontantTTC";
                newColumn.Unique = false;
                dtVentilationTypeVenteGlobal.Columns.Add(newColumn);
            }

            // The Global sale-type table is keyed and sorted on the type alone.
            dtVentilationTypeVenteGlobal.PrimaryKey = primaryKeyColumns;

            dtVentilationTypeVenteGlobal.DefaultView.Sort = "VentilTypVente_Type";
            dtVentilationTypeVenteGlobal.DefaultView.ApplyDefaultSort = true;




            // Tri1 table with key (Tri1Id, Type). ConstruireDataTableTempVENTILATIONTYPEVENTE
            // passes its Rows.Find values in this same order.
            primaryKeyColumns = new DataColumn[2];

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Guid);
                newColumn.ColumnName = "VentilTypVente_Tri1Id";
                newColumn.Unique = false;
                dtVentilationTypeVenteTri1.Columns.Add(newColumn);
                primaryKeyColumns[0] = newColumn;
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.String);
                newColumn.ColumnName = "VentilTypVente_Type";
                newColumn.Unique = false;
                dtVentilationTypeVenteTri1.Columns.Add(newColumn);
                primaryKeyColumns[1] = newColumn;
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Int32);
                newColumn.ColumnName = "VentilTypVente_Qte";
                newColumn.Unique = false;
                dtVentilationTypeVenteTri1.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Double);
                newColumn.ColumnName = "VentilTypVente_MontantNetHT";
                newColumn.Unique = false;
                dtVentilationTypeVenteTri1.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Double);
                newColumn.ColumnName = "VentilTypVente_MontantTVA";
                newColumn.Unique = false;
                dtVentilationTypeVenteTri1.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = System.Type.GetType("System.Double");
                newColumn.ColumnName = "VentilTypVente_MontantTTC";
                newColumn.Unique = false;
                dtVentilationTypeVenteTri1.Columns.Add(newColumn);
            }

            dtVentilationTypeVenteTri1.PrimaryKey = primaryKeyColumns;

            dtVentilationTypeVenteTri1.DefaultView.Sort = "VentilTypVente_Tri1Id, VentilTypVente_Type";
            dtVentilationTypeVenteTri1.DefaultView.ApplyDefaultSort = true;




            // Tri1Tri2 table with key (Tri1Id, Tri2Id, Type). The Find call passes values in this
            // order, so the column order of the key must match it.
            primaryKeyColumns = new DataColumn[3];

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Guid);
                newColumn.ColumnName = "VentilTypVente_Tri1Id";
                newColumn.Unique = false;
                primaryKeyColumns[0] = newColumn;
                dtVentilationTypeVenteTri1Tri2.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Guid);
                newColumn.ColumnName = "VentilTypVente_Tri2Id";
                newColumn.Unique = false;
                primaryKeyColumns[1] = newColumn;
                dtVentilationTypeVenteTri1Tri2.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.String);
                newColumn.ColumnName = "VentilTypVente_Type";
                newColumn.Unique = false;
                primaryKeyColumns[2] = newColumn;
                dtVentilationTypeVenteTri1Tri2.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = System.Type.GetType("System.Int32");
                newColumn.ColumnName = "VentilTypVente_Qte";
                newColumn.Unique = false;
                dtVentilationTypeVenteTri1Tri2.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = System.Type.GetType("System.Double");
                newColumn.ColumnName = "VentilTypVente_MontantNetHT";
                newColumn.Unique = false;
                dtVentilationTypeVenteTri1Tri2.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = System.Type.GetType("System.Double");
                newColumn.ColumnName = "VentilTypVente_MontantTVA";
                newColumn.Unique = false;
                dtVentilationTypeVenteTri1Tri2.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = System.Type.GetType("System.Double");
                newColumn.ColumnName = "VentilTypVente_MontantTTC";
                newColumn.Unique = false;
                dtVentilationTypeVenteTri1Tri2.Columns.Add(newColumn);
            }

            dtVentilationTypeVenteTri1Tri2.PrimaryKey = primaryKeyColumns;

            dtVentilationTypeVenteTri1Tri2.DefaultView.Sort = "VentilTypVente_Tri1Id, VentilTypVente_Tri2Id, VentilTypVente_Type";
            dtVentilationTypeVenteTri1Tri2.DefaultView.ApplyDefaultSort = true;
            #endregion

            #region Ventilation par Vendeur
            // The seller tables mirror the sale-type ones, with the seller name in place of the
            // type.
            primaryKeyColumns = new DataColumn[1];

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.String);
                newColumn.ColumnName = "VentilVendeur_Nom";
                newColumn.Unique = false;
                dtVentilationVendeurGlobal.Columns.Add(newColumn);
                primaryKeyColumns[0] = newColumn;
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Int32);
                newColumn.ColumnName = "VentilVendeur_Qte";
                newColumn.Unique = false;
                dtVentilationVendeurGlobal.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Double);
                newColumn.ColumnName = "VentilVendeur_MontantNetHT";
                newColumn.Unique = false;
                dtVentilationVendeurGlobal.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Double);
                newColumn.ColumnName = "VentilVendeur_MontantTVA";
                newColumn.Unique = false;
                dtVentilationVendeurGlobal.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Double);
                newColumn.ColumnName = "VentilVendeur_MontantTTC";
                newColumn.Unique = false;
                dtVentilationVendeurGlobal.Columns.Add(newColumn);
            }

            dtVentilationVendeurGlobal.PrimaryKey = primaryKeyColumns;

            dtVentilationVendeurGlobal.DefaultView.Sort = "VentilVendeur_Nom";
            dtVentilationVendeurGlobal.DefaultView.ApplyDefaultSort = true;




            // Tri1 seller table with key (Tri1Id, Nom), the order used by
            // ConstruireDataTableTempVENTILATIONVENDEUR.
            primaryKeyColumns = new DataColumn[2];

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Guid);
                newColumn.ColumnName = "VentilVendeur_Tri1Id";
                newColumn.Unique = false;
                dtVentilationVendeurTri1.Columns.Add(newColumn);
                primaryKeyColumns[0] = newColumn;
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.String);
                newColumn.ColumnName = "VentilVendeur_Nom";
                newColumn.Unique = false;
                dtVentilationVendeurTri1.Columns.Add(newColumn);
                primaryKeyColumns[1] = newColumn;
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Int32);
                newColumn.ColumnName = "VentilVendeur_Qte";
                newColumn.Unique = false;
                dtVentilationVendeurTri1.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Double);
                newColumn.ColumnName = "VentilVendeur_MontantNetHT";
                newColumn.Unique = false;
                dtVentilationVendeurTri1.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Double);
                newColumn.ColumnName = "VentilVendeur_MontantTVA";
                newColumn.Unique = false;
                dtVentilationVendeurTri1.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Double);
                newColumn.ColumnName = "VentilVendeur_MontantTTC";
                newColumn.Unique = false;
                dtVentilationVendeurTri1.Columns.Add(newColumn);
            }

            dtVentilationVendeurTri1.PrimaryKey = primaryKeyColumns;

            dtVentilationVendeurTri1.DefaultView.Sort = "VentilVendeur_Tri1Id, VentilVendeur_Nom ";
            dtVentilationVendeurTri1.DefaultView.ApplyDefaultSort = true;




            // Tri1Tri2 seller table with key (Tri1Id, Tri2Id, Nom), matching the three-value Find
            // in the seller builder.
            primaryKeyColumns = new DataColumn[3];

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Guid);
                newColumn.ColumnName = "VentilVendeur_Tri1Id";
                newColumn.Unique = false;
                primaryKeyColumns[0] = newColumn;
                dtVentilationVendeurTri1Tri2.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Guid);
                newColumn.ColumnName = "VentilVendeur_Tri2Id";
                newColumn.Unique = false;
                primaryKeyColumns[1] = newColumn;
                dtVentilationVendeurTri1Tri2.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.String);
                newColumn.ColumnName = "VentilVendeur_Nom";
                newColumn.Unique = false;
                primaryKeyColumns[2] = newColumn;
                dtVentilationVendeurTri1Tri2.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Int32);
                newColumn.ColumnName = "VentilVendeur_Qte";
                newColumn.Unique = false;
                dtVentilationVendeurTri1Tri2.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Double);
                newColumn.ColumnName = "VentilVendeur_MontantNetHT";
                newColumn.Unique = false;
                dtVentilationVendeurTri1Tri2.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Double);
                newColumn.ColumnName = "VentilVendeur_MontantTVA";
                newColumn.Unique = false;
                dtVentilationVendeurTri1Tri2.Columns.Add(newColumn);
            }

            using (newColumn = new DataColumn())
            {
                newColumn.DataType = typeof(System.Double);
                newColumn.ColumnName = "VentilVendeur_MontantTTC";
                newColumn.Unique = false;
                dtVentilationVendeurTri1Tri2.Columns.Add(newColumn);
            }

            dtVentilationVendeurTri1Tri2.PrimaryKey = primaryKeyColumns;

            dtVentilationVendeurTri1Tri2.DefaultView.Sort = "VentilVendeur_Tri1Id, VentilVendeur_Tri2Id, VentilVendeur_Nom";
            dtVentilationVendeurTri1Tri2.DefaultView.ApplyDefaultSort = true;
            #endregion
        }

        /// <summary>
        /// Alimenter les tables temporaires utilisés pour la ventilation par Type de Vente.
        /// </summary>
        /// <param name="ligneDetail">Ligne de détail</param>
        /// <param name="dtVentil">Datetable de ventilation</param>
        /// <param name="profondeur">Profondeur de tri (type Global, sinon Tri1, Tri1 et Tri2)</param>
        private void ConstruireDataTableTempVENTILATIONTYPEVENTE(DataRow ligneDetail, DataTable dtVentil, ProfondeurTri profondeur)
        {
            // Adds one detail row to a sale-type table at the given depth. It finds the row for
            // its key and increments the count and the amounts, or creates the row with a count of
            // 1.
            DataRow newRow;
            Guid societeId;
            Guid siteId;
            // Under Site sort the local named societeId receives the site id and siteId the
            // company id. The first key column therefore holds the Tri1 id in both sorts.
            if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
            {
                societeId = new Guid(ligneDetail["TicketsFacturesDetail_SocieteId"].ToString());
                siteId = new Guid(ligneDetail["TicketsFacturesDetail_SiteId"].ToString());
            }
            else
            {
                siteId = new Guid(ligneDetail["TicketsFacturesDetail_SocieteId"].ToString());
                societeId = new Guid(ligneDetail["TicketsFacturesDetail_SiteId"].ToString());
            }

            string textTypeDocument;
            // A row is grouped as FA when its stored type converts to FA. Every other type is
            // grouped as TK.
            if (DocumentRules.ConvertTypeDocument(ligneDetail["TicketsFacturesDetail_TypeVente"].ToString()) == Lanlavik.GC.GestionCom.Documents.DocumentCst.TypeDocumentEnum.FA)
            {
                textTypeDocument = Lanlavik.Data.EnumHelper.GetDataValue<Lanlavik.GC.GestionCom.Documents.DocumentCst.TypeDocumentEnum>(Lanlavik.GC.GestionCom.Documents.DocumentCst.TypeDocumentEnum.FA);
            }
            else
            {
                textTypeDocument = Lanlavik.Data.EnumHelper.GetDataValue<Lanlavik.GC.GestionCom.Documents.DocumentCst.TypeDocumentEnum>(Lanlavik.GC.GestionCom.Documents.DocumentCst.TypeDocumentEnum.TK);
            }

            // The key values are passed in the column order of each table's primary key.
            switch (profondeur)
            {
                case ProfondeurTri.Global:
                    newRow = dtVentil.Rows.Find(textTypeDocument);
                    break;
                case ProfondeurTri.Tri1:
                    newRow = dtVentil.Rows.Find(new object[] { societeId, textTypeDocument });
                    break;
                case ProfondeurTri.Tri1Tri2:
                    newRow = dtVentil.Rows.Find(new object[] { societeId, siteId, textTypeDocument });
                    break;
                // Detail has no ventilation table, so nothing is added.
                default:
                    return;
            }

            // Example: a TK row holding quantity 2 and NetHT 30, plus a TK detail of NetHT 12.5,
            // becomes quantity 3 and NetHT 42.5. The unboxing casts need Int32 and Double values;
            // any other stored type makes them throw InvalidCastException.
            if (newRow != null)
            {
                newRow["VentilTypVente_Qte"] = (int)newRow["VentilTypVente_Qte"] + 1;
                newRow["VentilTypVente_MontantNetHT"] = (double)newRow["VentilTypVente_MontantNetHT"] + (double)ligneDetail["TicketsFacturesDetail_NetHT"];
                newRow["VentilTypVente_MontantTVA"] = (double)newRow["VentilTypVente_MontantTVA"] + (double)ligneDetail["TicketsFacturesDetail_TVA"];
                newRow["VentilTypVente_MontantTTC"] = (double)newRow["VentilTypVente_MontantTTC"] + (double)ligneDetail["TicketsFacturesDetail_TTC"];
            }
            else
            {
                // Only the id columns of the chosen depth are set, and the Global table has none.
                newRow = dtVentil.NewRow();
                switch (profondeur)
                {
                    case ProfondeurTri.Tri1:
                        newRow["VentilTypVente_Tri1Id"] = societeId;
                        break;
                    case ProfondeurTri.Tri1Tri2:
                        newRow["VentilTypVente_Tri1Id"] = societeId;
                        newRow["VentilTypVente_Tri2Id"] = siteId;
                        break;
                }
                newRow["VentilTypVente_Type"] = textTypeDocument;
                newRow["VentilTypVente_Qte"] = 1;
                newRow["VentilTypVente_MontantNetHT"] = (double)ligneDetail["TicketsFacturesDetail_NetHT"];
                newRow["VentilTypVente_MontantTVA"] = (double)ligneDetail["TicketsFacturesDetail_TVA"];
                newRow["VentilTypVente_MontantTTC"] = (double)ligneDetail["TicketsFacturesDetail_TTC"];
                dtVentil.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Alimenter les tables temporaires utilisés pour la ventilation par Vendeur.
        /// </summary>
        /// <param name="ligneDetail">Ligne de détail</param>
        /// <param name="dtVentil">Datetable de ventilation</param>
        /// <param name="profondeur">Profondeur de tri (type Global, sinon Tri1, Tri1 et Tri2)</param>
        private void ConstruireDataTableTempVENTILATIONVENDEUR(DataRow ligneDetail, DataTable dtVentil, ProfondeurTri profondeur)
        {
            // Same accumulation as the sale-type builder, grouped by seller name.
            DataRow newrow;
            Guid tri1Id;
            Guid tri2Id;
            // tri1Id and tri2Id take the same values as the sale-type builder's locals: company
            // first under Societe, site first otherwise.
            if (this.TypeTriEdition == TPVCst.TypeTriEditionEnum.Societe)
            {
                tri1Id = new Guid(ligneDetail["TicketsFacturesDetail_SocieteId"].ToString());
                tri2Id = new Guid(ligneDetail["TicketsFacturesDetail_SiteId"].ToString());
            }
            else
            {
                tri2Id = new Guid(ligneDetail["TicketsFacturesDetail_SocieteId"].ToString());
                tri1Id = new Guid(ligneDetail["TicketsFacturesDetail_SiteId"].ToString());
            }

            switch (profondeur)
            {
                case ProfondeurTri.Global:
                    // ToString turns a missing seller (DBNull) into an empty string, so such rows
                    // are grouped under an empty name.
                    newrow = dtVentil.Rows.Find(ligneDetail["TicketsFacturesDetail_Vendeur"].ToString());
                    break;
                case ProfondeurTri.Tri1:
                    newrow = dtVentil.Rows.Find(new object[] { tri1Id, ligneDetail["TicketsFacturesDetail_Vendeur"].ToString() });
                    break;
                case ProfondeurTri.Tri1Tri2:
                    newrow = dtVentil.Rows.Find(new object[] { tri1Id, tri2Id, ligneDetail["TicketsFacturesDetail_Vendeur"].ToString() });
                    break;
                default:
                    return;
            }

            // Example: seller X with quantity 1 and TTC 24 plus a detail of TTC 6 becomes quantity
            // 2 and TTC 30.
            if (newrow != null)
            {
                newrow["VentilVendeur_Qte"] = (int)newrow["VentilVendeur_Qte"] + 1;
                newrow["VentilVendeur_MontantNetHT"] = (double)newrow["VentilVendeur_MontantNetHT"] + (double)ligneDetail["TicketsFacturesDetail_NetHT"];
                newrow["VentilVendeur_MontantTVA"] = (double)newrow["VentilVendeur_MontantTVA"] + (double)ligneDetail["TicketsFacturesDetail_TVA"];
                newrow["VentilVendeur_MontantTTC"] = (double)newrow["VentilVendeur_MontantTTC"] + (double)ligneDetail["TicketsFacturesDetail_TTC"];
            }
            else
            {
                newrow = dtVentil.NewRow();
                newrow["VentilVendeur_Nom"] = ligneDetail["TicketsFacturesDetail_Vendeur"].ToString();
                switch (profondeur)
                {
                    case ProfondeurTri.Tri1:
                        newrow["VentilVendeur_Tri1Id"] = tri1Id;
                        break;
                    case ProfondeurTri.Tri1Tri2:
                        newrow["VentilVendeur_Tri1Id"] = tri1Id;
                        newrow["VentilVendeur_Tri2Id"] = tri2Id;
                        break;
                }
                newrow["VentilVendeur_Qte"] = 1;
                newrow["VentilVendeur_MontantNetHT"] = (double)ligneDetail["TicketsFacturesDetail_NetHT"];
                newrow["VentilVendeur_MontantTVA"] = (double)ligneDetail["TicketsFacturesDetail_TVA"];
                newrow["VentilVendeur_MontantTTC"] = (double)ligneDetail["TicketsFacturesDetail_TTC"];
                dtVentil.Rows.Add(newrow);
            }
        }

        /// <summary>
        /// Alimentation de la dataTable regroupant les récaps pour la ventilation par type de vente
        /// </summary>
        /// <param name="dtSource">Datatable source</param>
        /// <param name="tri1Id">Nom du tri1 dont il faut récupérer le récapitulatif</param>
        /// <param name="tri2Id">Nom du tri2 dont il faut récupérer le récapitulatif</param>
        private static DataTable AlimentationDataTableTempVENTILATIONTYPEVENTERECAP(DataTable dtSource, Guid? tri1Id, Guid? tri2Id)
        {
            // Extracts the recap rows for one band from a prebuilt sale-type table. It copies the
            // table's schema, keeps the rows matching the optional ids, and returns them sorted by
            // type. A null id means no filter on that column.
            using (DataTable dtReportVentilationTypeVente = new DataTable())
            {
                dtReportVentilationTypeVente.Locale = System.Globalization.CultureInfo.InvariantCulture;

                DataColumn newColumn;
                foreach (DataColumn colonne in dtSource.Columns)
                {
                    using (newColumn = new DataColumn())
                    {
                        newColumn.ColumnName = colonne.ColumnName;
                        newColumn.DataType = colonne.DataType;
                        newColumn.Unique = colonne.Unique;
                        dtReportVentilationTypeVente.Columns.Add(newColumn);
                    }
                }
                // Keyed by type alone. After filtering, each type occurs once, because every
                // caller gives all the ids its source key holds besides the type.
                DataColumn[] primaryKeyColumns = new DataColumn[1];
                primaryKeyColumns[0] = dtReportVentilationTypeVente.Columns["VentilTypVente_Type"];
                dtReportVentilationTypeVente.PrimaryKey = primaryKeyColumns;
                dtReportVentilationTypeVente.DefaultView.Sort = "VentilTypVente_Type";
                dtReportVentilationTypeVente.DefaultView.ApplyDefaultSort = true;

                foreach (DataRow dr in dtSource.Rows)
                {
                    // A given id requires that id column in dtSource. This is why the Tri1 callers
                    // pass null as tri2Id.
                    if ((!tri1Id.HasValue || Lanlavik.GuidHelper.IsEqual(tri1Id, new Guid(dr["VentilTypVente_Tri1Id"].ToString()))) && (!tri2Id.HasValue || Lanlavik.GuidHelper.IsEqual(tri2Id, new Guid(dr["VentilTypVente_Tri2Id"].ToString()))))
                    {
                        DataRow newRow = dtReportVentilationTypeVente.NewRow();

                        // Ids are copied only when they were used as filters, and the other id
                        // columns stay empty.
                        if (tri1Id.HasValue)
                        {
                            newRow["VentilTypVente_Tri1Id"] = dr["VentilTypVente_Tri1Id"];
                        }
                        if (tri2Id.HasValue)
                        {
                            newRow["VentilTypVente_Tri2Id"] = dr["VentilTypVente_Tri2Id"];
                        }
                        newRow["VentilTypVente_Type"] = dr["VentilTypVente_Type"];
                        newRow["VentilTypVente_Qte"] = dr["VentilTypVente_Qte"];
                        newRow["VentilTypVente_MontantNetHT"] = dr["VentilTypVente_MontantNetHT"];
                        newRow["VentilTypVente_MontantTVA"] = dr["VentilTypVente_MontantTVA"];
                        newRow["VentilTypVente_MontantTTC"] = dr["VentilTypVente_MontantTTC"];
                        dtReportVentilationTypeVente.Rows.Add(newRow);
                    }
                }
                dtReportVentilationTypeVente.DefaultView.Sort = "VentilTypVente_Type";
                dtReportVentilationTypeVente.DefaultView.ApplyDefaultSort = true;

                return dtReportVentilationTypeVente.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// Alimentation de la dataTable regroupant les récaps pour la ventilation par vendeur
        /// </summary>
        /// <param name="dtSource">Datatable source</param>
        /// <param name="tri1Id">Nom du tri1 dont il faut récupérer le récapitulatif</param>
        /// <param name="tri2Id">Nom du tri2 dont il faut récupérer le récapitulatif</param>
        private static DataTable AlimentationDataTableTempVENTILATIONVENDEURRECAP(DataTable dtSource, Guid? tri1Id, Guid? tri2Id)
        {
            // Same extraction for the seller tables, sorted by seller name.
            using (DataTable dtReportVentilationVendeur = new DataTable())
            {
                dtReportVentilationVendeur.Locale = System.Globalization.CultureInfo.InvariantCulture;

                DataColumn newColumn;
                foreach (DataColumn colonne in dtSource.Columns)
                {
                    using (newColumn = new DataColumn())
                    {
                        newColumn.ColumnName = colonne.ColumnName;
                        newColumn.DataType = colonne.DataType;
                        newColumn.Unique = colonne.Unique;
                        dtReportVentilationVendeur.Columns.Add(newColumn);
                    }
                }
                // Keyed by name alone. This holds after filtering because each source key ends
                // with the name.
                DataColumn[] primaryKeyColumns = new DataColumn[1];
                primaryKeyColumns[0] = dtReportVentilationVendeur.Columns["VentilVendeur_Nom"];
                dtReportVentilationVendeur.PrimaryKey = primaryKeyColumns;
                dtReportVentilationVendeur.DefaultView.Sort = "VentilVendeur_Nom";
                dtReportVentilationVendeur.DefaultView.ApplyDefaultSort = true;

                foreach (DataRow dr in dtSource.Rows)
                {
                    if ((!tri1Id.HasValue || Lanlavik.GuidHelper.IsEqual(tri1Id, new Guid(dr["VentilVendeur_Tri1Id"].ToString()))) && (!tri2Id.HasValue || Lanlavik.GuidHelper.IsEqual(tri2Id, new Guid(dr["VentilVendeur_Tri2Id"].ToString()))))
                    {
                        DataRow newRow = dtReportVentilationVendeur.NewRow();
                        if (tri1Id.HasValue)
                        {
                            newRow["VentilVendeur_Tri1Id"] = dr["VentilVendeur_Tri1Id"];
                        }
                        if (tri2Id.HasValue)
                        {
                            newRow["VentilVendeur_Tri2Id"] = dr["VentilVendeur_Tri2Id"];
                        }
                        newRow["VentilVendeur_Nom"] = dr["VentilVendeur_Nom"];
                        newRow["VentilVendeur_Qte"] = dr["VentilVendeur_Qte"];
                        newRow["VentilVendeur_MontantNetHT"] = dr["VentilVendeur_MontantNetHT"];
                        newRow["VentilVendeur_MontantTVA"] = dr["VentilVendeur_MontantTVA"];
                        newRow["VentilVendeur_MontantTTC"] = dr["VentilVendeur_MontantTTC"];
                        dtReportVentilationVendeur.Rows.Add(newRow);
                    }
                }

                // Like the sale-type recap, the returned rows are a sorted copy.
                return dtReportVentilationVendeur.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// Alimentation de la dataTable regroupant les récaps pour l'édition des taux TVA
        /// </summary>
        ///  <param name="dtSource">Datatable source</param>
        ///  <param name="societeId">Société dont il faut récupérer le récapitulatif</param>
        ///  <param name="siteId">Site dont il faut récupérer le récapitulatif</param>
        private static DataTable AlimentationDataTableTempVENTILATIONTVARECAP(DataTable dtSource, Guid? societeId, Guid? siteId)
        {
            // Sums the dtLstTKFATVA rows that match the optional company and site into one row per
            // rate and label, sorted by rate then label. Null ids mean no filter, which is how the
            // global VAT band gets totals across every company and site.
            using (DataTable dtReportVentilationTVA = new DataTable())
            {
                dtReportVentilationTVA.Locale = System.Globalization.CultureInfo.InvariantCulture;

                DataColumn newColumn;
                // Rate and label form the key, and the VAT code is not part of it. Two rows with
                // the same rate and label but different codes merge, and the merged row keeps the
                // first row's code.
                DataColumn[] primaryKeyColumns = new DataColumn[2];
                // The search array is reused for every source row and refilled before each Find.
                object[] critereRecherche = new object[2];

                using (newColumn = new DataColumn())
                {
                    newColumn.DataType = typeof(System.Double);
                    newColumn.ColumnName = "VentilTVA_Taux";
                    newColumn.Unique = false;
                    dtReportVentilationTVA.Columns.Add(newColumn);
                    primaryKeyColumns[0] = newColumn;
                }

                using (newColumn = new DataColumn())
                {
                    newColumn.DataType = typeof(System.String);
                    newColumn.ColumnName = "VentilTVA_LibTaux";
                    newColumn.Unique = false;
                    dtReportVentilationTVA.Columns.Add(newColumn);
                    primaryKeyColumns[1] = newColumn;
                }

                using (newColumn = new DataColumn())
                {
                    newColumn.DataType = typeof(System.String);
                    newColumn.ColumnName = "VentilTVA_CodeTVA";
                    newColumn.Unique = false;
                    dtReportVentilationTVA.Columns.Add(newColumn);
                }

                using (newColumn = new DataColumn())
                {
                    newColumn.DataType = typeof(System.Double);
                    newColumn.ColumnName = "VentilTVA_MontantNetHT";
                    newColumn.Unique = false;
                    dtReportVentilationTVA.Columns.Add(newColumn);
                }

                using (newColumn = new DataColumn())
                {
                    newColumn.DataType = typeof(System.Double);
                    newColumn.ColumnName = "VentilTVA_MontantTVA";
                    newColumn.Unique = false;
                    dtReportVentilationTVA.Columns.Add(newColumn);
                }

                using (newColumn = new DataColumn())
                {
                    newColumn.DataType = typeof(System.Double);
                    newColumn.ColumnName = "VentilTVA_MontantTTC";
                    newColumn.Unique = false;
                    dtReportVentilationTVA.Columns.Add(newColumn);
                }

                dtReportVentilationTVA.PrimaryKey = primaryKeyColumns;
                dtReportVentilationTVA.DefaultView.Sort = "VentilTVA_Taux, VentilTVA_LibTaux";
                dtReportVentilationTVA.DefaultView.ApplyDefaultSort = true;

                for (int i = 0; i < dtSource.Rows.Count; i++)
                {
                    if ((!societeId.HasValue || Lanlavik.GuidHelper.IsEqual(societeId, new Guid(dtSource.Rows[i]["VentilTVA_SocieteId"].ToString()))) && (!siteId.HasValue || Lanlavik.GuidHelper.IsEqual(siteId, new Guid(dtSource.Rows[i]["VentilTVA_SiteId"].ToString()))))
                    {
                        // The rate is converted to double with the invariant culture to match the
                        // key column's type. The label goes through ToString, so a missing label
                        // becomes an empty string.
                        critereRecherche[0] = Convert.ToDouble(dtSource.Rows[i]["VentilTVA_Taux"], System.Globalization.CultureInfo.InvariantCulture);
                        critereRecherche[1] = dtSource.Rows[i]["VentilTVA_LibTaux"].ToString();

                        DataRow ligne;
                        ligne = dtReportVentilationTVA.Rows.Find(critereRecherche);

                        // Creating a missing row with zero amounts lets the additions below treat
                        // new and existing rows the same way.
                        if (ligne == null)
                        {
                            ligne = dtReportVentilationTVA.NewRow();
                            ligne["VentilTVA_CodeTVA"] = dtSource.Rows[i]["VentilTVA_CodeTVA"].ToString();
                            // This direct cast needs the source rate to be stored as a double,
                            // unlike the search key above, which converts it.
                            ligne["VentilTVA_Taux"] = (double)dtSource.Rows[i]["VentilTVA_Taux"];
                            ligne["VentilTVA_LibTaux"] = dtSource.Rows[i]["VentilTVA_LibTaux"].ToString();

                            ligne["VentilTVA_MontantNetHT"] = 0;
                            ligne["VentilTVA_MontantTVA"] = 0;
                            ligne["VentilTVA_MontantTTC"] = 0;

                            dtReportVentilationTVA.Rows.Add(ligne);
                        }

                        // Example: two matching rows with the same rate and label and NetHT 100
                        // and 50 give one row with NetHT 150.
                        ligne["VentilTVA_MontantNetHT"] = (double)ligne["VentilTVA_MontantNetHT"] + (double)dtSource.Rows[i]["VentilTVA_MontantNetHT"];
                        ligne["VentilTVA_MontantTVA"] = (double)ligne["VentilTVA_MontantTVA"] + (double)dtSource.Rows[i]["VentilTVA_MontantTVA"];
                        ligne["VentilTVA_MontantTTC"] = (double)ligne["VentilTVA_MontantTTC"] + (double)dtSource.Rows[i]["VentilTVA_MontantTTC"];
                    }
                }

                // The sorted copy by rate then label is what the VAT band reads.
                return dtReportVentilationTVA.DefaultView.ToTable();
            }
        }

        /// <summary>
        /// Supprimer les DataTable temporaires de ventilation.
        /// </summary>
        private void SupprimerDataTablePourVentilation()
        {
            // Disposes the two Global ventilation tables after a print. ConstruireDataTableTemp
            // clears and reuses all six tables on the next print.
            this.dtVentilationTypeVenteGlobal.Dispose();
            this.dtVentilationVendeurGlobal.Dispose();
        }
        #endregion FonctionsModules

        #region Droits et services
        #region SociétéRights
        public Lanlavik.Rights.RightType SocieteRight
        {
            get
            {
                // The company selector is made visible only when the service returns more than one
                // company. A lookup error goes to ThrowBusinessResult before the count is checked.
                BusinessResult gestionErreurs;
                List<Lanlavik.GC.Common.Tiers.EntrepriseFacturante> listeEntrepriseFacture = EntrepriseFacturanteUIService.DonnerListe(out gestionErreurs).ToList<Lanlavik.GC.Common.Tiers.EntrepriseFacturante>();
                ThrowBusinessResult(gestionErreurs);

                if (listeEntrepriseFacture.Count > 1)
                {
                    return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Visible);
                }
                else
                {
                    return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
                }
            }
        }
        #endregion SociétéRights

        #region SiteRights
        public Lanlavik.Rights.RightType SiteRight
        {
            get
            {
                // The site selector is collapsed off a central site. On a central site it is
                // visible when the service lists more than one site.
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral == true)
                {
                    BusinessResult gestionErreurs;
                    int nbrSite = SiteCaisseUIService.DonnerListe(out gestionErreurs).Count();
                    ThrowBusinessResult(gestionErreurs);

                    if (nbrSite > 1)
                    {
                        return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Visible);
                    }
                    else
                    {
                        return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
                    }
                }
                else
                {
                    return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
                }
            }
        }

        #endregion SiteRights

        #region TriRights
        public Lanlavik.Rights.RightType TriRight
        {
            get
            {
                // The sort choice is visible only on a central site, when neither the site list
                // nor the company list holds exactly one id. Example: no site and two companies
                // gives visible, while one selected site or one selected company gives collapsed.
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral == true)
                {
                    if (this.ImpressionTPVCritereFiltre.ListeSite.Count != 1)
                    {
                        if (this.ImpressionTPVCritereFiltre.ListeSociete.Count != 1)
                        {
                            return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Visible);
                        }
                        else
                        {
                            return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
                        }
                    }
                    else
                    {
                        return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
                    }
                }
                else
                {
                    return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
                }
            }
        }
        #endregion TriRights

        /// <summary>
        /// Renvoie la visibilité de l'entête d'avertissement de SD.
        /// </summary>
        public Visibility VisibiliteAvertissementSD
        {
            get
            {
                // Visibility is derived from not being on a central site, through
                // BoolToVisibility.
                return BoolToVisibility(!InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral);
            }
        }

        /// <summary>
        /// Accesseur des SiteUIService caisse permettant de récupérer les sites paramètrés dans les caisses
        /// </summary>
        public SiteCaisseUIService SiteCaisseUIService
        {
            // Each access goes through InstanceFor, and the print command and band builders call
            // this accessor many times during one print.
            get { return this.InstanceFor<SiteCaisseUIService>(SiteCaisseUIService.DefaultDescription); }
        }

        /// <summary>
        /// Acceder au service UI pour la recuperation des EntrepriseFacturantes
        /// </summary>
        public Lanlavik.GC.Common.Tiers.EntrepriseFacturanteUIService EntrepriseFacturanteUIService
        {
            // Company service used by the defaults, the print command, the band builders and
            // SocieteRight, reached through InstanceFor on each access.
            get { return this.InstanceFor<Lanlavik.GC.Common.Tiers.EntrepriseFacturanteUIService>(Lanlavik.GC.Common.Tiers.EntrepriseFacturanteUIService.DefaultDescription); }
        }
        #endregion
    }
}
