using System;
using System.Data;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Entities;
using System.Linq.Expressions;
using Lanlavik.GC.Cuverie.Interventions.Impression;
using Lanlavik.GC.Cuverie.Interventions.DAL;
using IW.Data;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Service for the intervention printouts. Most methods return a bare DataTable and report the
    /// outcome through an out BusinessResult. The fonte sucre method and the ones after it instead
    /// return a BusinessResult&lt;DataTable&gt;, so callers must handle both styles.
    /// </summary>
    public class ImpressionInterventionService : ServiceBase, IImpressionInterventionService
    {
        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTERVENTIONS pour remplir l'impression des interventions
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données</returns>
        public DataTable ChargerImpressionIntervention(Guid interventionId, out BusinessResult erreurImpression)
        {
            // A new result is created on every call, before the data access call, so the data
            // access layer records its outcome on it. The caller therefore gets a result that
            // belongs to this call only and never one left over from a previous call.
            erreurImpression = new BusinessResult();
            // The returned table and erreurImpression describe the same call. Check
            // erreurImpression before using the table.
            return ImpressionInterventionDAL.ChargerIntervention(interventionId, erreurImpression);
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_ASSEMBLAGE_ORIGINE pour remplir l'impression des assemblages d'une intervention
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données</returns>
        public DataTable ChargerImpressionAssemblageOrigine(Guid interventionId, out BusinessResult erreurImpression)
        {
            // Fresh result per call, filled in by the data access layer, as in
            // ChargerImpressionIntervention.
            erreurImpression = new BusinessResult();
            return ImpressionInterventionDAL.ChargerAssemblageOrigine(interventionId, erreurImpression);
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_ASSEMBLAGE_DESTINAT pour remplir l'impression des assemblages d'une intervention
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données</returns>
        public DataTable ChargerImpressionAssemblageDestination(Guid interventionId, out BusinessResult erreurImpression)
        {
            // Fresh result per call. The origin and destination sides of an assemblage are loaded
            // by separate calls, each with its own result.
            erreurImpression = new BusinessResult();
            return ImpressionInterventionDAL.ChargerAssemblageDestination(interventionId, erreurImpression);
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_PERTE pour remplir l'impression de l'aperçu avant impression des interventions pertes
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données</returns>
        public DataTable ChargerImpressionPerte(Guid interventionId, out BusinessResult erreurImpression)
        {
            // Fresh result per call, filled in by the data access layer.
            erreurImpression = new BusinessResult();
            return ImpressionInterventionDAL.ChargerPerte(interventionId, erreurImpression);
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_TYPE_PERTE pour remplir l'en-tête de l'impression de l'aperçu avant impression des interventions pertes
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données</returns>
        public DataTable ChargerImpressionEntetePerte(Guid interventionId, out BusinessResult erreurImpression)
        {
            // Loads the loss type label for the header, which is separate from the loss detail
            // rows loaded by ChargerImpressionPerte.
            erreurImpression = new BusinessResult();
            return ImpressionInterventionDAL.ChargerLibelleTypePerte(interventionId, erreurImpression);
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_INVENTAIRE_DEPART pour remplir l'impression du détail de l'impression de l'inventaire de départ
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données</returns>
        public DataTable ChargerImpressionInventaireDepart(Guid interventionId, out BusinessResult erreurImpression)
        {
            // Fresh result per call, filled in by the data access layer.
            erreurImpression = new BusinessResult();
            return ImpressionInterventionDAL.ChargerInventaireDepart(interventionId, erreurImpression);
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_TRANSFERT pour remplir l'impression du détail de l'impression du transfert
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <param name="estEnOrigine">Booléen permettant de savoir si on impression pour l'origine ou la destination</param>
        /// <returns>Table des données</returns>
        public DataTable ChargerImpressionTransfert(Guid interventionId, bool estEnOrigine, out BusinessResult erreurImpression)
        {
            // estEnOrigine chooses between the origin side and the destination side of the
            // transfer, and it is passed through unchanged.
            erreurImpression = new BusinessResult();
            return ImpressionInterventionDAL.ChargerTransfert(interventionId, estEnOrigine, erreurImpression);
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_REMPLISSAGE pour remplir l'impression du détail de l'impression du remplissage
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données</returns>
        public DataTable ChargerImpressionRemplissage(Guid interventionId, out BusinessResult erreurImpression)
        {
            // Fresh result per call, filled in by the data access layer.
            erreurImpression = new BusinessResult();
            return ImpressionInterventionDAL.ChargerRemplissage(interventionId, erreurImpression);
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_SORTIE pour remplir l'impression du détail de l'impression de la sortie
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données</returns>
        public DataTable ChargerImpressionSortie(Guid interventionId, out BusinessResult erreurImpression)
        {
            // Fresh result per call. The exit header is loaded separately by
            // ChargerImpressionEnteteSortie.
            erreurImpression = new BusinessResult();
            return ImpressionInterventionDAL.ChargerSortie(interventionId, erreurImpression);
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_ENTETE_SORTIE pour remplir l'empreinte de l'impression du détail de l'impression de la sortie
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données</returns>
        public DataTable ChargerImpressionEnteteSortie(Guid interventionId, out BusinessResult erreurImpression)
        {
            // Fresh result per call, filled in by the data access layer.
            erreurImpression = new BusinessResult();
            return ImpressionInterventionDAL.ChargerEnteteSortie(interventionId, erreurImpression);
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_LOT_VENDANGE permettant de remplir le détail de l'impression du remplissage des intervention d'ajustement vendange
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données</returns>
        public DataTable ChargerImpressionLotVendange(Guid interventionId, out BusinessResult erreurImpression)
        {
            // Fresh result per call, filled in by the data access layer.
            erreurImpression = new BusinessResult();
            return ImpressionInterventionDAL.ChargerLotVendange(interventionId, erreurImpression);
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_OPERATION_MVT pour remplir l'impression du détail de l'impression de l'opération par mouvement
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <param name="estEnOrigine">Booléen permettant de savoir si on impression pour l'origine ou la destination</param>
        /// <returns>Table des données</returns>
        public DataTable ChargerImpressionOperationAvecMouvement(Guid interventionId, bool estEnOrigine, out BusinessResult erreurImpression)
        {
            // estEnOrigine is passed through unchanged to choose the origin side or the
            // destination side of the operation.
            erreurImpression = new BusinessResult();
            return ImpressionInterventionDAL.ChargerOperation(interventionId, estEnOrigine, erreurImpression);
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_ASSEMBLAGE chargeant l'impression des assemblages destinations des opérations sans mouvements
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données</returns>
        public DataTable ChargerImpressionAssemblage(Guid interventionId, out BusinessResult erreurImpression)
        {
            // Fresh result per call, filled in by the data access layer.
            erreurImpression = new BusinessResult();
            return ImpressionInterventionDAL.ChargerAssemblage(interventionId, erreurImpression);
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_OPERATION_SM permettant de remplir l'en-tête de l'impression du détail de l'impression de l'opération sans mouvement des intervention d'ajustement vendange
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données</returns>
        public DataTable ChargerImpressionEnteteOperationSansMouvement(Guid interventionId, out BusinessResult erreurImpression)
        {
            // Loads the header of an operation without movement. Its detail rows come from
            // ChargerImpressionOperationDetailsSansMouvement.
            erreurImpression = new BusinessResult();
            return ImpressionInterventionDAL.ChargerOperationSansMouvement(interventionId, erreurImpression);
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_DET_OPERATION_SM permettant de remplir l'impression du détail de l'impression de l'opération sans mouvement des intervention d'ajustement vendange
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données</returns>
        public DataTable ChargerImpressionOperationDetailsSansMouvement(Guid interventionId, out BusinessResult erreurImpression)
        {
            // Fresh result per call, filled in by the data access layer.
            erreurImpression = new BusinessResult();
            return ImpressionInterventionDAL.ChargerDetailsOperation(interventionId, erreurImpression);
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_ECART pour remplir l'impression du détail de l'impression de l'ajustement
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données</returns>
        public DataTable ChargerImpressionEcart(Guid interventionId, out BusinessResult erreurImpression)
        {
            // Fresh result per call, filled in by the data access layer.
            erreurImpression = new BusinessResult();
            return ImpressionInterventionDAL.ChargerEcart(interventionId, erreurImpression);
        }

        /// <summary>
        /// Ramener les données du fonte sucre permettant de remplir l'impression du détail de l'impression de l'opération de type fonte sucre
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données (BusinessResult)</returns>
        public BusinessResult<DataTable> ChargerImpressionFonteSucre(Guid interventionId, DateTime dt)
        {
            BusinessResult<DataTable> br;

            // The date dt is passed to the data access layer along with the intervention id. The
            // BusinessResult is returned as it comes back, with no check of its state.
            br = ImpressionInterventionDAL.ChargerDonneeFonteSucre(interventionId, dt);

            return br;
        }

        /// <summary>
        /// Ramener les données de l'article sucre permettant de remplir l'impression du détail de l'impression de l'opération de type fonte sucre
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données (BusinessResult)</returns>
        public BusinessResult<DataTable> ChargerImpressionArticleSucre(Guid interventionId)
        {
            BusinessResult<DataTable> br;

            // Unlike the fonte sucre data, the sugar article is loaded from the intervention id
            // alone, with no date.
            br = ImpressionInterventionDAL.ChargerDonneesSucre(interventionId);

            return br;
        }

        /// <summary>
        /// Ramener les données d'un produit d'intrant permettant de remplir l'impression du détail de l'impression d'une intervention de type produit obtenu
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données (BusinessResult)</returns>
        public BusinessResult<DataTable> ChargerImpressionPdtObtenu(Guid interventionId, DateTime dt)
        {
            BusinessResult<DataTable> br;

            // dt is passed through unchanged, as for fonte sucre and dégorgement.
            br = ImpressionInterventionDAL.ChargerProduitObtenu(interventionId, dt);

            return br;
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_DEGORGEMENT pour remplir l'impression du détail de l'impression du degorgement
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données (BusinessResult)</returns>
        public BusinessResult<DataTable> ChargerImpressionDegorgement(Guid interventionId, DateTime dt)
        {
            BusinessResult<DataTable> br;

            // dt is passed through unchanged, and the result is returned without inspection.
            br = ImpressionInterventionDAL.ChargerDegorgement(interventionId, dt);

            return br;
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_CHAPTALISATION pour remplir l'impression du détail de la chaptalisation
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données (BusinessResult)</returns>
        public BusinessResult<DataTable> ChargerImpressionChaptalisation(Guid interventionId)
        {
            BusinessResult<DataTable> br;

            // The result from the data access layer is returned as is.
            br = ImpressionInterventionDAL.ChargerChaptalisation(interventionId);

            return br;
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_SUCRE pour remplir l'impression du détail du sucre liqueur
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données (BusinessResult)</returns>
        public BusinessResult<DataTable> ChargerImpressionChaptalisationSucreLiqueur(Guid interventionId)
        {
            BusinessResult<DataTable> br;

            // The result from the data access layer is returned as is.
            br = ImpressionInterventionDAL.ChargerSucreLiqueur(interventionId);

            return br;
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_MCR pour remplir l'impression du détail d'une matière enrichissante
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données (BusinessResult)</returns>
        public BusinessResult<DataTable> ChargerImpressionMCR(Guid interventionId)
        {
            BusinessResult<DataTable> br;
            // The result from the data access layer is returned as is.
            br = ImpressionInterventionDAL.ChargerMCR(interventionId);

            return br;
        }

        /// <summary>
        /// Ramener les données de la tables TRANSIMP_INTER_MS pour remplir l'impression du détail d'une matière sèche
        /// </summary>
        /// <param name="interventionId">Identifiant de l'intervention</param>
        /// <returns>Table des données (BusinessResult)</returns>
        public BusinessResult<DataTable> ChargerImpressionMatieresSeches(Guid interventionId)
        {
            BusinessResult<DataTable> br;
            // The result from the data access layer is returned as is.
            br = ImpressionInterventionDAL.ChargerMatiereSeche(interventionId);

            return br;
        }
    }
}
