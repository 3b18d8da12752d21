/*
 * Declares a WCF service contract for loading, saving, deleting and synchronizing MisesBt records.
 * It also queries MisesBt by container, supply item, lot, stock movement and date range. Outcomes
 * travel in BusinessResult, either as the return value or as an out parameter, so callers must
 * read whichever form the operation uses. ChargerParId also returns the intervention contents
 * through a second out list. Sauver reports the new record's id through nouvelId.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Every member is an OperationContract, so all parameters, out parameters included, are
    /// serialized by WCF, and out values come back in the reply; changing a signature changes the
    /// contract clients see. Sauver is steered by the estLogicielCuve, possedeModuleERPActif and
    /// estRegistreDeCave flags and a nullable produitCuverieObtenuId. Supprimer hands back
    /// interventions through an out list, while SupprimerAvecInterventions takes intervention ids
    /// and returns a list of ids.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IMisesBtService : IServiceBase
    {
        #region Mises en bout

        /// <see cref="IMisesBtService.ChargerContenantsIdParMvtComptaMatId"/>
        [OperationContract]
        BusinessResult<List<Guid>> ChargerContenantsIdParMvtComptaMatId(Guid mvtComptaMatId);

        /// <see cref="IMisesBtService.ChargerDernier"/>
        [OperationContract]
        MisesBt ChargerDernier(out BusinessResult gestionErreurs);

        /// <see cref="IMisesBtService.ChargerParId"/>
        [OperationContract]
        MisesBt ChargerParId(Guid id, out List<ContenuListe> contenusDeLIntervention, out BusinessResult gestionErreurs);

        /// <summary>
        /// Méthode de chargement des misesbt à partir d'une fourniture et éventuellement d'un lot
        /// </summary>
        /// <param name="fournitureId">catalogueFourId</param>
        /// <param name="lotId">lotId - valeur nullable, peut être null</param>
        [OperationContract]
        BusinessResult<List<MisesBt>> DonnerMisesBtParFournitureIdEtLotId(Guid fournitureId, Guid? lotId);

        /// <see cref="IMisesBtService.Sauver"/>
        [OperationContract]
        BusinessResult Sauver(
            MisesBt misesBt,
            ExoComptaMat exoComptaSocieNegociant,
            string libEmbouteilleur,
            out Guid nouvelId,
            bool estLogicielCuve,
            Dictionary<Guid, decimal> dicRepartition,
            bool possedeModuleERPActif,
            bool estRegistreDeCave,
            Guid? produitCuverieObtenuId);

        /// <see cref="IMisesBtService.Supprimer(MisesBt,bool,bool,out List{Intervention},bool)"/>
        [OperationContract]
        BusinessResult Supprimer(
            MisesBt misesBt,
            bool estLogicielCuve,
            bool estModuleERPActif,
            out List<Intervention> listeInterventionsASupprimer,
            bool supprimerIntervention);



        /// <see cref="IMisesBtService.SupprimerAvecInterventions(MisesBt,bool,bool,List{System.Guid})"/>
        [OperationContract]
        BusinessResult<List<Guid>> SupprimerAvecInterventions(
            MisesBt misesBt,
            bool estLogicielCuve,
            bool estModuleERPActif,
            List<Guid> listeIdInterventionsASupprimer);

        /// <see cref="IMisesBtService.SynchroniserMisesBt"/>
        [OperationContract]
        BusinessResult SynchroniserMisesBt(
            SynchroCuveElement synchroCuveElement,
            Dictionary<Guid, Guid> dictionnaireContenusLiesAUtiliserPourDescendance,
            Dictionary<Guid, decimal> dicRepartition,
            Dictionary<Guid, decimal> dicRepartitionLiqueur,
            bool estLogicielCuve,
            bool estRegistreDeCave);

        /// <see cref="IMisesBtService.ChargerMisesBt"/>
        [OperationContract]
        BusinessResult<List<MisesBt>> ChargerMisesBt();

        /// <see cref="IMisesBtService.EstMvtStockMiseBtSynchroniseCuverie"/>
        [OperationContract]
        BusinessResult<bool> EstMvtStockMiseBtSynchroniseCuverie(Guid miseBtId);

        /// <see cref="IMisesBtService.VerifierSiMiseBtAvecMatPremAlcool"/>
        [OperationContract]
        BusinessResult<bool> VerifierSiMiseBtAvecMatPremAlcool(Guid? entrFiscId, DateTime? dateMin, DateTime? dateMax);


        #endregion Mises en bout
    }
}
