#region Using Directives

using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// WCF service contract for article families: delete, save, load one, load many, and replace
    /// the substituted label. Older operations return errors through an out BusinessResult, while
    /// the two Champagne operations at the end wrap their result in BusinessResult&lt;T&gt;.
    /// Callers must check the result in both styles before trusting the returned value.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IFamArtService : IServiceBase
    {
        /// <summary>
        /// Supprime une famille article
        /// </summary>
        /// <param name="famArtId"></param>
        /// <param name="businessResult"></param>
        [OperationContract]
        void Supprimer(Guid famArtId, out BusinessResult businessResult);

        /// <summary>
        /// Permet de sauvegarder une famille
        /// </summary>
        /// <param name="famArt"></param>
        /// <param name="idFamille"></param>
        /// <param name="businessResult"></param>
        [OperationContract]
        void Sauver(FamArt famArt, out Guid idFamille, out BusinessResult businessResult);

        /// <summary>
        /// Permet de charger une familleArticle par à l'aide de son identifiant
        /// </summary>
        /// <param name="famArtId"></param>
        /// <param name="businessResult"></param>
        [OperationContract]
        FamArt ChargerParId(Guid famArtId, out BusinessResult businessResult);

        /// <summary>
        /// Charge une liste de famille article
        /// </summary>
        /// <param name="businessResult"></param>
        [OperationContract]
        List<FamArt> ChargerListe(out BusinessResult businessResult);

        /// <summary>
        /// Remplacement d'un ou plusieurs Libellé Substitué
        /// </summary>
        /// <param name="famArtId">La ou les identifiants des familles à mettre à jour</param>
        /// <param name="libelle">Le libelle substitué à remplacer</param>
        /// <param name="br">Contient des erreurs le cas échéant</param>
        [OperationContract]
        void MajLibSubst(Guid famArtId, String libelle, out BusinessResult br);

        /// <summary>
        /// Charge une liste de famille article à partir d'une liste d'identifiant
        /// </summary>
        /// <param name="famArtIds"></param>
        /// <param name="businessResult"></param>
        [OperationContract]
        List<FamArt> ChargerListeParIds(List<Guid> famArtIds, [System.Runtime.InteropServices.Out] out BusinessResult businessResult);

        /// <summary>
        /// Loads the article families belonging to Champagne. The result is wrapped in a
        /// BusinessResult, so Code must be checked before reading the list.
        /// </summary>
        [OperationContract]
        BusinessResult<List<FamArt>> ChargerFamilleChampagne();

        /// <summary>
        /// Takes a list of Champagne families and returns those that still have to be created. It
        /// only decides what is missing; the families are saved by Sauver.
        /// </summary>
        [OperationContract]
        BusinessResult<List<FamArt>> DeterminerFamillesChampagneACreer(List<FamArt> listeFamilleChampagne);
    }
}
