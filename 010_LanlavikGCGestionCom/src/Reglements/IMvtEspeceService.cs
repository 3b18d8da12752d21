#region Using Directives

using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.GC.GestionCom.Reglements
{
    /// <summary>
    /// Service relatif au mouvement d'espèce.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IMvtEspeceService : IServiceBase
    {
        /// <summary>
        /// Retourne le montant de la société.
        /// </summary>
        /// <param name="societeId">Id de la société.</param>
        /// <param name="siteId">Id du site.</param>
        /// <param name="estOuverte">Vrai si la caisse est ouverte, faux sinon.</param>
        /// <param name="gestionErreurs">Emplacement tampon des erreurs.</param>
        /// <returns>Le montant de la société en espèce.</returns>
        [OperationContract]
        decimal ChargerMontantSociete(Guid societeId, Guid siteId, bool estOuverte, out BusinessResult gestionErreurs);

        /// <summary>
        /// Vrai si la catégorie TPV est utilisée dans un mouvement d'espèce.
        /// </summary>
        /// <param name="tpvCategorieMvtEspeceId">l'id de la catégorie TPV.</param>
        /// <returns>Vrai si utilisée</returns>
        [OperationContract]
        BusinessResult<bool> EstCategorieTPVMouvementEspeceUtilisee(Guid tpvCategorieMvtEspeceId);

        /// <summary>
        /// Vérifie l'exitence d'un mouvement espece par Id
        /// </summary>
        /// <param name="id">Id du mouvemenbt</param>
        /// <param name="gestionErreurs">Emplacement tampon des erreurs.</param>
        /// <returns>Vrai si le mouvement existe.</returns>
        [OperationContract]
        bool Exister(Guid id, out BusinessResult gestionErreurs);

        /// <summary>
        /// Sauvegarder un mouvement liee d'espèce
        /// </summary>
        /// <param name="mvtEspece">Le mouvement à sauver</param>
        /// <param name="siteId">Le siteId utilisé</param>
        /// <param name="gestionErreurs">Emplacement tampon des erreurs.</param>
        [OperationContract]
        void Sauver(TPVMvtEspece mvtEspece, Guid siteId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Sauvegarder les  mouvement d'espèce
        /// </summary>
        /// <param name="listeMvtEspece">Liste des mouvements à sauver</param>
        /// <param name="siteId">Le siteId utilisé</param>
        /// <param name="gestionErreurs">Emplacement tampon des erreurs.</param>
        [OperationContract]
        void SauverListe(List<TPVMvtEspece> listeMvtEspece, Guid siteId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Vérifier s'il exite des mouvement d'espèce en attente d'intégration en comptabilté générale
        /// </summary>
        [OperationContract]
        BusinessResult<bool> ExisteMvtEspeceNonComptabilise(DateTime dtDebutExercice, DateTime dtFinExercice, Guid entrepriseFacturanteId);

        /// <summary>
        /// Vérifier s'il exite des mouvement de caisse en attente d'intégration en comptabilté générale
        /// </summary>
        [OperationContract]
        BusinessResult<bool> ExisteMvtCaisseNonComptabilise(DateTime dtDebut, DateTime dtFin, Guid entrepriseFacturanteId);
    }
}
