using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe implémentant le contrat @(IDegorgementService)
    /// </summary>
    public class DegorgementService : ServiceBase, IDegorgementService
    {
        #region IDegorgementService Membres
        
        /// <summary>
        /// Charge le Dégorgement d'après l'Id en paramètre
        /// </summary>
        /// <param name="degorgementId">Identifiant du dégorgement</param>
        /// <returns>Le dégorgement trouvé, null sinon.</returns>
        public BusinessResult<Degorgement> ChargerDegorgement(Guid degorgementId)
        {
            return DegorgementDAL.ChargerDegorgement(degorgementId, false);
        }

        /// <summary>
        /// Charge une liste de Dégorgement en fonction d'un objet contenant les filtres
        /// </summary>
        /// <param name="filtre">Objet contenant les filtres ou null si pas de filtres</param>
        /// <returns>La liste de Dégorgement trouvés.</returns>
        public BusinessResult<List<Degorgement>> ChargerDegorgementsAvecFiltre(DegorgementFiltre filtre)
        {
            return DegorgementDAL.ChargerDegorgementsAvecFiltre(filtre);
        }

        /// <summary>
        /// Sauve le Dégorgement en paramètre
        /// </summary>
        /// <param name="degorgement">Dégorgement à sauvegarder</param>
        /// <param name="exoComptaSocieNegociant">L'exo acutel de la société négociant</param>
        /// <param name="estLogicielCuve">
        /// True si le logiciel est Cuvé Gestion Commerciale
        /// </param>
        /// <param name="paramDegorgement">
        /// Paramètres de dégorgement liés à une société
        /// </param>
        /// <returns>Le résultat contenant le Dégorgement sauvegardé si la création s'est déroulée normalement</returns>
        public BusinessResult<Degorgement> SauverDegorgement(
            Degorgement degorgement,
            ExoComptaMat exoComptaSocieNegociant,
            bool estLogicielCuve,
            ParamDegorgement paramDegorgement)
        {
            // Filled by each service call through an out parameter and merged into ret right
            // after.
            BusinessResult resultat;
            BusinessResult<Degorgement> ret = new BusinessResult<Degorgement>();
            // Checked before the session opens, so a null degorgement throws instead of coming
            // back as a failed result.
            Requires.NotNull(degorgement, "degorgement");

            // Every write below shares this session. It is completed only when the whole save
            // succeeds.
            using (var session = new GCDataAccessSession(ret, typeof(DegorgementService)))
            {
                // Préparation du Nr de Pièce
                degorgement.NrPiece = new ParamStockService().RenvoyerEtIncrementerNrPiece(degorgement.NrPiece, out resultat);
                ret.Merge(resultat);

                // Préparation des infos du fournisseur pour la transformation
                var fournisseurDegorgementMvtComptaMat = new DegorgementVersMvtComptaMatTransformationBDD().AlimenterFournisseurDonneesDegorgement(degorgement, exoComptaSocieNegociant);
                ret.Merge(fournisseurDegorgementMvtComptaMat);
                // If the number or the provider failed, the session is left uncompleted and
                // nothing is saved.
                if (!ret.IsSuccess)
                {
                    return ret;
                }

                // Sauvegarde du Dégorgement
                ret.Merge(Sauver(degorgement, fournisseurDegorgementMvtComptaMat.Value, exoComptaSocieNegociant, estLogicielCuve, paramDegorgement));
                // On failure ret.Value stays unset, so the caller gets no degorgement back.
                if (ret.IsSuccess)
                {
                    session.Complete();
                    ret.Value = degorgement;
                }
            }
            return ret;
        }

        /// <summary>
        /// Sauvegarde le dégorgement en fonction du contexte de création ou de modification et du type de mouvement.
        /// Prend en compte les cas particuliers à GestionCommercial ou LogicielChai ou LogicielCuve
        /// </summary>
        /// <param name="degorgement">Dégorgement à sauvegarder</param>
        /// <param name="fournisseurDegorgementMvtComptaMat">Le fournisseur à utiliser pour la transformation du dégorgement en MvtComptaMat</param>
        /// <param name="exoComptaSocieNegociant">L'exo acutel de la société négociant</param>
        /// <param name="estLogicielCuve">
        /// True si le logiciel est Cuvé Gestion Commerciale
        /// </param>
        /// <param name="paramDegorgement">
        /// Paramètres de dégorgement liés à une société
        /// </param>
        internal static BusinessResult Sauver(
            Degorgement degorgement,
            FournisseurDegorgementMvtComptaMat fournisseurDegorgementMvtComptaMat,
            ExoComptaMat exoComptaSocieNegociant,
            bool estLogicielCuve, 
            ParamDegorgement paramDegorgement)
        {
            BusinessResult resultat;
            BusinessResult ret = new BusinessResult();
            MvtStockService mvtStockService = new MvtStockService();
            MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();

            // Chargement de la pièce de mouvement de stock pour connaître le contexte
            MvtStock mvtStock = null;
            if (!GuidHelper.IsNullOrEmpty(degorgement.MvtStockId))
            {
                mvtStock = mvtStockService.ChargerMvtStock(degorgement.MvtStockId, out resultat);
                ret.Merge(resultat);
                if (!ret.IsSuccess)
                {
                    return ret;
                }
            }

            // Préparation de la gestion de l'inventaire
            InventaireServices servicesInventaire = new InventaireServices();
            // Prepared before any write, while the existing movements still hold their old state.
            bool gestionInventairesPosterieurs = false;
            gestionInventairesPosterieurs = servicesInventaire.PreparerGestionInventairesPosterieurs(
                degorgement.MvtStockId,
                degorgement.MvtComptaMatId.HasValue ? degorgement.MvtComptaMatId.Value : Guid.Empty,
                mvtStock == null ? InventaireServices.ContexteSaisieEnum.Creation : InventaireServices.ContexteSaisieEnum.Modification,
                ret);
            if (!ret.IsSuccess)
            {
                return ret;
            }

            // Sauvegarde des pièces de mouvement de stock et de cave
            Guid newId;
            // Kept before line 159 overwrites MvtComptaMatId. It is used later to choose between
            // modify and create, and to delete the old excise movement.
            Guid? backupOldMvtComptaMatId = degorgement.MvtComptaMatId;
            Guid comptaMatId;

            // Transformation en pièce de compta matière
            var mvtComptaMat = DegorgementTransformation.VersMvtComptaMat(degorgement, fournisseurDegorgementMvtComptaMat);
            ret.Merge(mvtComptaMat);
            if (!ret.IsSuccess)
            {
                return ret;
            }

            // The new excise entry is written before the old one is deleted further down. If a
            // step in between fails, the old entry is not touched.
            mvtComptaMatService.AjouterEcriture(mvtComptaMat.Value, out comptaMatId, out resultat);
            ret.Merge(resultat);
            if (!ret.IsSuccess)
            {
                return ret;
            }
            degorgement.MvtComptaMatId = comptaMatId;

            // Sauvegarde du mouvement de stock et de cave
            var mvtStockResult = DegorgementTransformation.VersMvtStock(degorgement, fournisseurDegorgementMvtComptaMat);
            ret.Merge(mvtStockResult);
            if (!ret.IsSuccess)
            {
                return ret;
            }

            // Modify only when both the stock id and the former excise id exist. Otherwise a new
            // stock movement is created and its id is stored on the degorgement before the entity
            // is saved.
            if (!GuidHelper.IsNullOrEmpty(degorgement.MvtStockId) && !GuidHelper.IsNullOrEmpty(backupOldMvtComptaMatId))
            {
                mvtStockService.ModifierMvtStock(mvtStockResult.Value, out resultat);
                ret.Merge(resultat);
            }
            else
            {
                mvtStockService.SauverMvtStock(mvtStockResult.Value, out newId, out resultat);
                ret.Merge(resultat);
                degorgement.MvtStockId = newId;
            }
            if (!ret.IsSuccess)
            {
                return ret;
            }

            // Sauvegarde de l'entité Dégorgement
            ret.Merge(EnregistrerEntiteDegorgement(degorgement, paramDegorgement));
            if (!ret.IsSuccess)
            {
                return ret;
            }

            // Sauvegarde de la perte issue le cas échéant
            ret.Merge(SauverPerteIssueDegorgementGC(degorgement, exoComptaSocieNegociant, estLogicielCuve));
            if (!ret.IsSuccess)
            {
                return ret;
            }

            // Suppression des anciennes pièces de mouvements
            if (!GuidHelper.IsNullOrEmpty(backupOldMvtComptaMatId))
            {
                mvtComptaMatService.Supprimer(backupOldMvtComptaMatId.Value, out resultat, true);
                ret.Merge(resultat);
                if (!ret.IsSuccess)
                {
                    return ret;
                }
            }

            // Sauvegarde dans la table Stock - Mise à jour des stocks
            StockDAL.AjouterExterne(mvtStockResult.Value.MvtStockDetail, resultat = new BusinessResult(), fournisseurDegorgementMvtComptaMat);
            ret.Merge(resultat);
            if (!ret.IsSuccess)
            {
                return ret;
            }

            // Gestion de l'inventaire
            if (gestionInventairesPosterieurs)
            {
                servicesInventaire.GererInventairesPosterieurs(
                    mvtStockResult.Value,
                    mvtComptaMat.Value,
                    mvtStock == null ? InventaireServices.ContexteSaisieEnum.Creation : InventaireServices.ContexteSaisieEnum.Modification,
                    ret,
                    fournisseurDegorgementMvtComptaMat);
            }

            return ret;
        }

        /// <summary>
        /// Enregistre l'objet dégorgement en base de données
        /// </summary>
        /// <param name="degorgement">Dégorgement à sauvegarder</param>
        /// <param name="paramDegorgement">
        /// Paramètres de dégorgement liés à une société
        /// </param>
        private static BusinessResult EnregistrerEntiteDegorgement(Degorgement degorgement, ParamDegorgement paramDegorgement)
        {
            BusinessResult ret = new BusinessResult();

            // Sauvegarde/Mise à jour de l'entité sur la base de l'état actuel de sa propriété "State"
            ret.Merge(DegorgementDAL.SauverDegorgement(degorgement, paramDegorgement));
            if (ret.IsSuccess)
            {
                // Delete then re-save, so lines removed on the client also disappear from the
                // database. The same applies to the supplies below.
                ret.Merge(DegorgementDAL.SupprimerDegorgementListeLiqueurMCRDetail(degorgement.Id));
            }
            if (ret.IsSuccess)
            {
                ret.Merge(DegorgementDAL.SauverDegorgementListeLiqueurMCRDetail(degorgement.Id, degorgement.ListeDegorgementLiqueurMCRDetail));
            }
            if (ret.IsSuccess)
            {
                ret.Merge(DegorgementDAL.SauverDegorgementDestination(degorgement.Id, degorgement.DegorgementDestination));
            }
            if (ret.IsSuccess)
            {
                ret.Merge(DegorgementDAL.SupprimerDegorgementListeFourniture(degorgement.Id));
            }
            if (ret.IsSuccess)
            {
                // The supplies list is read from the destination, not from the degorgement itself.
                ret.Merge(DegorgementDAL.SauverDegorgementListeFourniture(degorgement.Id, degorgement.DegorgementDestination.ListeDegorgementFourniture));
            }
            if (ret.IsSuccess)
            {
                // A zero volume removes any stored record, so clearing the volume on an edit
                // deletes the row saved before.
                if (degorgement.DegorgementBVDLies.Volume != 0)
                {
                    // On ne sauve le BVD que s'il y a un volume
                    ret.Merge(DegorgementDAL.SauverDegorgementBVDLies(degorgement.Id, degorgement.DegorgementBVDLies));
                }
                else
                {
                    ret.Merge(DegorgementDAL.SupprimerDegorgementBVDLies(degorgement.Id));
                }
            }
            if (ret.IsSuccess)
            {
                // Same rule as the lees row above: zero volume deletes, any other volume saves.
                if (degorgement.DegorgementRetourDoseuse.Volume != 0)
                {
                    // On ne sauve le retour doseuse que s'il y a un volume
                    ret.Merge(DegorgementDAL.SauverDegorgementRetourDoseuse(degorgement.Id, degorgement.DegorgementRetourDoseuse));
                }
                else
                {
                    ret.Merge(DegorgementDAL.SupprimerDegorgementRetourDoseuse(degorgement.Id));
                }
            }
            return ret;
        }

        /// <summary>
        /// Supprimer le Dégorgement en paramètre (avec toutes ses caractéristiques)
        /// </summary>
        /// <param name="degorgementId">Identifiant du dégorgement à supprimer</param>
        /// <param name="exoComptaSocieNegociant">L'exo acutel de la société négociant</param>
        /// <returns>TRUE si la suppression du Dégorgement s'est déroulée normalement</returns>
        public BusinessResult SupprimerDegorgement(Guid degorgementId, ExoComptaMat exoComptaSocieNegociant)
        {
            BusinessResult ret = new BusinessResult();
            // An unknown id returns success with no effect, because Value is null and ret has no
            // error.
            BusinessResult<Degorgement> degorgementResult = ChargerDegorgement(degorgementId);
            ret.Merge(degorgementResult);
            if (!ret.IsSuccess || degorgementResult.Value == null)
            {
                return ret;
            }

            MvtStock mvtStockDestination;
            BusinessResult resultat;
            // Loaded before the session. It is needed after the degorgement rows are gone, to
            // remove the stock movement and reverse the stock.
            mvtStockDestination = new MvtStockService().ChargerMvtStock(degorgementResult.Value.MvtStockId, out resultat);
            ret.Merge(resultat);

            // On met à jour les valeurs des OUT du fournisseur de données avec le mouvement à supprimer
            BusinessResult<FournisseurDegorgementMvtComptaMat> fournisseurDegorgementMvtComptaMat =
                new BusinessResult<FournisseurDegorgementMvtComptaMat>();

            if (ret.IsSuccess)
            {
                // The provider is built from the record as it was stored, so the stock reversal at
                // line 379 uses the data of the movement being deleted.
                fournisseurDegorgementMvtComptaMat = new DegorgementVersMvtComptaMatTransformationBDD()
                    .AlimenterFournisseurDonneesDegorgement(degorgementResult.Value, exoComptaSocieNegociant);
                ret.Merge(fournisseurDegorgementMvtComptaMat);
            }

            InventaireServices servicesInventaire = new InventaireServices();
            bool gestionInventairesPosterieurs = false;
            if (ret.IsSuccess)
            {
                // Prepared in the Suppression context while the movements still exist.
                gestionInventairesPosterieurs = servicesInventaire.PreparerGestionInventairesPosterieurs(
                    degorgementResult.Value.MvtStockId,
                    degorgementResult.Value.MvtComptaMatId.HasValue ? degorgementResult.Value.MvtComptaMatId.Value : Guid.Empty,
                    InventaireServices.ContexteSaisieEnum.Suppression,
                    ret);
            }

            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(DegorgementService)))
            {
                PerteService perteServices = new PerteService();

                // On supprime les pertes associées
                ret.Merge(perteServices.SupprimerPertesIssuesDegorgement(degorgementId));
                if (ret.IsSuccess)
                {
                    ret.Merge(DegorgementDAL.SupprimerDegorgementBVDLies(degorgementId));
                }
                if (ret.IsSuccess)
                {
                    ret.Merge(DegorgementDAL.SupprimerDegorgementRetourDoseuse(degorgementId));
                }
                if (ret.IsSuccess)
                {
                    ret.Merge(DegorgementDAL.SupprimerDegorgementListeFourniture(degorgementId));
                }
                if (ret.IsSuccess)
                {
                    ret.Merge(DegorgementDAL.SupprimerDegorgementDestination(degorgementId));
                }
                if (ret.IsSuccess)
                {
                    ret.Merge(DegorgementDAL.SupprimerDegorgementListeLiqueurMCRDetail(degorgementId));
                }
                if (ret.IsSuccess)
                {
                    ret.Merge(DegorgementDAL.SupprimerDegorgement(degorgementId));
                }
                // The stock movement is deleted only if one was found at load time.
                if (ret.IsSuccess && mvtStockDestination != null)
                {
                    new MvtStockService().SupprimerParId(degorgementResult.Value.MvtStockId, out resultat);
                    ret.Merge(resultat);
                }
                if (ret.IsSuccess && !GuidHelper.IsNullOrEmpty(degorgementResult.Value.MvtComptaMatId))
                {
                    // Demande les suppression des mouvements de compta matières
                    MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                    mvtComptaMatService.Supprimer(degorgementResult.Value.MvtComptaMatId.Value, out resultat, true);
                    ret.Merge(resultat);
                }
                if (ret.IsSuccess && mvtStockDestination != null)
                {
                    // Reverses the quantities of the deleted stock movement's details.
                    ret.Merge(StockService.Supprimer(mvtStockDestination.MvtStockDetail, fournisseurDegorgementMvtComptaMat.Value));
                }

                if (ret.IsSuccess && gestionInventairesPosterieurs)
                {
                    // No movements are passed: in the Suppression context only the prepared state
                    // is used.
                    servicesInventaire.GererInventairesPosterieurs(
                        null,
                        null,
                        InventaireServices.ContexteSaisieEnum.Suppression,
                        ret,
                        null);
                }

                if (ret.IsSuccess)
                {
                    session.Complete();
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns an empty successful result when estLogicielCuve is true, so nothing is written
        /// for losses in that case.
        /// </summary>
        private static BusinessResult SauverPerteIssueDegorgementGC(Degorgement degorgement, ExoComptaMat exoComptaSocieNegociant, bool estLogicielCuve)
        {
            if (!estLogicielCuve)
            {
                PerteService perteService = new PerteService();
                return perteService.SauverPerteIssueDegorgement(degorgement, exoComptaSocieNegociant);
            }
            return new BusinessResult();
        }


        /// <summary>
        /// Renvoi les degorgements en fonction des NrPiece en paramètres
        /// </summary>
        /// <param name="listeNrPiece">liste des nrPièce rechercher</param>
        /// <returns>Liste des Degorgements trouver en fonction des NrPiece</returns>
        internal BusinessResult<List<Degorgement>> DonnerListeDegorgementDepuisNrPiece(List<int> listeNrPiece)
        {
            BusinessResult<List<Degorgement>> ret = new BusinessResult<List<Degorgement>>();
            ret.Value = new List<Degorgement>();
            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(DegorgementDAL)))
            {
                // Piece numbers with no degorgement simply give no id.
                BusinessResult<List<Guid>> guids = DegorgementDAL.DonnerListeIdepuisNrPiece(listeNrPiece);
                ret.Merge(guids);
                if (!ret.IsSuccess)
                {
                    return ret;
                }
                foreach (Guid rg in guids.Value)
                {
                    // Any failed load aborts the whole call, and the partial list is discarded
                    // with the session.
                    BusinessResult<Degorgement> rDegorgement = ChargerDegorgement(rg);
                    ret.Merge(rDegorgement);
                    if (!ret.IsSuccess)
                    {
                        return ret;
                    }
                    // Ids whose record is not found are skipped without error.
                    if (rDegorgement.Value != null)
                    {
                        ret.Value.Add(rDegorgement.Value);
                    }
                }
                if (ret.IsSuccess)
                {
                    session.Complete();
                }
            }
            return ret;
        }

        /// <summary>
        /// Charge la liste des taux BVD lies stockée en BDD
        /// </summary>
        /// <returns>Taux BVD lies chargés</returns>
        public BusinessResult<List<DegorgementTauxBVDLiesReferentiel>> ChargerListeTauxBVDLies()
        {
            return DegorgementDAL.ChargerListeTauxBVDLies();
        }

        /// <summary>
        /// Effectue la purge de l'historique des dégorgements en fonction de la date prédéfinie
        /// </summary>
        /// <param name="dtSuppression">Date de suppression souhaitée</param>
        /// <param name="entrepriseId">Idenfitiant de l'entreprise</param>
        public static BusinessResult<int> PurgerHistoriqueDegorgement(DateTime dtSuppression,Guid entrepriseId)
        {
            BusinessResult<int> ret = new BusinessResult<int>();
            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(DegorgementService)))
            {
                // Child tables are purged first and the main degorgement table last. Each step
                // runs only if all earlier ones succeeded.
                ret.Merge( DegorgementDAL.PurgerHistoriqueDegorgementFourniture(dtSuppression, entrepriseId));
                if (ret.IsSuccess)
                {
                    ret.Merge(DegorgementDAL.PurgerHistoriqueDegorgementBvdLies(dtSuppression, entrepriseId));
                    if (ret.IsSuccess)
                    {
                        ret.Merge(DegorgementDAL.PurgerHistoriqueDegorgementRetourDoseuse(dtSuppression, entrepriseId));
                        if (ret.IsSuccess)
                        {
                            ret.Merge(DegorgementDAL.PurgerHistoriqueDegorgementLiqueurMCR(dtSuppression, entrepriseId));
                            if (ret.IsSuccess)
                            {
                                ret.Merge(DegorgementDAL.PurgerHistoriqueDegorgementDestination(dtSuppression, entrepriseId));
                                if (ret.IsSuccess)
                                {
                                    ret.Merge(DegorgementDAL.PurgerHistoriqueDegorgementCommentaire(dtSuppression, entrepriseId));
                                    if (ret.IsSuccess)
                                    {
                                        // Assigned rather than merged, so the returned Value is
                                        // the count from the main table purge.
                                        ret = DegorgementDAL.PurgerHistoriqueDegorgement(dtSuppression, entrepriseId);
                                    }
                                }

                            }
                        }

                    }
                }

                // If any step failed, the session is not completed, so the purge is not kept.
                if (ret.IsSuccess)
                {
                    session.Complete();
                }
            }
            return ret;
        }

        /// <summary>
        /// Compte le nombre d'éléments pouvant être supprimés pour un dégorgement
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="entrepriseId">Identifiant de l'entreprise</param>
        /// <returns>Résultat opération</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            // Counts with the same date and company arguments as PurgerHistoriqueDegorgement.
            return DegorgementDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }

        #endregion
    }
}
