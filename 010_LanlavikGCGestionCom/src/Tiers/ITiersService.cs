using Lanlavik.Data;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service contract for shared third-party data: lookup by id or code, code uniqueness, sites,
    /// merge journal and free accounting fields.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ITiersService: IServiceBase
    {
        /// <summary>
        /// The third party is the return value; errors come back through the out BusinessResult, so
        /// check it before using the result.
        /// </summary>
        [OperationContract]
        Tiers ChargerTiersParId(Guid tiersId, out BusinessResult businessResult);

        [OperationContract]
        List<Tiers> ChargerListeTiersParId(List<Guid> listeTiersId, out BusinessResult businessResult);

        /// <summary>
        /// Returns nothing; success or failure of the site deletion is reported only through the
        /// out BusinessResult.
        /// </summary>
        [OperationContract]
        void SupprimerSiteParId(Guid siteId, out BusinessResult businessResult);

        [OperationContract]
        BusinessResult<IEnumerable<Site>> ChargerListeSite();

        [OperationContract]
        BusinessResult SupprimerTiersParId(Guid tiersId);

        [OperationContract]
        BusinessResult<bool> CodeTiersExiste(string codeTiers);

        /// <summary>
        /// Builds a code from the given one plus a counter, checking against the supplied set and
        /// keeping within tailleMax characters.
        /// </summary>
        [OperationContract]
        BusinessResult<string> ObtenirCodeAvecCompteur(string code, HashSet<string> codesExistants, int tailleMax);

        /// <summary>
        /// Charger l'id Tiers en fonction du code (Potentiellement nul
        /// </summary>
        [OperationContract]
        BusinessResult<Guid> ChargerTiersIdParCode(string codeTiers);

        /// <summary>
        /// Retournes le code tiers unique
        /// </summary>
        /// <param name="code">Code à tester</param>
        /// <param name="codesExistants">Liste de/(type de) tiers ou la recherche s'effectue</param>
        [OperationContract]
        BusinessResult<string> ObtenirCodeTiersAvecCompteur(string code, HashSet<string> codesExistants);

        /// <summary>
        /// cette méthode retourne le premier code tiers disponible (chercher dans tous les tiers)
        /// </summary>
        [OperationContract]
        BusinessResult<string> DonnerCodeUnique(string code);

        /// <summary>
        /// Returns the id of the contact details record linked to the given third party.
        /// </summary>
        [OperationContract]
        BusinessResult<Guid> ObtenirCoordonneesId(Guid tiersId);

        /// <summary>
        /// Tells whether any third party exists for the given table kind.
        /// </summary>
        [OperationContract]
        BusinessResult<bool> ExisteTiersParNomTable(NomTableTiersEnum eNomTable);

        /// <summary>
        /// Updates subscriptions for third parties of the given type matched by email, and returns
        /// the affected shared records.
        /// </summary>
        [OperationContract]
        BusinessResult<List<TiersCommunOdyssey>> MettreAJourAbonnementTiersAvecEmails(List<string> listeEmails, TypeTiersEnum typeTiers);

        /// <summary>
        /// Records one client merge in the merge journal.
        /// </summary>
        [OperationContract]
        BusinessResult EnregistrerTiersFusion(JournalisationFusionClient entite);
        
        /// <summary>
        /// Checks whether a merge link already exists from the old third party to the new one; the
        /// order of the two ids matters.
        /// </summary>
        [OperationContract]
        BusinessResult<bool> ExisteRelationTiersFusion(Guid ancienTiersId, Guid nouveauTiersId);
        
        /// <summary>
        /// Resolves several codes in one call to third-party ids.
        /// </summary>
        [OperationContract]
        BusinessResult<List<Guid>> ChargerListeTiersIdParCodes(List<string> listecodes);

        /// <summary>
        /// Retourne le dictionnaire de tiersType/list(codeTiers) pour les tiers utilisant le modèle de mail id donné
        /// </summary>
        /// <param name="modeleMailId">Id du modèle de mail</param>
        /// <returns>Dictionnaire des codes tiers</returns>
        [OperationContract]
        BusinessResult<Dictionary<TypeTiersEnum, List<string>>> FormeModeleMailTiersUtilise(Guid modeleMailId);

        /// <summary>
        /// Retourne la liste des codes tiers
        /// </summary>
        /// <returns>Liste des codes de tiers</returns>
        [OperationContract]
        BusinessResult<List<string>> ChargerListeCodeTiers();

        /// <summary>
        /// Retourne une liste de zones libres de compta
        /// </summary>
        /// <param name="listeTiersId">Liste des IDs de tiers</param>
        /// <returns>Liste contenant un objet par tiers ID et pas zone libre non vide</returns>
        [OperationContract]
        BusinessResult<List<TiersZoneLibreCompta>> DonnerListeTiersZoneLibre(List<Guid> listeTiersId);
    }

    
}
