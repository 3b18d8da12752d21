using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ApplicationServices;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.SqlClient.Attributes;
using Lanlavik.GC.Cuverie.CuveeProduitPasse;
using Lanlavik.GC.Cuverie.EtatsCuvees;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Palox.Services;
using Lanlavik.GC.Cuverie.Technologies.AppellationsControlees;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.DocStock;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Gamma.Division;
using Lanlavik.GC.GestionCom.ChargementDechargement;
using Lanlavik.GC.GestionCom.ConditionnementMagasin;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Parametre.AffecterServices;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.AideACreation;
using Lanlavik.GC.GestionCom.Produits.Part;
using Lanlavik.GC.GestionCom.RelationCompetenceServices;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Rules.Mouvement.Stock;
using Lanlavik.GC.GestionCom.Stock.BDD;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.GestionCom.Stock.BDD.Debug;
using Lanlavik.GC.GestionCom.Utilitaires.Formulaire;
using Lanlavik.GC.GestionCom.Utilitaires.Module;
using Lanlavik.GC.GestionCom.Utilitaires.PaginationService;
using Lanlavik.GC.GestionCom.Utilitaires.TransformationBase;
using Lanlavik.GC.GestionCom.Utilitaires;
using Lanlavik.GC.Cuverie.Cuveries;
using Lanlavik.GC.Cuverie.Cuveries.BDD;
using Lanlavik.GC.ComptaMat.Services;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.GestionCom.Stock.Entities.HelperInclusionSociete;
using Lanlavik.GC.GestionCom.AffectationCommerciale.Entities;
using Lanlavik.GC.GestionCom.AffectationCommerciale.BDD;
using Lanlavik.GC.GestionCom.UniteDePrix.Entities;
using Lanlavik.GC.GestionCom.UniteDePrix.BDD;
using Lanlavik.GC.GestionCom.TransformationsManager;
using Lanlavik.Data.SqlClient.ResultProcessors;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees;
using Lanlavik.GC.GestionCom.ContratDePrestation.Entities;
using Lanlavik.GC.GestionCom.ContratDePrestation.BDD;
using Lanlavik.GC.GestionCom.AffectationCommerciale;
using Lanlavik.GC.GestionCom.Produits.BDD;
using Lanlavik.GC.GestionCom.Stock.Entities;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Lanlavik.GC.GestionCom.BookingProduit.BDD;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.GestionCom.Produits.Specif;
using Lanlavik.Data.FabricsBasedOnLinq;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service for stock movement headers and details. Most methods are thin wrappers that give the
    /// caller a fresh BusinessResult.
    /// </summary>
    public class MvtStockService : Lanlavik.ServiceModel.ServiceBase, IMvtStockService
    {
        /// <summary>
        /// Sauvegarde du mouvement de stock.
        /// </summary>
        /// <param name="MvtStockASauver">Mouvement à sauvegarder.</param>
        /// <param name="idMvtStock">Id du mouvement stock sauveghardé.</param>
        public void SauverMvtStock(MvtStock MvtStockASauver, out Guid idMvtStock, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // The out parameter is assigned before the DAL call, so it always has a value, even
            // when the save fails.
            idMvtStock = Guid.Empty; //Initialise la variable de sortie

            MvtStockDAL.SauverMvtStock(MvtStockASauver, out idMvtStock, businessResult);

            // The new id is written back onto the object only on success and when it is not empty,
            // so callers may read MvtStockASauver.MvtStockId directly.
            if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(idMvtStock))
            {
                MvtStockASauver.MvtStockId = idMvtStock;
            }
        }

        /// <summary>
        /// Sauvegarde du mouvement de stock.
        /// </summary>
        /// <param name="MvtStockAModifier">Mouvement à modifier.</param>
        public void ModifierMvtStock(MvtStock MvtStockAModifier, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            MvtStockDAL.ModifierMvtStock(MvtStockAModifier, businessResult);
        }


        /// <summary>
        /// Modifier l'entete du document de stock.
        /// </summary>
        /// <param name="mvtStockAModifier">Mouvement à modifier.</param>
        public static BusinessResult ModifierEnteteMvtStock(MvtStock mvtStockAModifier)
        {
            return MvtStockDAL.ModifierEnteteMvtStock(mvtStockAModifier);
        }

        /// <summary>
        /// Supprime le mouvement de stock.
        /// </summary>
        /// <param name="IdMvtStock">Id du mouvement stock supprimmé.</param>
        public void SupprimerParId(Guid IdMvtStock, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            MvtStockDAL.SupprimerParId(IdMvtStock, businessResult);
        }

        /// <summary>
        /// Charge la liste des IEnteteMvtListe
        /// </summary>
        ///  <param name="saisie">Type de mouvement attendu pour filtrer la liste</param>
        /// <returns>La liste des IEnteteMvtListe</returns>
        public List<EnteteMvtListe> ChargerListeIEnteteMvtListe(StockCst.IEnteteMvtSaisie saisie, out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();
            return MvtStockDAL.ChargerListeIEnteteMvtListe(saisie, gestionErreur);
        }

        /// <summary>
        /// Charge la liste des enteteMvtListe en fonction des applications du droit d'accés utilisateur connecté
        /// </summary>
        /// <param name="saisie">Type de mvt</param>
        /// <returns>Retour de service contenant la liste des mvtlistes</returns>
        public BusinessResult<List<EnteteMvtListe>> ChargerListeIEnteteMvtListeSelonAppli(StockCst.IEnteteMvtSaisie saisie, ERPApplicationEnum eRPApplication)
        {
            BusinessResult<List<EnteteMvtListe>> gestionErreurs = new BusinessResult<List<EnteteMvtListe>>();
            List<EnteteMvtListe> mvtListe = new List<EnteteMvtListe>();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(MvtStockService)))
            {
                BusinessResult gestionErreurPartielle;
                // The headers from stock are always loaded. Cuverie interventions are appended
                // only when the application flags include ReadCuverie.
                List<EnteteMvtListe> mvtStockList = ChargerListeIEnteteMvtListe(saisie, out gestionErreurPartielle);
                gestionErreurs.Merge(gestionErreurPartielle);
                if (gestionErreurs.IsSuccess)
                {
                    mvtListe.AddRange(mvtStockList);
                }
                // This is a bit flag test: ReadCuverie may be combined with other application
                // flags.
                if (gestionErreurs.IsSuccess && (eRPApplication & ERPApplicationEnum.ReadCuverie) == ERPApplicationEnum.ReadCuverie)
                {
                    InterventionLookupFilter filter = new InterventionLookupFilter();
                    if (saisie == StockCst.IEnteteMvtSaisie.MvtgpentreeBrD)
                    {
                        filter.TypesMvts.Add(Cuverie.CuverieCst.TypeMvt.FonteSucre);
                    }
                    else if (saisie == StockCst.IEnteteMvtSaisie.MvtgpReceptionBRUTDeg)
                    {
                        filter.TypesMvts.Add(Cuverie.CuverieCst.TypeMvt.Degorgement);
                    }
                    else if (saisie == StockCst.IEnteteMvtSaisie.MvtgpMenu)
                    {
                        filter.TypesMvts.Add(Cuverie.CuverieCst.TypeMvt.Chaptalisation);
                    }
                    // Only three entry types map to an intervention type. For any other type the
                    // filter stays empty and no intervention query is made.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.TypesMvts))
                    {
                        BusinessResult gestionErreurFiltre;
                        List<Intervention> interventions = SharedServiceProviderHelper<IInterventionService>.Instance.ChargerInterventionsAvecFiltre(filter, InterventionInfosAChargerEnum.None, out gestionErreurFiltre);
                        gestionErreurs.Merge(gestionErreurFiltre);
                        if (gestionErreurs.IsSuccess)
                        {
                            foreach (Intervention intervention in interventions)
                            {
                                mvtListe.Add(EnteteMvtTransformation.InterventionVersEnEnteteMvtListe(intervention));
                            }
                        }
                    }
                }
                if (gestionErreurs.IsSuccess)
                {
                    dataAccessSession.Complete();
                    // Value is set only after a successful commit. On failure the caller gets the
                    // errors and a null list.
                    gestionErreurs.Value = mvtListe;
                }
            }
            return gestionErreurs;
        }

        /// <summary>
        /// Indique si la nomenclature est utilisée par un détail de mouvement de stock.
        /// </summary>
        /// <param name="nomenclatureId"></param>
        /// <param name="gestionErreur"></param>
        /// <returns></returns>
        public bool ExistenceNomenIdMvtStockDetail(Guid nomenclatureId, out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();
            return MvtStockDAL.ExistenceNomenIdMvtStockDetail(nomenclatureId, gestionErreur);
        }

        /// <summary>
        /// Retourne les données du mouvement de stock identifié par son Id donné en paramètre.
        /// </summary>
        /// <param name="idTechniqueACharger"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public MvtStock ChargerMvtStock(Guid idTechniqueACharger, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return MvtStockDAL.ChargerMvtStock(idTechniqueACharger, businessResult);
        }
        /// <summary>
        /// Charge une liste de MvtStockDetail à partir une liste de MvtStockId
        /// </summary>
        /// <param name="listeMvtStockId">La liste de MvtStockDetail à charger</param>
        /// <returns></returns>
        public static BusinessResult<List<MvtStockDetail>> ChargerListeMvtStockDetailPourListeMvtStockId(HashSet<Guid> listeMvtStockId)
        {
            return MvtStockDAL.ChargerListeMvtStockDetailPourListeMvtStockId(listeMvtStockId);
        }

        /// <summary>
        /// Charge la liste des MvtStockDetail filtré au produit fourni en paramétre
        /// </summary>
        /// <param name="ProduitId"></param>
        /// <param name="LotId"></param>
        public List<MvtStockDetail> ChargerListeMvtStockDetailSuivantProduitId(Guid ProduitId, Guid LotId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return MvtStockDAL.ChargerListeMvtStockDetailSuivantProduitId(ProduitId, LotId, businessResult);
        }

        /// <summary>
        /// Indique si un objet de stock vrac du même type de raisin que le famille artcile de la palox à des cuvées associées
        /// </summary>
        public static bool ExisterMvtStockVracAvecCuvee(Guid famPdtId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return MvtStockDAL.ExisterMvtStockVracAvecCuvee(famPdtId, businessResult);
        }

        public MvtStock ChargerMvtStockParNrPiece(int nrPiece, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return MvtStockDAL.ChargerMvtStockParNrPiece(nrPiece, businessResult);
        }

        /// <summary>
        /// Méthode de chargement des données nécessaires pour faire les valorisations de stock
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="paramStock"></param>
        /// <param name="produitVracId"></param>
        /// <param name="listeProduitDejaCharge"></param>
        /// <param name="listeFamArtDejaCharge"></param>
        /// <param name="listeVinAlcDejaCharge"></param>
        /// <returns></returns>
        public static BusinessResult<ValorisationStockManager> ChargerMvtStockParDatePourValorisationStock(DateTime dt, ParamStock paramStock, Guid? produitVracId, List<GestionCom.Produits.Produit> listeProduitDejaCharge, List<GestionCom.Produits.FamArt> listeFamArtDejaCharge, List<VinAlc> listeVinAlcDejaCharge)
        {
            return MvtStockDAL.ChargerMvtStockParDatePourValorisationStock(dt, paramStock, produitVracId, listeProduitDejaCharge, listeFamArtDejaCharge, listeVinAlcDejaCharge);
        }

        /// <summary>
        /// Indique si le mvtstock est synchronisé par un autre module, comme par exemple la cuverie
        /// </summary>
        /// <param name="mvtStockId"></param>
        /// <returns></returns>
        public static BusinessResult<bool> EstMvtStockSynchroniseCuverie(Guid mvtStockId)
        {
            return MvtStockDAL.EstMvtStockSynchroniseCuverie(mvtStockId);
        }

        public BusinessResult<bool> EstMvtStockDetail(Guid produitId)
        {
            return MvtStockDAL.EstMvtStockDetail(produitId);
        }
        
        /// <summary>
        /// Permet de changer l'état de synchronisation envoi de la commande mvtstockdetail vers erp bilan carbone
        /// </summary>
        /// <param name="mvtStockDetailId"></param>
        /// <param name="etatSynchronisationId"></param>
        /// <returns></returns>
        public BusinessResult ChangerEtatSynchroId(Guid mvtStockDetailId, string etatSynchronisationId)
        {
            return MvtStockDAL.ChangerEtatSynchroId(mvtStockDetailId, etatSynchronisationId);
        }

        /// <summary>
        /// Renvoi la liste des MvtStockId associé à des MvtStockDetail qui ne peuvent être supprimés.
        /// </summary>
        /// <param name="dt">Date maximale (exclue) pour considérer un mouvement</param>
        /// <param name="entrepriseId">Id de l'entreprise</param>
        /// <returns></returns>
        public static BusinessResult<HashSet<Guid>> ChargerListeMvtStockIdNonSupprimable(DateTime dt, Guid entrepriseId)
        {
            return MvtStockDAL.ChargerListeMvtStockIdNonSupprimable(dt, entrepriseId);
        }

        /// <summary>
        /// Supprime les MvtStockDetail &lt; à la date passée en paramètre
        /// </summary>
        /// <param name="dt">Date maximale (exclue) pour supprimer un mouvement</param>
        /// <param name="entrepriseId">Id de l'entreprise concernée par la suppression</param>
        /// <param name="treatmentReport">TreatmentReport permettant d'avoir un état d'avancement et de gérer l'arrêt du traitement </param>
        /// <param name="listeMvtStockIdAIgnorer">La liste des mvt stock id à ne pas supprimer</param>
        /// <returns>Retourne le résultat de l'opération</returns>
        public static BusinessResult<int> PurgerHistoriqueMvtStockDetail(DateTime dt, Guid entrepriseId, TreatmentReport treatmentReport, HashSet<Guid> listeProduitIdAIgnorer, HashSet<Guid> listeMvtStockIdAIgnorer)
        {
            // The report is required, because progress is recorded before the first batch and
            // after each one.
            Requires.NotNull(treatmentReport, "treatmentReport");
            BusinessResult<int> purgeResult = new BusinessResult<int>() { Value = 0 };

            // Chargement des mouvements de stock detail pour les recalcul de stockVirt plus tard pour ne pas avoir à purger
            BusinessResult<HashSet<Guid>> listeIdMvtStockDetailParentRes = MvtStockDAL.ChargerListeIdMvtStockDetailParent(dt, entrepriseId);
            purgeResult.Merge(listeIdMvtStockDetailParentRes);
            // Returns early with a count of 0 if loading the parents failed.
            if (!purgeResult.IsSuccess)
            {
                return purgeResult;
            }

            purgeResult.Merge(PurgeMvtStockService.EnregistrerAvancement(treatmentReport, TreatmentState.Running, CommonCst.GCTreatmentReportInformation.PurgeMvtStockComptaMat, purgeResult.Value));
            if (purgeResult.IsSuccess)
            {
                BusinessResult<int> result;
                // Deletes in batches until one batch removes nothing. For example, batches of 500,
                // 500 and 0 give a total of 1000. Any error stops the loop while keeping the count
                // reached so far.
                do
                {
                    // The parent ids are passed to each batch, so the parents are not purged as
                    // ordinary rows.
                    result = MvtStockDAL.PurgerHistoriqueMvtStockDetailParPaquet(dt, entrepriseId, listeProduitIdAIgnorer, listeIdMvtStockDetailParentRes.Value, listeMvtStockIdAIgnorer);
                    purgeResult.Merge(result);
                    if (purgeResult.IsSuccess)
                    {
                        purgeResult.Value += result.Value;
                        purgeResult.Merge(PurgeMvtStockService.EnregistrerAvancement(treatmentReport, TreatmentState.Running, CommonCst.GCTreatmentReportInformation.PurgeMvtStockComptaMat, purgeResult.Value));
                    }
                }
                while (purgeResult.IsSuccess && result.Value > 0);
                // Suppression des détails de mouvement de stock parents inutilisés
                if (purgeResult.IsSuccess && EnumerableHelper.IsNotNullOrEmpty(listeIdMvtStockDetailParentRes.Value))
                {
                    // Suppression des mouvements de stock detail parent
                    BusinessResult<int> supprimerListeMvtStockDetailParentRes = MvtStockDAL.SupprimerListeMvtStockDetailParent(listeIdMvtStockDetailParentRes.Value, listeProduitIdAIgnorer, listeMvtStockIdAIgnorer);
                    purgeResult.Merge(supprimerListeMvtStockDetailParentRes);
                    if (purgeResult.IsSuccess)
                    {
                        purgeResult.Value += supprimerListeMvtStockDetailParentRes.Value;
                        purgeResult.Merge(PurgeMvtStockService.EnregistrerAvancement(treatmentReport, TreatmentState.Running, CommonCst.GCTreatmentReportInformation.PurgeMvtStockComptaMat, purgeResult.Value));
                    }
                }
            }
            return purgeResult;
        }

        /// <summary>
        /// Supprime les MvtStock &lt; à la date passée en paramètre
        /// </summary>
        /// <param name="dt">Date maximale (exclue) pour supprimer un mouvement</param>
        /// <param name="listeMvtStockIdAIgnorer">La liste des mvt stock id à ne pas supprimer</param>
        /// <returns>Résultat de l'opération</returns>
        public static BusinessResult PurgerHistoriqueMvtStock(DateTime dt, HashSet<Guid> listeMvtStockIdAIgnorer)
        {
            return MvtStockDAL.PurgerHistoriqueMvtStock(dt, listeMvtStockIdAIgnorer);
        }

        /// <summary>
        /// Sauvegarde du mouvement de stock qui ne doit pas mettre à jour le stock
        /// </summary>
        /// <param name="mvtStockASauver"></param>
        /// <param name="idMvtStock"></param>
        /// <returns></returns>
        public static BusinessResult SauverMvtStockSansMAJStock(MvtStock mvtStockASauver, out Guid idMvtStock)
        {
            BusinessResult res = new BusinessResult();
            // Uses the same DAL save as SauverMvtStock but does not write the new id back onto the
            // object. Only the out parameter carries it.
            MvtStockDAL.SauverMvtStock(mvtStockASauver, out idMvtStock, res);
            return res;
        }

        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            return MvtStockDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
    }
}
