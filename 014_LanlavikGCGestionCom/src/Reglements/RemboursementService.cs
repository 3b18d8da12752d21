using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.Domaine.Reglement;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Divers.Integrite;
using Lanlavik.GC.GestionCom.Reglements.DAL;
using Lanlavik.ServiceModel;
using System;


namespace Lanlavik.GC.GestionCom.Reglements
{
    /// <summary>
    /// Service-side entry point for till refunds; rounding and the integrity records for a batch
    /// are written in one session, so they commit or roll back together.
    /// </summary>
    public class RemboursementService : ServiceBase, IRemboursementService
    {

        /// <summary>
        /// Méthode permettant d'ajouter une liste de remboursement en base
        /// </summary>
        /// <param name="remboursements">la liste des remboursements a ajouter</param>
        /// <returns>un objet businessResult contenant le résultat de l'opération</returns>
        public BusinessResult AjouterListe(List<Remboursement> remboursements, Guid siteId)
        {
            BusinessResult retour = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(retour, typeof(RemboursementService)))
            {
                foreach (Remboursement remboursement in remboursements)
                {
                    remboursement.Montant = MathHelper.ArrondirDecimal(remboursement.Montant);
                }
                // Amounts are rounded before insertion so that the stored value and the integrity
                // record built below use the same figure.
                retour.Merge(RemboursementDAL.AjouterListe(remboursements));

                if (retour.IsSuccess)
                {
                    foreach (Remboursement remboursement in remboursements)
                    {
                        // Integrity records are only built once every refund row has been
                        // inserted; the first failure stops the loop and the session is left
                        // uncompleted.
                        ControleIntegriteTPVRemboursement controleIntegrite = ControleIntegriteRules.CreerControleIntegriteTPVRemboursementDepuisRemboursement(remboursement, siteId);
                        retour.Merge(ControleIntegriteService.SauverControleIntegriteTPVRemboursement(controleIntegrite));

                        if (!retour.IsSuccess)
                        {
                            break;
                        }
                    }
                }
                // Without Complete the session is disposed uncommitted, so no refund and no
                // integrity record of this batch is kept.
                if (retour.IsSuccess)
                {
                    session.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Permet de savoir si il existe au moins un enregistrement non validé pour une année donnée
        /// </summary>
        /// <param name="dtDebutExercice">Date de début de l'exercice</param>
        /// <param name="dtFinExercice">date fin de l'exercice</param>
        /// <param name="entrepriseFacturanteId">Entreprise facturante à qui est destiné le remboursement</param>
        /// <returns>présence d'au moins un remboursement dans la table TPVRemboursement non validé </returns>
        public BusinessResult<bool> ExisteRemboursementNonComptabilise(DateTime dtDebutExercice, DateTime dtFinExercice, Guid entrepriseFacturanteId)
        {
            return RemboursementDAL.ExisteRemboursementNonComptabilise(dtDebutExercice, dtFinExercice, entrepriseFacturanteId);
        }
    }
}
