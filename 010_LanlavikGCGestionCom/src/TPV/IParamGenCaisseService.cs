using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// WCF contract for the general register settings of each site, and the related code
    /// compositions, cash-movement categories, payment modes and per-drawer amounts. Every
    /// operation returns BusinessResult or BusinessResult&lt;T&gt;. SauverParamGenCaisse saves the
    /// settings together with their linked entities. AjouterTPVCategorieMvtEspecePremierOrdre also
    /// applies the new category to every existing register site. DupliquerParametrage copies one
    /// site's settings onto each destination site in the list.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IParamGenCaisseService : IServiceBase
    {
        /// <summary>
        /// Service permettant de charger la liste des ParamGenCaisse
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<List<ParamGenCaisse>> ChargerListeParamGenCaisse();

        /// <summary>
        /// Service permettant de charger un ParamGenCaisse suivant l'id du site
        /// </summary>
        /// <param name="siteId"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<ParamGenCaisse> ChargerParamGenCaisseParSite(Guid siteId);

        /// <summary>
        /// Service permettant de sauver un ParamGenCaisse et toute les entités liées
        /// </summary>
        /// <param name="paramGenCaisse"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult SauverParamGenCaisse(ParamGenCaisse paramGenCaisse);

        /// <summary>
        /// Service permettant de savoir si il existe un paramGenCaisse utilisable par le site caisse
        /// </summary>
        /// <param name="abstractModeReglements"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<bool> ExisteParamGenCaisseUtilisable();

        /// <summary>
        /// Service permettant de charger tous les sites d'une société qui sont de type caisse
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<List<SiteSocie>> ChargerTousTPVSiteSocie();

        /// <summary>
        /// Service permettant de charger la liste des compositions de codes
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<List<TPVCompositionCode>> ChargerListeTPVCompositionCode();

        /// <summary>
        /// Service permettant de supprimer une liste TPVCompositionCodne par liste d'IDs
        /// </summary>
        /// <param name="listeIds"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult SupprimerTPVCompositionCodeParListeIds(List<Guid> listeIds);

        /// <summary>
        /// Service permettant de charger la liste des ParamGenCaisseListe
        /// </summary>
        /// <returns>Une liste de ParamGenCaisseListe</returns>
        [OperationContract]
        BusinessResult<IList<ParamGenCaisseListe>> ChargerListeParamGenCaisseListe();

        /// <summary>
        /// Service permettant de charger un ParamGenCaisseListe
        /// </summary>
        /// <param name="siteId">Le siteId du ParamGenCaisseListe à charger</param>
        /// <returns>Le ParamGenCaisseListe chargé</returns>
        [OperationContract]
        BusinessResult<ParamGenCaisseListe> ChargerParamGenCaisseListe(Guid siteId);

        /// <summary>
        /// Service permettant de rendre un ParamGenCaisse inutilisable
        /// </summary>
        /// <param name="paramGenCaisseId"></param>
        /// <param name="siteId"></param>
        [OperationContract]
        BusinessResult RendreParamInutilisable(Guid paramGenCaisseId, Guid siteId);

        /// <summary>
        /// Service permettant d'ajouter un TPVCategorieMvtEspece par defaut y compris pour tous les sites caisse existants
        /// </summary>
        /// <param name="paramGenCaisseId"></param>
        /// <param name="siteId"></param>
        [OperationContract]
        BusinessResult AjouterTPVCategorieMvtEspecePremierOrdre(TPVCategorieMvtEspece tpvCategorieMvtEspece, Guid paramGenCaisseId, Guid siteId);

        /// <summary>
        /// Service permettant de dupliquer un parametre des caisses entre plusieurs sites
        /// </summary>
        /// <param name="siteOrigineId"></param>
        /// <param name="listeSitesDestination"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult DupliquerParametrage(Guid siteOrigineId, IList<Guid> listeSitesDestination);

        /// <summary>
        /// Service permettant de synchroniser les modes de règlements de produits avec les TPVModeReglements
        /// </summary>
        /// <param name="modesReglements"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult SynchroniserModeReglements(IEnumerable<ModeReglement> modesReglements);

        /// <summary>
        /// Service permettant de charger la liste d'édition des montants par caissettes
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<List<TPVParamMontantEdition>> ChargerListeTPVParamMontantEdition();
    }

    /// <summary>
    /// Marks a type that belongs to a register site, so code can handle such types through their
    /// site id alone.
    /// </summary>
    public interface ISiteCaisseTPV
    {
        /// <summary>
        /// Id of the register site the object belongs to.
        /// </summary>
        Guid SiteId { get; set; }
    }
}
