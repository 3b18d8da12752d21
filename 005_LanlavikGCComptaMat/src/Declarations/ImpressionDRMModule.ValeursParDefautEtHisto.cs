/*
 * Fills a new DRM print entity with its defaults and keeps the print history in step with the
 * month and the entry the user picks. The defaults come from the country the application runs for:
 * the circulation modes offered, the visible wine and alcohol list in sort order, the fiscal
 * warehouse, the last day of the current month and, for Spain, two registers with their own copies
 * of both lists. Selecting a month reloads EditionHisto and sets EditeLeId, and the EditeLeId
 * change handler copies the flags of the chosen entry into the Histo properties. The Spanish
 * loader works out the start and end months of the customs and agriculture registers from their
 * earlier declarations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM;
using Lanlavik.Windows.Reporting;
using Lanlavik.ServiceModel;
using Lanlavik.GC.ComptaMat.Declarations.ListeDeclarationCiel;
using Lanlavik.GC.ComptaMat.Declarations.SaisieProDest;
using Lanlavik.GC.ComptaMat.Declarations.EditeHistorique;
using Lanlavik.GC.ComptaMat.Params;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.Rapport;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data.Query;
using Lanlavik.GC.ComptaMat.Declarations.DeclarationList;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.Windows.FileDialogs;

namespace Lanlavik.GC.ComptaMat.Declarations
{
	/// <summary>
	/// DÚclare le module ImpressionDRM
	/// </summary>
	public partial class ImpressionDRMModule : UICustomModule<ImpressionDRMUI>, IDematerialisationProvider
	{
        /// <summary>
        /// Modifie la valeur par d╘faut des propriÚtÚ de ImpressionDRMUI
        /// </summary>
        /// <param name="sender">ImpressionDRMUIView</param>
        /// <param name="e">EntityInstancePropertySetDefaultValuesEventArgs</param>
        [EntityInstanceViewSetDefaultValues(typeof(ImpressionDRMUIView))]
        private void ImpressionDRMUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ImpressionDRMUI, ImpressionDRMModule> e)
        {
            // The list is built once and reused: it goes to the main entity here, and later Spain
            // adds an extra mode to it before each Spanish register gets its own copy.
            List<ImpressionDRMUIModeCircu> listeModeCircu = new List<ImpressionDRMUIModeCircu>();
            // A new entity starts with no edition type chosen.
            e.NewEntity.TypeEdition = DeclarationCst.TypeEditionDRMEnum.NonEditer;
            // For France the order is CRD, DAA, DSA, DSAEx, then SansCRD; for other countries only
            // DAA is listed at this point.
            if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
            {
                listeModeCircu.Add(new ImpressionDRMUIModeCircu() { Id = ParametreCst.ModeCirculation.CRD.GetDataValue(), Libelle = ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.SelectModeCircuCRD") });
            }
            listeModeCircu.Add(new ImpressionDRMUIModeCircu() { Id = ParametreCst.ModeCirculation.DAA.GetDataValue(), Libelle = ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.SelectModeCircuDAA") });
            if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
            {
                listeModeCircu.Add(new ImpressionDRMUIModeCircu() { Id = ParametreCst.ModeCirculation.DSA.GetDataValue(), Libelle = ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.SelectModeCircuDSA") });
                listeModeCircu.Add(new ImpressionDRMUIModeCircu() { Id = ParametreCst.ModeCirculation.DSAEx.GetDataValue(), Libelle = ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.SelectModeCircuDSAEx") });
                listeModeCircu.Add(new ImpressionDRMUIModeCircu() { Id = ParametreCst.ModeCirculation.SansCRD.GetDataValue(), Libelle = ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.SelectModeCircuSansCRD") });
            }
            e.NewEntity.ListeModeCircu.AddRange(listeModeCircu);

            #region rÚcupÚration dans ╘tat en cache

            BusinessResult brVinAlc;
            // When the sort order of the wine and alcohol list is incomplete, the service applies
            // the default sort, and the cached UI list is then invalidated so the visible list
            // read below comes back in the new order.
            if (Parametre.VinAlcRules.EstTriVinAlcIncomplet(ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe(out brVinAlc).ToList()))
            {
                BusinessResult brSaveTrie;
                ServiceProviderHelper<IVinAlcService>.Instance.VinAlcTrierParDefaut(out brSaveTrie);
                ParametreComptaMatDataProvider.VinAlcUIService.InvaliderListe();
            }

            // The outcome of the first listing is checked only after the sort has been attempted.
            ThrowBusinessResult(brVinAlc);

            var listeVinAlc = new List<ImpressionDRMUIVinAlc>();
            // Only visible items are taken, ordered by OrdreTri and then by Code, so items with
            // the same OrdreTri keep a fixed order by code.
            IEnumerable<VinAlc> lstVinAlc = ParametreComptaMatDataProvider.VinAlcUIService.DonnerListeVisible(out BusinessResult br).OrderBy(v => v.OrdreTri).ThenBy(v => v.Code);
            foreach (VinAlc item in lstVinAlc)
            {
                listeVinAlc.Add(new ImpressionDRMUIVinAlc() { Id = item.Id, Libelle = item.Libelle, LibelleCielId = item.DematLibelleCiel, Visibilite = item.Visibilite });
            }
            e.NewEntity.ListeVinAlc.AddRange(listeVinAlc);
            // The outcome of the visible listing is raised only after the entity has been filled.
            ThrowBusinessResult(br);

            #endregion

            #region donnÚes par dÚfaut de l'ÚdÚ

            BusinessResult brEntrFisc;
            // The fiscal warehouse set in the domain info comes first; only when it is null or
            // empty is a warehouse taken from the full list.
            Guid? entrfiscId = CommonDataProvider.InfosDomaineUIService.DonnerElement(out brEntrFisc).EntrFiscId;
            ThrowBusinessResult(brEntrFisc);

            if (!entrfiscId.IsNullOrEmpty())
            {
                e.NewEntity.DRMEdite.EntrFiscId = entrfiscId.Value;
            }
            else
            {
                BusinessResult br2;
                var lstEntrFisc = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerListe(out br2).ToList();
                // With several warehouses in the file, the first one returned by the list is used.
                if (lstEntrFisc.Count > 0)
                {
                    e.NewEntity.DRMEdite.EntrFiscId = lstEntrFisc[0].Id;
                }
                else
                {
                    // When the file has no fiscal warehouse at all, DRMEdite.EntrFiscId is not set
                    // and the missing-warehouse message is shown through ExceptionHelper.
                    ExceptionHelper.AfficherMessageSortieAppli(ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.AucunEntrFiscDansDossier"));
                }

                ThrowBusinessResult(br2);
            }
            // Gives the last day of the current month; DaysInMonth takes month length and leap
            // years into account, so a 30-day month gives day 30.
            e.NewEntity.DtFinDeclaration = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));
            #endregion

            #region donnÚes par dÚfaut double DRM Espagne

            // For Spain every customs and agriculture register starts ticked, and the "Autre" mode
            // is added to the shared local list, after it was handed to the main entity, so only
            // the register copies below contain it.
            if (InfosAppliUIContext.DefaultContext.EstAppliEspagne)
            {
                listeModeCircu.Add(new ImpressionDRMUIModeCircu() { Id = ParametreCst.ModeCirculation.Autre.GetDataValue(), Libelle = ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.SelectModeCircuAutre") });               
                e.NewEntity.RegistreDouane.EstEntreeDouaneEsp = true;
                e.NewEntity.RegistreDouane.EstSortieDouaneEsp = true;
                e.NewEntity.RegistreDouane.EstRegistreElaborationDouaneEsp = true;                
                e.NewEntity.RegistreDouane.EstRegistreMatierePremiereEsp = true;
                e.NewEntity.RegistreDouane.EstRegistreProduitFiniEsp = true;
                e.NewEntity.RegistreAgri.EstEntreeAgriEsp = true;
                e.NewEntity.RegistreAgri.EstSortieAgriEsp = true;
                e.NewEntity.RegistreAgri.EstRegistreMiseEnBouteilleEsp = true;
                e.NewEntity.RegistreAgri.EstRegistrePratiqueOenologiqueEsp = true;           
                e.NewEntity.RegistreAgri.EstRegistreESEsp = true;  

                // Each Spanish register gets its own list, filled by CloneableManager.DeepCopy
                // from the shared lists, rather than the same list instance that the main entity
                // and the other register use.
                var sClone = new List<ImpressionDRMUIVinAlc>();
                CloneableManager.DeepCopy(listeVinAlc, sClone);
                e.NewEntity.RegistreDouane.ListeVinAlc.AddRange(sClone);
                var sCloneMC = new List<ImpressionDRMUIModeCircu>();
                CloneableManager.DeepCopy(listeModeCircu, sCloneMC);
                e.NewEntity.RegistreDouane.ListeModeCircu.AddRange(sCloneMC);

                var sCloneEsp = new List<ImpressionDRMUIVinAlc>();
                CloneableManager.DeepCopy(listeVinAlc, sCloneEsp);
                e.NewEntity.RegistreAgri.ListeVinAlc.AddRange(sCloneEsp);
                var sCloneMCEsp = new List<ImpressionDRMUIModeCircu>();
                CloneableManager.DeepCopy(listeModeCircu, sCloneMCEsp);
                e.NewEntity.RegistreAgri.ListeModeCircu.AddRange(sCloneMCEsp);
            }
            #endregion

            #region initialisation du dossier utilisÚ pour accÚder aux fichier modÞle de DRM demat
            // This has to run after the warehouse is chosen, because the folder for the DRM demat
            // model files is resolved from DRMEdite.EntrFiscId.
            e.NewEntity.RepertoireFichierDematDRM = DonnerRepertoireFichierDematDRM(e.NewEntity.DRMEdite.EntrFiscId);

            #endregion
        }

        /// <summary>
        /// Met a jour les autres propriÚtÚs en fonction de l'identifiant d'ÚditÚ
        /// </summary>
        /// <param name="sender">PropriÚtÚ EditeLeId</param>
        /// <param name="e">ScalarPropertyChangedEventArgs</param>
        [ValuePropertyChanged(typeof(ImpressionDRMUI), typeof(ImpressionDRMModule), UIPropertyList.EditeLeId)]
        private void EditeLeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionDRMUI, ImpressionDRMModule, Guid?> e)
        {
            // Brings the current item of EditionHisto in line with EditeLeId through a linear
            // search by Id; if no entry has that Id, the current item stays as it was.
            if (EditionHisto.CurrentItem != null && !GuidHelper.IsEqual(EditionHisto.CurrentItem.Id, EditeLeId))
            {
                ImpressionDRMUIEditionHistoView curDrm = null;
                foreach (ImpressionDRMUIEditionHistoView item in EditionHisto)
                {
                    if (GuidHelper.IsEqual(item.Id, EditeLeId))
                    {
                        curDrm = item;
                        break;
                    }
                }

                if (curDrm != null) EditionHisto.MoveCurrentTo(curDrm);
            }

            // With no id, or no current history entry, every history flag is cleared. Most of them
            // are written only when they are currently true, while both demat send flags are
            // written every time.
            if (GuidHelper.IsNullOrEmpty(EditeLeId) || EditionHisto.CurrentItem == null)
            {
                if (HistoEditBalance) HistoEditBalance = false;
                if (HistoEditRegistreES) HistoEditRegistreES = false;
                if (HistoEditListeDAADSA) HistoEditListeDAADSA = false;
                if (HistoEditDAI) HistoEditDAI = false;
                if (HistoEditANIVIN) HistoEditANIVIN = false;
                HistoEnvoiDematDRM = false;
                HistoEnvoiDematDRMParWebService = false;
                // Rgistres Espagne
                if (EstHistoRegDouaneMat) EstHistoRegDouaneMat = false;
                if (EstHistoRegDouaneProd) EstHistoRegDouaneProd = false;
                if (EstHistoRegistreElaboration) EstHistoRegistreElaboration = false;
                if (EstHistoRegAgriES) EstHistoRegAgriES = false;
                if (EstHistoRegAgriPratOeno) EstHistoRegAgriPratOeno = false;
                if (EstHistoRegAgriMiseEnBout) EstHistoRegAgriMiseEnBout = false;
            }
            else
            {
                // Otherwise the edit and archive flags of the current history entry are copied
                // into the module properties.
                this.HistoEditBalance = EditionHisto.CurrentItem.EditBalance;
                this.HistoEditRegistreES = EditionHisto.CurrentItem.EditRegistreES;
                this.HistoEditListeDAADSA = EditionHisto.CurrentItem.EditListeDAADSA;
                this.HistoEditDAI = EditionHisto.CurrentItem.EditDAI;
                this.HistoEditANIVIN = EditionHisto.CurrentItem.EditANIVIN;
                this.HistoEnvoiDematDRM = EditionHisto.CurrentItem.EnvoiDematDRM;
                // rÞgles Espagne
                this.CocheParDefautRegEspagne();

                this.HistoArchiveBalance = EditionHisto.CurrentItem.ArchiveBalance;
                this.HistoArchiveListeDAADSA = EditionHisto.CurrentItem.ArchiveListeDAADSA;
                this.HistoArchiveDAI = EditionHisto.CurrentItem.ArchiveDAI;
                this.HistoArchiveANIVIN = EditionHisto.CurrentItem.ArchiveANIVIN;
            }
        }

        /// <summary>
        /// Enclanche le calcul des cases coch╘es dans la drm editÚ en fonction des registres
        /// </summary>
        private void CocheParDefautRegEspagne()
        {
            // Reads CurrentItem.RegistreEspagne with no null check. The three customs register
            // flags are assigned directly, and the three agriculture flags are written only when
            // their value differs.
            this.EstHistoRegDouaneMat = this.EditionHisto.CurrentItem.RegistreEspagne.EstRegistreMatierePremiere;
            this.EstHistoRegDouaneProd = this.EditionHisto.CurrentItem.RegistreEspagne.EstRegistreProduitFini;
            this.EstHistoRegistreElaboration = this.EditionHisto.CurrentItem.RegistreEspagne.EstRegistreElaboration;
            if (this.EditionHisto.CurrentItem.RegistreEspagne.EstRegistreMiseEnBouteille != this.EstHistoRegAgriMiseEnBout)
            {
                this.EstHistoRegAgriMiseEnBout = this.EditionHisto.CurrentItem.RegistreEspagne.EstRegistreMiseEnBouteille;
            }
            if (this.EditionHisto.CurrentItem.RegistreEspagne.EstRegistreES != this.EstHistoRegAgriES)
            {
                this.EstHistoRegAgriES = this.EditionHisto.CurrentItem.RegistreEspagne.EstRegistreES;
            }
            if (this.EditionHisto.CurrentItem.RegistreEspagne.EstRegistrePratOenologique != this.EstHistoRegAgriPratOeno)
            {
                this.EstHistoRegAgriPratOeno = this.EditionHisto.CurrentItem.RegistreEspagne.EstRegistrePratOenologique;
            }
        }

        /// <summary>
        /// DÚclencher lors de l'initialisation du module pour mettre les params de la liste des historique d'edition
        /// </summary>
        [EventHandler(typeof(ImpressionDRMModule), NonemUICustomEvents.Initialize)]
        private void ImpressionDRMModule_Initialize(object sender, InitializeLookupModuleEventArgs<ImpressionDRMUIEditionHistoFilter> e)
        {
            // The history lookup is filtered by the edited warehouse and, when a month is current,
            // by that month; with no current month the Mois filter is left unset.
            e.Params.EntrFiscId = DRMEdite.EntrFiscId;
            if (ListeMoisHisto.CurrentItem != null)
                e.Params.Mois = ListeMoisHisto.CurrentItem.Mois;
        }

        /// <summary>
        /// Met ˆ jour l'historique des dÚclarations suivant le mois chargÚ lors du changement de la propriÚtÚ ListeMoisHistoIsSelected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EntityListViewPropertyChanged(typeof(ImpressionDRMUIMoisHisto), ListViewPropertyList.IsSelected)]        
        private void IsSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionDRMUIMoisHisto, EntityViewBase<ImpressionDRMUIMoisHisto>, bool> e)
        {
            // The history is reloaded only when a month becomes selected, but the demat flag below
            // is recomputed on both selection and deselection.
            if (e.CurrentValue) ChargerHistoDuMoisDRM();

            MiseAJourEstDRMDemat();
        }

        private void MiseAJourEstDRMDemat()
        {
            // EstDRMDemat is false when the warehouse has no parameters.
            ParamEntrFisc paramEntrFisc = DonnerParamEntrFisc();
            EstDRMDemat = paramEntrFisc != null && paramEntrFisc.EstDematDRM;
        }

        /// <summary>
        /// Charger l'historique des ents fiscs de type espagnoles pour voir s'il y a dÚjˆ ÚtÚ Úditer
        /// </summary>
        private void ChargerHistoEntrFiscDRMEspagne()
        {
            // Collects the failures of the agriculture branch so they are reported once, by the
            // check at the end.
            BusinessResult brAgg = new BusinessResult();
            // Nothing is computed for a warehouse with no Spanish warehouse data.
            if (EntrFisc.EntrepotEsp != null)
            {
                var brDouane = ServiceProviderHelper<IImpressionDRMService>.Instance.ChargerListeMoisDRMEspagneDouane(DRMEdite.EntrFiscId);
                if (CheckBusinessResult(brDouane))
                {
                    // No earlier customs declaration means this is the first one.
                    PremiereDeclaration = brDouane.Value.Count == 0;
                    DateTime dateTime;
                    //Si premiÞre dÚclaration on calcule la date de dÚbut de mois de la premiÞre
                    //livraison dans le registre de la douane correspondant au registre.
                    if (PremiereDeclaration == true)
                    {
                        BusinessResult<DateTime?> brDtDebut = ServiceProviderHelper<IMvtComptaMatService>.Instance.PremiereDtRegistreDouane(DRMEdite.EntrFiscId);
                        CheckBusinessResult(brDtDebut);
                        // For a first declaration, the start is the first date found in the
                        // customs register, or the working date when the register has none.
                        dateTime = brDtDebut.Value ?? InfosDossierUIContext.DefaultContext.DateTravail;
                    }
                    else
                    {
                        // Otherwise the start is the month after the month of the first entry
                        // returned by the service.
                        dateTime = brDouane.Value[0].Mois.AddMonths(1);
                    }
                    // The start is moved to the first day of its month, and the end month is
                    // derived from that start and the customs register type.
                    this.RegistreDouane.MoisDebutDeclaration = new DateTime(dateTime.Year, dateTime.Month, 1);
                    this.RegistreDouane.MoisDeclaration = DRMEspRules.DonnerDtFinDeclaration(dateTime, this.EntrFisc.EntrepotEsp.TypeRegistreDouane);
                }

                var brAgriC = ServiceProviderHelper<IImpressionDRMService>.Instance.ChargerListeMoisDRMEpagneAgri(DRMEdite.EntrFiscId);
                if (CheckBusinessResult(brAgriC))
                {
                    ExoComptaSocie exercice = null;
                    // The last fiscal year of the company is loaded only when the campaign follows
                    // the fiscal year; otherwise exercice stays null.
                    if (EntrFisc.PeriodiciteCampagne == ParametreCst.PeriodiciteCampagneEnum.Exercice)
                    {
                        BusinessResult br;
                        exercice = ServiceProviderHelper<IEntrepriseFacturanteService>.Instance.DonnerDernierExercice(EntrFisc.SocieteId, out br);
                        brAgg.Merge(br);
                    }

                    // The agriculture dates are computed only when the fiscal year lookup reported
                    // no failure.
                    if (brAgg.IsSuccess)
                    {
                        ExoComptaMat exo = ExoComptaMatRules.TransformerExoComptaSocie(exercice);
                        // PremiereDeclaration is written again here, so once this branch runs it
                        // reflects the agriculture history instead of the customs history.
                        PremiereDeclaration = brAgriC.Value.Count == 0;
                        if (PremiereDeclaration == true)
                        {
                            DateTime moisDebutPeriodeCampagne;
                            BusinessResult<DateTime?> brDtDebut = ServiceProviderHelper<IMvtComptaMatService>.Instance.PremiereDtRegistreAgriculture(DRMEdite.EntrFiscId);
                            brAgg.Merge(brDtDebut);
                            // The first date in the agriculture register is preferred; when there
                            // is none, the start of the campaign period that contains the working
                            // date is used.
                            if (brDtDebut.Value != null)
                                moisDebutPeriodeCampagne = brDtDebut.Value.Value;
                            else
                            {
                                BusinessResult br = new BusinessResult();
                                DateTime dtClosePeriode = InfosDossierUIContext.DefaultContext.DateTravail;
                                brAgg.Merge(br);
                                DateTime moisFinPerioCampagne;
                                DRMRules.PeriodeCampagne(EntrFisc.PeriodiciteCampagne, dtClosePeriode, exo, EntrFisc.MoisDebutCampagne, out moisDebutPeriodeCampagne, out moisFinPerioCampagne);
                            }
                            RegistreAgri.MoisDebutDeclaration = new DateTime(moisDebutPeriodeCampagne.Year, moisDebutPeriodeCampagne.Month, 1);
                        }
                        else
                        {
                            // For later declarations the start is the month after the month of the
                            // first returned entry, used as it is without moving it to day 1.
                            RegistreAgri.MoisDebutDeclaration = brAgriC.Value[0].Mois.AddMonths(1);
                        }
                        // The end month depends on the start, the agriculture register type, the
                        // campaign periodicity, the campaign start month and the fiscal year,
                        // which may be null.
                        RegistreAgri.MoisDeclaration = DRMEspRules.DonnerDtFinDeclaration(RegistreAgri.MoisDebutDeclaration, EntrFisc.EntrepotEsp.TypeRegistreAgri, EntrFisc.PeriodiciteCampagne, EntrFisc.MoisDebutCampagne, exercice);

                    }
                }
            }
            // Reports the merged failures of the fiscal year and first-date lookups.
            CheckBusinessResult(brAgg);
        }

        /// <summary>
        /// Chargement de l'historique du mois sÚlectionnÚ et crÚation d'un item un historique chargÚ
        /// </summary>
        private void ChargerHistoDuMoisDRM()
        {
            // Does nothing while _isChargementHistoDuMoisDRM is set.
            if (!_isChargementHistoDuMoisDRM)
            {
                // Old entries are removed first, so a month with no history leaves the list empty.
                if (this.EditionHisto.Count > 0)
                    this.EditionHisto.Clear();

                if (ListeMoisHisto.CurrentItem != null)
                {
                    // Loads the edited warehouse's history for the selected month, and adds one
                    // view item per history entry.
                    foreach (var itemHisto in this.DeclarationsDataProvider.ImpressionDRMUIEditionHistoUIService.ChargerListe(DRMEdite.EntrFiscId, ListeMoisHisto.CurrentItem.Mois))
                    {
                        var newDrm = this.EditionHisto.Add();
                        // The fields are filled between BeginEdit and EndEdit, so each item is
                        // committed once with all its values.
                        newDrm.BeginEdit();
                        newDrm.Id = itemHisto.Id;
                        newDrm.Dt = itemHisto.Dt;
                        newDrm.Commentaire = itemHisto.Commentaire;
                        newDrm.EditBalance = itemHisto.EditBalance;
                        newDrm.EditRegistreES = itemHisto.EditRegistreES;
                        newDrm.EditListeDAADSA = itemHisto.EditListeDAADSA;
                        newDrm.ArchiveBalance = itemHisto.ArchiveBalance;
                        newDrm.ArchiveListeDAADSA = itemHisto.ArchiveListeDAADSA;
                        newDrm.EnvoiDematDRM = itemHisto.EnvoiDematDRM;
                        newDrm.EditDAI = itemHisto.EditDAI;
                        newDrm.ArchiveDAI = itemHisto.ArchiveDAI;
                        newDrm.EditANIVIN = itemHisto.EditANIVIN;
                        newDrm.ArchiveANIVIN = itemHisto.ArchiveANIVIN;
                        newDrm.Mois = itemHisto.Mois;
                        // A Spanish sub-item is attached only to entries that carry Spanish
                        // register data; it is set with SetValueWithoutEdit while the item is
                        // still in edit mode.
                        if (itemHisto.RegistreEspagne != null)
                        {
                            var itemEsp = new ImpressionDRMUIEditionHistoEsp();

                            itemEsp.EstRegistreElaboration = itemHisto.RegistreEspagne.EstRegistreElaboration;
                            itemEsp.EstRegistreMatierePremiere = itemHisto.RegistreEspagne.EstRegistreMatierePremiere;
                            itemEsp.EstRegistreProduitFini = itemHisto.RegistreEspagne.EstRegistreProduitFini;
                            itemEsp.ArchiveRegistreElaboration = itemHisto.RegistreEspagne.ArchiveRegistreElaboration;
                            itemEsp.ArchiveRegistreMatierePremiere = itemHisto.RegistreEspagne.ArchiveRegistreMatierePremiere;
                            itemEsp.ArchiveRegistreProduitFini = itemHisto.RegistreEspagne.ArchiveRegistreProduitFini;
                            itemEsp.EstRegistreMiseEnBouteille = itemHisto.RegistreEspagne.EstRegistreMiseEnBouteille;
                            itemEsp.EstRegistreES = itemHisto.RegistreEspagne.EstRegistreES;
                            itemEsp.EstRegistrePratOenologique = itemHisto.RegistreEspagne.EstRegistrePratOenologique;
                            itemEsp.ArchiveRegistreMiseEnBouteille = itemHisto.RegistreEspagne.ArchiveRegistreMiseEnBouteille;
                            itemEsp.ArchiveRegistreES = itemHisto.RegistreEspagne.ArchiveRegistreES;
                            itemEsp.ArchiveRegistrePratOenologique = itemHisto.RegistreEspagne.ArchiveRegistrePratOenologique;
                            newDrm.SetValueWithoutEdit(ImpressionDRMUIEditionHistoView.ImpressionDRMUIEditionHistoEspProperty, itemEsp);
                        }

                        newDrm.EndEdit();
                    }
                }

                // When there is history, the first entry is selected and EditeLeId is made
                // non-nullable after it holds a real id.
                if (this.EditionHisto.Count > 0)
                {
                    this.EditeLeId = this.EditionHisto[0].Id;
                    if (EditeLeIdProperty.IsNullable) EditeLeIdProperty.IsNullable = false;
                }
                else
                {
                    // Without history, EditeLeId is made nullable before Guid.Empty is assigned,
                    // which clears the history flags through the EditeLeId change handler.
                    if (!EditeLeIdProperty.IsNullable) EditeLeIdProperty.IsNullable = true;
                    this.EditeLeId = Guid.Empty;
                }
            }
        }

        /// <summary>
        /// Au changement de la propriÚtÚ EditBalance, dÚcoche les balances ÚditÚes ˆ sa dÚsactivation, sinon coche par dÚfaut la balance douane
        /// </summary>
        [ValuePropertyChanged(typeof(ImpressionDRMUI), typeof(ImpressionDRMModule), UIPropertyList.EditBalance)]
        private void EditBalanceProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionDRMUI, ImpressionDRMModule, Boolean> e)
        {
            // While the _InitialiserEditeBalance state is active, the balance choices are left as
            // they are.
            if (!States.IsActive(_InitialiserEditeBalance))
            {
                // Unticking EditBalance clears all four balance choices; each one is written only
                // when it is currently true.
                if (!e.CurrentValue)
                {
                    if (e.EntityView.DRMEdite.BalanceDeclarantEdite) e.EntityView.DRMEdite.BalanceDeclarantEdite = false;
                    if (e.EntityView.DRMEdite.BalanceDouaneEdite) e.EntityView.DRMEdite.BalanceDouaneEdite = false;
                    if (e.EntityView.DRMEdite.BalanceInterprof1Edite) e.EntityView.DRMEdite.BalanceInterprof1Edite = false;
                    if (e.EntityView.DRMEdite.BalanceInterprof2Edite) e.EntityView.DRMEdite.BalanceInterprof2Edite = false;
                }
                else
                {
                    // Ticking it with no balance chosen selects the customs balance by default,
                    // but only for a DRM that is not dematerialised and for a region other than
                    // Champagne, compared by ordinal Id.
                    if (!e.EntityView.DRMEdite.BalanceDeclarantEdite &&
                        !e.EntityView.DRMEdite.BalanceDouaneEdite &&
                        !e.EntityView.DRMEdite.BalanceInterprof1Edite &&
                        !e.EntityView.DRMEdite.BalanceInterprof2Edite &&
                        !EstDRMDemat &&
                        !string.Equals(e.EntityView.ParamRegion.Id, ParametreCst.ParamRegionCode.Champagne, StringComparison.Ordinal))
                    {
                        e.EntityView.DRMEdite.BalanceDouaneEdite = true;
                    }
                    // The demat balance edit is reset each time EditBalance is ticked, whether or
                    // not a default balance was selected.
                    e.EntityView.EditBalanceDemat = false;
                }
            }
        }
    }
}
