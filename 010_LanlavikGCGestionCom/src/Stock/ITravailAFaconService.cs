using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// WCF contract for contract work stock: save, modify, load and delete by id, plus the list of
    /// service codes. Sauver and Modifier both take the trading company's accounting period, and
    /// Sauver returns the new id through an out parameter that holds only when gestionErreurs
    /// reports no error. The two Synchroniser operations take one tank synchronisation element
    /// each, one for the general case and one for bulk, and return only a BusinessResult.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ITravailAFaconService : IServiceBase
    {
        /// <summary>
        /// Méthode permettant de modifier un stock travail à façon
        /// </summary>
        /// <param name="travailAFacon"></param>
        [OperationContract]
        void Modifier(TravailAFacon travailAFacon, ExoComptaMat exoComptaSocieNegociant, out BusinessResult gestionErreurs);

        /// <summary>
        /// Méthode permettant de sauver un stock travail à façon
        /// </summary>
        /// <param name="travailAFacon"></param>
        [OperationContract]
        void Sauver(TravailAFacon travailAFacon, ExoComptaMat exoComptaSocieNegociant, out Guid travailAFaconId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Méthode permettant de charger un stock travail à façon suivant un ID
        /// </summary>
        /// <param name="travailAFaconId"></param>
        /// <returns></returns>
        [OperationContract]
        TravailAFacon ChargerSuivantId(Guid travailAFaconId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Méthode permettant de supprimer un stock travail à façon suivant un ID
        /// </summary>
        /// <param name="travailAFaconId"></param>
        [OperationContract]
        void SupprimerSuivantId(Guid travailAFaconId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Renvoi la liste des codes prestations
        /// </summary>
        [OperationContract]
        BusinessResult<IEnumerable<Prestation>> ChargerListePrestation();

        /// <summary>
        /// [17.2] Méthode appelée par le feather de synchro ERP pour synchroniser la travail à façon
        /// </summary>
        /// <param name="synchroCuveElement"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult SynchroniserTravailAFacon(SynchroCuveElement synchroCuveElement);

        /// <summary>
        /// [17.2] Méthode appelée par le feather de synchro ERP pour synchroniser la travail à façon vrac
        /// </summary>
        /// <param name="synchroCuveElement"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult SynchroniserTravailAFaconVrac(SynchroCuveElement synchroCuveElement);
    }
}
