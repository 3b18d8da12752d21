using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.GestionCom.Stock.Entities;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.ServiceModel;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe service des paramètres liés au stock 
    /// </summary>
    public class ParamStockService : ServiceBase, IParamStockService
    {
        /// <summary>
        /// Renvoyer et valorise le numéro de la prochaine pièce comptable d'un document de stock en fonction des paramètres.
        /// </summary>
        /// <param name="nrPiece">Numéro de pièce</param>
        /// <param name="businessResult">Résultat de la fonction</param>
        /// <returns>Prochain numéro de pièce</returns>
        public int RenvoyerEtIncrementerNrPiece(int nrPiece, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            // Zero means no number has been assigned yet, so a new one is taken from the counter,
            // which is advanced at the same time. Any other value is returned unchanged and the
            // counter is not touched, so repeated calls for the same document do not use up
            // numbers.
            if (nrPiece == 0)
            {
                return ParamStockDAL.RenvoyerEtIncrementerNrPiece(businessResult);
            }
            else
            {
                return nrPiece;
            }
        }

        /// <summary>
        /// Voir le msg de confirmation de mise des bons de transfert à l'état habillage
        /// </summary>
        /// <returns>Le paramètre</returns>
        public bool VoirMsgMiseBtHabillage(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return ParamStockDAL.VoirMsgMiseBtHabillage(businessResult);
        }

        /// <summary>
        /// Retourner le paramètre Voir le messsage de confirmation de Mise des bons de transferts à l'état Vrac commercialisable
        /// </summary>
        /// <returns>Le paramètre</returns>
        public bool VoirMsgMiseBtVracCial(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return ParamStockDAL.VoirMsgMiseBtVracCial(businessResult);
        }

        /// <summary>
        /// Modifier le paramètre Voir le messsage de confirmation de Mise des bons de transferts à l'état Vrac commercialisable
        /// </summary>
        /// <param name="valeurParam">Valeur du param</param>
        public void SauverVoirMsgMiseBtVracCial(bool valeurParam, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            ParamStockDAL.SauverVoirMsgMiseBtVracCial(valeurParam, businessResult);
        }

        /// <summary>
        /// Retourner la valeur du paramètre VoirMsgMiseBtEffervescentSansAddition
        /// </summary>
        /// <returns>La valeur du paramètre</returns>
        public BusinessResult<bool> VoirMsgMiseBtEffervescentSansAddition()
        {
            return ParamStockDAL.VoirMsgMiseBtEffervescentSansAddition();
        }

        /// <summary>
        /// Sauvegarde la valeur du param VoirMsgMiseBtEffervescentSansAddition
        /// </summary>
        /// <param name="valeurParam">Valeur du paramètre</param>
        /// <returns>BusinessResult (si MAJ en erreur)</returns>
        public BusinessResult SauverVoirMsgMiseBtEffervescentSansAddition(bool valeurParam)
        {
            return ParamStockDAL.SauverVoirMsgMiseBtEffervescentSansAddition(valeurParam);
        }

        /// <summary>
        /// Chargement des paramètres de Stock standard
        /// </summary>
        /// <param name="businessResult">Résultat de la fonction</param>
        /// <returns>Objet ParamStock avec les paramètres standards de stock</returns>
        public ParamStock ChargerParamStock(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // False loads only the standard stock parameters; the full variant passes true to add
            // product visibility.
            return ParamStockDAL.ChargerParamStock(false, businessResult);
        }

        /// <summary>
        /// Chargement des paramètres de Stock standard et visibilité produit
        /// </summary>
        /// <param name="businessResult">Résultat de la fonction</param>
        /// <returns>Objet ParamStock avec les paramètres standards de stock</returns>
        public ParamStock ChargerParamStockComplet(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return ParamStockDAL.ChargerParamStock(true, businessResult);
        }

        /// <summary>
        /// Méthode d'accès aux paramètres d'éditions simplifiées
        /// </summary>
        /// <param name="id">Identifiant de récupération des paramètres</param>
        /// <param name="br">Résultat de la fonction</param>
        /// <returns>Paramètre d'éditions simplifiées retenues par l'utilisateur</returns>
        public ParamEditionSimpl ChargerParamEditionSimplParId(Guid id, out BusinessResult br)
        {
            br = new BusinessResult();
            return ParamStockDAL.ChargerParamEditionSimplParId(id, br);
        }

        /// <summary>
        /// Sauvegarde des paramètres de stock standard
        /// </summary>
        /// <param name="paramStock">Objet ParamStock à sauvegarder</param>
        /// <param name="contexteJournal">Noeud + Module + fonction</param>
        /// <param name="businessResult">Résultat de la fonction</param>
        public void SauverParamStock(ParamStock paramStock, ContexteJournal contexteJournal, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            // All steps inside this session commit together only if Complete is reached; any
            // failure leaves the saved parameters, the stock state refresh and the average cost
            // initialisation rolled back as one unit.
            using (GCDataAccessSession sessionTransactionnelle = new GCDataAccessSession(businessResult, typeof(ParamStockService)))
            {
                bool modificationsStock;
                StockCst.ChangementOptionStockEtPMP? changementOptionStockEtPMP;

                // The control fills both out values before anything is saved, because it must
                // compare the incoming parameters with the stored ones; once the save runs, the
                // difference can no longer be detected.
                ParamStockDAL.ControlerParametresModifies(paramStock, businessResult, out modificationsStock, out changementOptionStockEtPMP);

                // If the control fails, nothing is saved and every later step is skipped, since
                // each one is gated on IsSuccess.
                if (businessResult.IsSuccess)
                {
                    ParamStockDAL.SauverParamStock(paramStock, businessResult);
                }

                // Si une modification d'un Param Stock impactant le stock a été faite on réactualise les données de stock
                if (businessResult.IsSuccess && modificationsStock)
                {
                    // Compared with true because StockPhyBtParFisca is nullable here; a null value
                    // skips the payment capsule check but still reaches the state refresh below.
                    if (paramStock.StockPhyBtParFisca == true)
                    {
                        // Bt passé au fiscal : vérif ds les capsules de paiement
                        ParamRegionService paramRegionService = new ParamRegionService();
                        BusinessResult result;
                        paramRegionService.ExisteCapsulePaiementParType(Lanlavik.Data.EnumHelper.GetDataValue(ModePaieCapsEnum.BonLivraison), out result);

                        // Merging the check result into the main result is what lets a failed
                        // check stop the refresh and keep the transaction from completing.
                        businessResult.Merge(result);
                    }

                    if (businessResult.IsSuccess)
                    {
                        // Changement d'état de tous les Bts
                        StockDAL.ActualiserChangementStockParEtatFiscal(paramStock.StockPhyBtParFisca, businessResult);

                    }
                }

                // A null value means the stock and average cost options did not change, so the
                // average costs are left as they are.
                if (businessResult.IsSuccess && changementOptionStockEtPMP != null)
                {
                    businessResult.Merge(PmpaService.InitialiserPMPASuiteActivationValorisationStock(changementOptionStockEtPMP.Value, paramStock));
                }

                // Complete is only called when every earlier step succeeded; leaving the session
                // without it discards the whole change.
                if (businessResult.IsSuccess)
                {
                    sessionTransactionnelle.Complete();
                }
            }

            // Journalisation des actions sur les paramètres de stock
            TreatmentReport producedResults = JournalRules.CreerEvenementJournal(contexteJournal, ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.ParamStock." + (paramStock.StockPhyBtParFisca == true ? "ActivationStockParEtatFiscal" : "DesactivationStockParEtatFiscal")), CommonCst.GCTreatmentTypeEnum.ParamStock, true);
            // The journal entry is written after the session is disposed, so it is logged whether
            // the transaction committed or not, and its result is merged into the same
            // businessResult the caller receives.
            businessResult.Merge(new JournalService().AjouterTreatmentReport(producedResults, contexteJournal, isRecalculationDonneesCompte: true));
        }

        /// <summary>
        /// Sauvegarde de la valeur au paramètre Voir le messsage de confirmation de Mise des bons de transferts à l'état Habillage
        /// </summary>
        /// <param name="valeurParam">Valeur du param</param>
        public void SauverVoirMsgMiseBtHabillage(bool valeurParam, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            ParamStockDAL.SauverVoirMsgMiseBtHabillage(valeurParam, businessResult);
        }

        /// <summary>
        /// Sauvegarde du paramètre Valorisation du stock
        /// </summary>
        /// <param name="valeurParam">Valeur du param</param>
        /// <param name="businessResult">BusinessResult</param>
        public void SauverValorisationStock(bool valeurParam, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            using (GCDataAccessSession sessionTransactionnelle = new GCDataAccessSession(businessResult, typeof(ParamStockService)))
            {
                // The stored parameters must be loaded before the save so that the old
                // ValorisationStock value is still available for the comparison below.
                ParamStock paramStock = ParamStockDAL.ChargerParamStock(businessResult);
                ParamStockDAL.SauverValorisationStock(valeurParam, businessResult);
                // The average cost initialisation only runs when the value really changes; saving
                // the same value again leaves the average costs untouched.
                if (businessResult.IsSuccess && paramStock.ValorisationStock != valeurParam)
                {
                    // True selects initialisation with stock valuation and false selects
                    // initialisation without it, so switching the option either way triggers a
                    // reset.
                    businessResult.Merge(PmpaService.InitialiserPMPASuiteActivationValorisationStock((valeurParam == true) ? StockCst.ChangementOptionStockEtPMP.ActivationPMPAAvecValorisationStock : StockCst.ChangementOptionStockEtPMP.ActivationPMPASansValorisationStock, paramStock));
                }
                // If either the save or the initialisation fails, the session is not completed and
                // the new value is not kept.
                if (businessResult.IsSuccess)
                {
                    sessionTransactionnelle.Complete();
                }
            }
        }

        /// <summary>
        /// Sauvgarde des paramètres du stock pour la consultation du stock
        /// </summary>
        /// <param name="consultStockParam">Objet à sauvgarder</param>
        /// <param name="businessResult">Résultat de la fonction</param>
        public void SauverConsultStockParam(ConsultStockParam consultStockParam, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            ParamStockDAL.SauverConsultStockParam(consultStockParam, businessResult);
        }

        /// <summary>
        /// Renvoi la liste des paramètres du stock pour la consultation du stock
        /// </summary>
        /// <param name="businessResult">Résultat de la fonction</param>
        /// <returns>Objet ConsultStockParam</returns>
        public ConsultStockParam ChargerConsultStockParam(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return ParamStockDAL.ChargerConsultStockParam(businessResult);
        }

        /// <summary>
        /// Sauvegarde des paramètres de l'impression des commandes clients
        /// </summary>
        public void SauverParamImpressionCarnetCmd(bool imprimerBonCommande, bool imprimerBonReservation, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            ParamStockDAL.SauverParamImpressionCarnetCmd(imprimerBonCommande, imprimerBonReservation, businessResult);

        }

        /// <summary>
        /// Mise à jour de l'état embal dans les documents de stock
        /// </summary>
        public void ModifierEmbalStockSaisieDoc(bool embalStockSaisieDoc, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            // A single DAL call runs inside the session so that the state update across the stock
            // documents is either fully applied or not applied at all.
            using (GCDataAccessSession sessionTransactionnelle = new GCDataAccessSession(gestionErreurs, typeof(ParamStockService)))
            {
                ParamStockDAL.ModifierEmbalStockSaisieDoc(embalStockSaisieDoc, gestionErreurs);
                if (gestionErreurs.IsSuccess)
                {
                    sessionTransactionnelle.Complete();
                }
            }
        }

        /// <summary>
        /// Mise à jour de l'état condi dans les boncde de livraison et bon de transfert
        /// </summary>
        public void ModifierCondiStockSaisieDoc(bool condiStockSaisieDoc, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            // The update runs in its own session so that a partial failure leaves no delivery or
            // transfer notes with a mixed state.
            using (GCDataAccessSession sessionTransactionnelle = new GCDataAccessSession(gestionErreurs, typeof(ParamStockService)))
            {
                ParamStockDAL.ModifierCondiStockSaisieDoc(condiStockSaisieDoc, gestionErreurs);
                if (gestionErreurs.IsSuccess)
                {
                    sessionTransactionnelle.Complete();
                }
            }
        }

        /// <summary>
        /// Mise à jour de l'état pal dans les bon de transfert
        /// </summary>
        public void ModifierPalStockSaisieDoc(bool palStockSaisieDoc, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            // Same pattern: completing the session only on success keeps the transfer notes
            // consistent.
            using (GCDataAccessSession sessionTransactionnelle = new GCDataAccessSession(gestionErreurs, typeof(ParamStockService)))
            {
                ParamStockDAL.ModifierPalStockSaisieDoc(palStockSaisieDoc, gestionErreurs);
                if (gestionErreurs.IsSuccess)
                {
                    sessionTransactionnelle.Complete();
                }
            }
        }

        /// <summary>
        /// Voir le msg de confirmation de mise des bons de transfert à l'état Biere
        /// </summary>
        public BusinessResult<bool> VoirMsgMiseBtBiere()
        {
            return ParamStockDAL.VoirMsgMiseBtBiere();
        }

        /// <summary>
        /// Sauver la valeur du param Voir le msg de conf de mise des BT à l'état Biere
        /// </summary>
        /// <param name="valeurParam">Valeur du param</param>
        public BusinessResult SauverVoirMsgMiseBtBiere(bool valeurParam)
        {
            return ParamStockDAL.SauverVoirMsgMiseBtBiere(valeurParam);
        }
    }
}
