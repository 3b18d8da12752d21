using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service : mise à jour groupée des client/fournisseur.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IMiseAJourGroupeeTiersService
    {
        /// <summary>
        /// Méthode pour sauvegarder les tiers en base
        /// </summary>
        /// <param name="listeMajGroupeeTiers">La liste des informations de mise à jour groupée</param>
        /// <param name="listeTiersId">La liste des id des tiers </param>
        /// <param name="typeTiers">Le type de tiers client ou fournisseur</param>
        /// <param name="societeCouranteId">Identifiant de la société courante</param>
        [OperationContract]
        BusinessResult<List<Guid>> SauverTiersSuiteMajGroupee(List<MajGroupeeClientFournisseurDetail> listeMajGroupeeTiers, List<Guid> listeTiersId, TypeTiersEnum typeTiers, Guid societeCouranteId);
    }
}
