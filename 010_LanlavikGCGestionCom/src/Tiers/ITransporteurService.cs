/*
 * WCF contract for reading, saving and deleting transporters; each operation reports its outcome
 * in a BusinessResult, with lookups by filter, id list, single id or code.
 */
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [ServiceContract]
    [StandardFaults]
    public interface ITransporteurService
    {
        /// <summary>
        /// The same InfosAChargerTransporteurEnum argument also drives the single-id and by-code
        /// loads, so callers choose the loaded detail on each call.
        /// </summary>
        [OperationContract]
        BusinessResult<IEnumerable<Transporteur>> ChargerListeTransporteursAvecFiltre(InfosAChargerTransporteurEnum infosACharger, TransporteurLookupFilter filtre);

        [OperationContract]
        BusinessResult<IEnumerable<Transporteur>> ChargerListeTransporteursSansFiltre();

        [OperationContract]
        BusinessResult<IEnumerable<Transporteur>> ChargerListeTransporteurParId(List<Guid> listeId);

        [OperationContract]
        BusinessResult<Transporteur> ChargerTransporteurParId(InfosAChargerTransporteurEnum infosACharger, Guid transporteurId);
        
        [OperationContract]
        BusinessResult<string> SauverTransporteur(Transporteur transporteur, bool ignorerGestionCode);

        /// <summary>
        /// possedeAutreRole is sent along with the id, so the caller states whether the tiers holds
        /// another role.
        /// </summary>
        [OperationContract]
        BusinessResult SupprimerTransporteurParId(Guid transporteurId, bool possedeAutreRole);

        [OperationContract]
        BusinessResult<Transporteur> ChargerTransporteurParCode(InfosAChargerTransporteurEnum infosACharger, string transporteurCode);
    }
}
