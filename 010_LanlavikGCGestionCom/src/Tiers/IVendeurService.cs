/*
 * WCF contract, extending IServiceBase, for reading, checking, saving and deleting sellers, with
 * each outcome returned in a BusinessResult.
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
    public interface IVendeurService: IServiceBase
    {
        [OperationContract]
        BusinessResult<IEnumerable<Vendeur>> ChargerListeVendeursAvecFiltre(TiersFiltre filtre);

        [OperationContract]
        BusinessResult<IEnumerable<Vendeur>> ChargerListeVendeurs();

        [OperationContract]
        BusinessResult<IEnumerable<Vendeur>> ChargerListeVendeurParId(List<Guid> listeId);
        
        [OperationContract]
        BusinessResult<Vendeur> ChargerVendeur(Guid tiersId);

        /// <summary>
        /// Answers only whether a seller exists for the tiers id, without returning the Vendeur.
        /// </summary>
        [OperationContract]
        BusinessResult<bool> ExisterVendeur(Guid tiersId);

        /// <summary>
        /// Like the transporter save, it takes an ignorerGestionCode flag and returns a string
        /// inside its result.
        /// </summary>
        [OperationContract]
        BusinessResult<string> SauverVendeur(Vendeur vendeur, bool ignorerGestionCode);

        [OperationContract]
        BusinessResult SupprimerVendeurParId(Guid id, bool possedeAutreRole);
    }
}
