// Missing from the first commit, written from its callers (the other pieces of ImpressionDRMModule): the module's own core
// members that no file holds. The module loads the tax warehouse to declare (ChargerParametre), its declared months and
// the month to declare next (ChargerHistoEntrFiscDRM), prints the month's declarations through the report renderer with the
// lines the DRM print service gives (Imprimer), and writes the electronic declaration of a month with part 004's manager
// of the warehouse's portal, then hands it to the portal (GenererFichierDematerialise). Chosen where no file shows it, each
// marked: the first warehouse of the list is the one loaded; the month to declare follows the last declared one, or is
// the month of the warehouse's first movement, or the working date's; the electronic file takes the extension .csv on the
// Actualys portals and .xml on the others; a print asked from the DRM help for a portal (DRMPortail, DRMVersCli) also
// writes the electronic file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM;
using Lanlavik.GC.ComptaMat.Interop;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class ImpressionDRMModule
    {
        /// <summary>The names of the entity properties that the module's handlers are marked for.</summary>
        public static class UIPropertyList
        {
            public const string EditeLeId = "EditeLeId";
            public const string EditBalance = "EditBalance";
        }

        /// <summary>True while a definitive print closes the month outside the portal's web service.</summary>
        private bool EstClotureHorsWebService { get; set; }

        #region Chargement

        /// <summary>
        /// Loads the tax warehouse to declare: the first of the warehouses the user may declare for (chosen). Setting it on
        /// the edited DRM loads its history through EntrFiscIdProperty_Changed.
        /// </summary>
        private void ChargerParametre()
        {
            BusinessResult<IEnumerable<EntrFisc>> resultEntrepots = this.ParametreComptaMatDataProvider.EntrFiscUIService.DonnerListe();
            if (this.CheckBusinessResult(resultEntrepots) && resultEntrepots.Value != null)
            {
                EntrFisc entrFisc = resultEntrepots.Value.FirstOrDefault();
                if (entrFisc != null)
                {
                    this.DRMEdite.EntrFiscId = entrFisc.Id;
                }
            }
        }

        /// <summary>
        /// Loads the region settings of the edited warehouse, its declared months (most recent first) and the month to
        /// declare: the month after the last declared one; without any, the month of the warehouse's first movement, else the
        /// working date's (chosen). The end of the declaration is that month's last day.
        /// </summary>
        internal void ChargerHistoEntrFiscDRM()
        {
            if (this.DRMEdite.EntrFiscId == Guid.Empty)
            {
                return;
            }
            EntrFisc entrFisc = this.EntrFisc;
            if (entrFisc == null)
            {
                return;
            }
            this.ParamRegion = this.InstanceFor<ParamRegionUIService>(ParamRegionUIService.DefaultDescription).DonnerElementParEntrFisc(entrFisc.ParamRegionId, entrFisc.Id);

            BusinessResult br;
            List<ImpressionDRMUIMoisHisto> moisDeclares = ServiceProviderHelper<IImpressionDRMService>.Instance.ChargerListeMoisDRM(entrFisc.Id, out br);
            if (!this.CheckBusinessResult(br))
            {
                return;
            }
            moisDeclares = moisDeclares ?? new List<ImpressionDRMUIMoisHisto>();

            this.ListeMoisHisto.Clear();
            foreach (ImpressionDRMUIMoisHisto mois in moisDeclares.OrderByDescending(m => m.Mois))
            {
                ImpressionDRMMoisHistoView item = this.ListeMoisHisto.Add();
                item.Mois = mois.Mois;
            }

            DateTime moisADeclarer;
            if (moisDeclares.Count > 0)
            {
                DateTime dernier = moisDeclares.Max(m => m.Mois);
                moisADeclarer = new DateTime(dernier.Year, dernier.Month, 1).AddMonths(1);
            }
            else
            {
                DateTime? premiereDt = ServiceProviderHelper<IMvtComptaMatService>.Instance.PremiereDt(entrFisc.Id, out br);
                this.CheckBusinessResult(br);
                DateTime reference = premiereDt ?? InfosDossierUIContext.DefaultContext.DateTravail;
                moisADeclarer = new DateTime(reference.Year, reference.Month, 1);
            }
            this.DRMEdite.MoisDeclaration = moisADeclarer;
            this.DtFinDeclaration = moisADeclarer.AddMonths(1).AddDays(-1);

            this.MiseAJourEstDRMDemat();
            if (entrFisc.EntrepotEsp != null)
            {
                this.ChargerHistoEntrFiscDRMEspagne();
            }
        }

        #endregion

        #region Impression

        /// <summary>
        /// Prints the ticked declarations of the month: loads their lines from the DRM print service, prints the balances,
        /// liquidation, non-clearance, titles list, statistics and in/out register the DRM ticks through the report renderer
        /// with the region's forms, then the DAI when asked, and writes the electronic declaration when asked (or when the
        /// DRM help asked for a portal print). A definitive print reloads the history afterwards.
        /// </summary>
        private void Imprimer(MotifEditionDRM motif)
        {
            BusinessResult br = new BusinessResult();
            ParamEntrFisc paramEntrFisc = this.DonnerParamEntrFisc();
            this.DRMBalanceDataProvider.ViderDataProvider();
            this.DRMBalanceDataProvider.DtFinDeclaration = this.DtFinDeclaration;

            DeclarationCst.ImpressionsDRMEnum impressions = DeclarationCst.ImpressionsDRMEnum.BalanceFrance;
            if (this.DRMEdite.ListeDAADSAEdite)
            {
                impressions |= DeclarationCst.ImpressionsDRMEnum.ListeDAADSA;
            }
            if (this.DRMEdite.AnivinEdite)
            {
                impressions |= DeclarationCst.ImpressionsDRMEnum.ANIVIN;
            }

            List<DRMBalanceIterationBALAN> iterationBALAN;
            List<DRMBalanceIterationCAPSU> iterationCAPSU;
            List<CritereTriIterationRG> critereTriCAPSU;
            List<DRMBalanceIterationCAPSUDemat> iterationCAPSUDemat;
            List<DRMBalanceIterationLIQUID> iterationLIQUID;
            List<DRMLiquidation> liquidationDRM;
            List<DRMBalanceIterationCONTRAT> iterationCONTRAT;
            List<DRMBalanceIterationVINBQ> iterationVINBQ;
            List<CritereTriIterationRG> critereTriVINBQ;
            List<DRMBalanceIterationNAPUR> iterationNAPUR;
            List<DRMListeTitreIterationTITREMVT> iterationTITREMVT;
            List<DRMAnivinIterationANIVIN> iterationANIVIN;
            List<ImpressionMvtComptaMatDetail> listeDetail;
            DRMPlageTitreMouvement plageAncienTitre;
            BusinessResult brIterations;
            new ImpressionDRMUIService().ChargerDRMIterations(impressions, this.ExoComptaNegociant, this.DRMEdite.EntrFiscId, this.DtFinDeclaration, this.marquageEditionId, this.Definitive,
                out iterationBALAN, out iterationCAPSU, out critereTriCAPSU, out iterationCAPSUDemat, out iterationLIQUID, out liquidationDRM,
                out iterationCONTRAT, out iterationVINBQ, out critereTriVINBQ, out iterationNAPUR, out iterationTITREMVT, out iterationANIVIN, out listeDetail,
                this.selectionAvanceeCircu, this.listeSelectionModeCircu, this.selectionAvanceeVinAlc, this.listeSelectionVinAlc,
                out plageAncienTitre, out brIterations, paramEntrFisc);
            if (!this.CheckBusinessResult(brIterations))
            {
                return;
            }

            this.DRMBalanceDataProvider.BalanceIterationBalan.AddRange(iterationBALAN);
            this.DRMBalanceDataProvider.BalanceIterationCapsu.AddRange(iterationCAPSU);
            this.DRMBalanceDataProvider.BalanceIterationCapsuDemat.AddRange(iterationCAPSUDemat);
            this.DRMBalanceDataProvider.BalanceIterationLiquid.AddRange(iterationLIQUID);
            this.DRMBalanceDataProvider.BalanceIterationContrat.AddRange(iterationCONTRAT);
            this.DRMBalanceDataProvider.BalanceIterationVinBq.AddRange(iterationVINBQ);
            this.DRMBalanceDataProvider.BalanceIterationNapur.AddRange(iterationNAPUR);
            this.DRMBalanceDataProvider.ListeTitreIterationTitreMvt.AddRange(iterationTITREMVT);
            this.DRMBalanceDataProvider.DeclarationANIVIN.AddRange(iterationANIVIN);
            this.DRMBalanceDataProvider.CritereTriEnCacheCapsu = critereTriCAPSU;
            this.DRMBalanceDataProvider.CritereTriEnCacheVinBq = critereTriVINBQ;

            DRMBalanceChampUnique champUnique = this.DRMBalanceDataProvider.DRMBalanceChampUnique;
            champUnique.EditionProvisoire = !this.Definitive;
            champUnique.InfoBase.EntrFiscId = this.DRMEdite.EntrFiscId;
            champUnique.InfoBase.MoisDeclaration = this.DRMEdite.MoisDeclaration;
            champUnique.InfoBase.DtEdition = DateTime.Now;
            champUnique.InfoBase.SocieteId = this.EntrFisc.SocieteId;
            champUnique.ExemplaireDeclarant = this.DRMEdite.BalanceDeclarantEdite;
            champUnique.ExemplaireDouane = this.DRMEdite.BalanceDouaneEdite;
            champUnique.ExemplaireInterprof1 = this.DRMEdite.BalanceInterprof1Edite;
            champUnique.ExemplaireInterprof2 = this.DRMEdite.BalanceInterprof2Edite;

            if (this.EntrFisc.EntrepotEsp != null)
            {
                BusinessResult brEspagne;
                this.ChargerDRMImpotEspagne(out brEspagne);
                br.Merge(brEspagne);
            }

            DRMInfoRetour infoRetour = null;
            if (this.EditBalance || this.DRMEdite.LiquidationEdite || this.DRMEdite.NonApurementEdite || this.DRMEdite.ListeDAADSAEdite
                || this.DRMEdite.AnivinEdite || this.DRMEdite.RegistreESEdite)
            {
                ParamRegionDetails formes = this.ParamRegion != null ? this.ParamRegion.ParamRegionDetails : new ParamRegionDetails();
                var drmParamRG = new DRMParamRG
                {
                    EditionProvisoire = !this.Definitive,
                    EntrFiscId = this.DRMEdite.EntrFiscId,
                    MoisDeclaration = this.DRMEdite.MoisDeclaration,
                    SocieteCode = this.EntrepriseFacturante.Dossier.Code,
                    ImprimerBalanceDeclarant = this.DRMEdite.BalanceDeclarantEdite,
                    FormeBalanceDeclarant = formes.FormExempDeclarant,
                    ImprimerBalanceDouane = this.DRMEdite.BalanceDouaneEdite,
                    FormeBalanceDouane = formes.FormDouane,
                    ImprimerBalanceInterprof1 = this.DRMEdite.BalanceInterprof1Edite,
                    FormeBalanceInterprof1 = formes.FormInterprof1,
                    ImprimerBalanceInterprof2 = this.DRMEdite.BalanceInterprof2Edite,
                    FormeBalanceInterprof2 = formes.FormInterprof2,
                    ImprimerLiquidation = this.DRMEdite.LiquidationEdite,
                    FormeLiquidation = formes.FormLiquiDroits,
                    ImprimerReleveNonApure = this.DRMEdite.NonApurementEdite,
                    FormeReleveNonApure = formes.FormNonApur,
                    ImprimerListeTitre = this.DRMEdite.ListeDAADSAEdite,
                    FormeListeTitre = formes.FormLstdaa,
                    ImprimerANIVIN = this.DRMEdite.AnivinEdite,
                    ImprimerRegistreES = this.DRMEdite.RegistreESEdite,
                    FormeRegistreES = formes.FormRegistreES,
                };
                BusinessResult brImpression;
                infoRetour = ReportGComptaMatServiceProxy.Instance.ImprimerDRM(drmParamRG, out brImpression);
                br.Merge(brImpression);
                if (!this.CheckBusinessResult(br) || infoRetour == null || infoRetour.Abandon)
                {
                    return;
                }
            }

            if (this.DRMEdite.DAIEdite)
            {
                BusinessResult brDAI;
                this.PreparerDAI(out brDAI);
                br.Merge(brDAI);
                if (br.IsSuccess)
                {
                    this.ImprimerDAI(infoRetour, out brDAI);
                    br.Merge(brDAI);
                }
            }

            if (br.IsSuccess && paramEntrFisc != null
                && (this.EditBalanceDemat || motif == MotifEditionDRM.DRMPortail || motif == MotifEditionDRM.DRMVersCli))
            {
                br.Merge(this.GenererFichierDematerialise(this.marquageEditionId, this.DRMEdite.MoisDeclaration, paramEntrFisc, iterationBALAN, this.Definitive, !this.EstClotureHorsWebService));
            }

            if (this.CheckBusinessResult(br) && this.Definitive)
            {
                this.InvaliderCachesEtRechargerHisto(true);
            }
        }

        #endregion

        #region Dématérialisation

        /// <summary>The extension of the portal's electronic file: .csv on the Actualys portals, .xml on the others (chosen).</summary>
        private static string DonnerExtensionFichierDemat(ParametreCst.TypeDRMPortailDemat portail)
        {
            return DematerialisationRules.EstPortailActualys(portail) ? ".csv" : ".xml";
        }

        /// <summary>
        /// Writes the electronic declaration of the month with the manager of the warehouse's portal: its balance lines are
        /// those given, or (from the history) those the DRM print service gives for the edition. The file goes to the
        /// module's folder under the name the rules give; when it is to be sent, it is handed to the portal, and the link the
        /// portal gives is opened. The manager's report of rejected lines comes back in the result.
        /// </summary>
        private BusinessResult GenererFichierDematerialise(Guid editionId, DateTime moisDeclaration, ParamEntrFisc paramEntrFisc, List<DRMBalanceIterationBALAN> iterationsBALAN, bool estDefinitive, bool envoyer)
        {
            var br = new BusinessResult();
            Guid entrFiscId = this.DRMEdite.EntrFiscId;
            DateTime dtFin = new DateTime(moisDeclaration.Year, moisDeclaration.Month, 1).AddMonths(1).AddDays(-1);

            List<DRMBalanceIterationCAPSUDemat> iterationsCAPSUDemat = this.DRMBalanceDataProvider.BalanceIterationCapsuDemat;
            List<DRMBalanceIterationNAPUR> iterationsNAPUR = this.DRMBalanceDataProvider.BalanceIterationNapur;
            List<DRMListeTitreIterationTITREMVT> iterationsTITREMVT = this.DRMBalanceDataProvider.ListeTitreIterationTitreMvt;
            List<DRMBalanceIterationCONTRAT> iterationsCONTRAT = this.DRMBalanceDataProvider.BalanceIterationContrat;
            if (iterationsBALAN == null)
            {
                List<DRMBalanceIterationCAPSU> iterationCAPSU;
                List<CritereTriIterationRG> critereTriCAPSU;
                List<DRMBalanceIterationLIQUID> iterationLIQUID;
                List<DRMLiquidation> liquidationDRM;
                List<DRMBalanceIterationVINBQ> iterationVINBQ;
                List<CritereTriIterationRG> critereTriVINBQ;
                List<DRMAnivinIterationANIVIN> iterationANIVIN;
                List<ImpressionMvtComptaMatDetail> listeDetail;
                DRMPlageTitreMouvement plageAncienTitre;
                BusinessResult brIterations;
                new ImpressionDRMUIService().ChargerDRMIterations(DeclarationCst.ImpressionsDRMEnum.BalanceFrance, this.ExoComptaNegociant, entrFiscId, dtFin, editionId, estDefinitive,
                    out iterationsBALAN, out iterationCAPSU, out critereTriCAPSU, out iterationsCAPSUDemat, out iterationLIQUID, out liquidationDRM,
                    out iterationsCONTRAT, out iterationVINBQ, out critereTriVINBQ, out iterationsNAPUR, out iterationsTITREMVT, out iterationANIVIN, out listeDetail,
                    false, new List<string>(), false, new List<Guid>(), out plageAncienTitre, out brIterations, paramEntrFisc);
                br.Merge(brIterations);
                if (!br.IsSuccess)
                {
                    return br;
                }
            }

            DematerialisationManager manager = DematerialisationRules.InstancierDRMDematManager(paramEntrFisc.PortailDematDRM, this.EntrFisc.StatutDeclarant, false);
            if (manager == null)
            {
                br.AddError(BusinessErrorKindsComptaMat.ParamRegion.PortailObligatoire, BusinessErrorResComptaMat.ImpressionDRM.PortailObligatoireEditionDemat);
                return br;
            }
            var rapportErreur = new RapportErreurDematerialisation();
            BusinessResult<byte[]> brFichier = manager.TraiterDRMDematerialisee(new DematerialisationManagerDataProviderUI(this), entrFiscId, dtFin, iterationsBALAN,
                iterationsCAPSUDemat, iterationsNAPUR, iterationsTITREMVT, iterationsCONTRAT, rapportErreur, true, false);
            br.Merge(brFichier);
            if (!br.IsSuccess || brFichier.Value == null)
            {
                return br;
            }

            string nomFichier = DematerialisationRules.DonnerNomFichier(this.EntrepriseFacturante.Dossier.Code, dtFin, entrFiscId, DonnerExtensionFichierDemat(paramEntrFisc.PortailDematDRM));
            br.Merge(FileHelper.ControlerRepertoireDestination(this.RepertoireFichierDematDRM));
            if (!br.IsSuccess)
            {
                return br;
            }
            File.WriteAllBytes(Path.Combine(this.RepertoireFichierDematDRM, nomFichier), brFichier.Value);

            if (envoyer)
            {
                string hyperLienDRM;
                br.Merge(this.TransmettreFichierSiNecessaire(entrFiscId, brFichier.Value, estDefinitive, out hyperLienDRM));
                if (br.IsSuccess && !string.IsNullOrEmpty(hyperLienDRM))
                {
                    FileHelper.OpenFileWithShell(hyperLienDRM);
                }
            }
            return br;
        }

        #endregion

        #region Commandes

        /// <summary>Binds the module's routed commands to their handlers.</summary>
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            e.CommandBindings.Add(new CommandBinding(ImprimerDeclarationsCommand, this.ImprimerDeclarations, this.ImprimerDeclarationsCanExecute));
            e.CommandBindings.Add(new CommandBinding(ImprimerDRMHistoCommand, this.ImprimerDRMHisto, this.ImprimerDRMHistoCanExecute));
            e.CommandBindings.Add(new CommandBinding(DecloturerCommand, this.Decloturer, this.DecloturerCanExecute));
        }

        /// <summary>Opens the DRM help; the print it asks for, other than the recording table, is made.</summary>
        private static void ImprimerAideDRMCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ImpressionDRMModule> e)
        {
            MotifEditionDRM motif = new ImpressionAideDRMForm().OuvrirAideDRM(e.EntityView.DRMEdite.EntrFiscId);
            if (motif != MotifEditionDRM.TableauEnregistrement)
            {
                e.EntityView.Imprimer(motif);
            }
        }

        /// <summary>A definitive print that closes the month on a Helix portal without its web service.</summary>
        private static void CloturerHorsWebServiceCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ImpressionDRMModule> e)
        {
            e.EntityView.EstClotureHorsWebService = true;
            try
            {
                e.EntityView.ImprimerDeclarations();
            }
            finally
            {
                e.EntityView.EstClotureHorsWebService = false;
            }
        }

        private static void CloturerHorsWebServiceCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ImpressionDRMModule> e)
        {
            ParamEntrFisc paramEntrFisc = e.EntityView.DonnerParamEntrFisc();
            e.CanExecute = !e.EntityView.ModuleEnErreur && e.EntityView.Definitive && paramEntrFisc != null
                && paramEntrFisc.EstDematDRM && DematerialisationRules.EstPortailHelix(paramEntrFisc.PortailDematDRM);
        }

        /// <summary>Opens the CIEL-label entry of the movement lines; the history is reloaded when it closes.</summary>
        private static void ModifierLibelleCielCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ImpressionDRMModule> e)
        {
            new SaisieDRMLibCielForm().ShowModal();
            e.EntityView.InvaliderCachesEtRechargerHisto(true);
        }

        private static void ModifierLibelleCielCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ImpressionDRMModule> e)
        {
            e.CanExecute = !e.EntityView.ModuleEnErreur && e.EntityView.EstDRMDemat;
        }

        /// <summary>Reloads the edited declaration: the settings' caches are dropped and the history read again.</summary>
        private static void RechargerFichierCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ImpressionDRMModule> e)
        {
            e.EntityView.InvaliderCachesEtRechargerHisto(true);
        }

        private static void RechargerFichierCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ImpressionDRMModule> e)
        {
            e.CanExecute = e.EntityView.DRMEdite != null && e.EntityView.DRMEdite.EntrFiscId != Guid.Empty;
        }

        #endregion
    }
}
