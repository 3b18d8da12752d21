using Lanlavik.Data;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// WCF contract for blocked wine: listing, loading, adding (one or many), modifying, deleting,
    /// and the balance still available to unblock. Every operation reports business errors through
    /// an out BusinessResult instead of a fault, so callers must check it before trusting the other
    /// out values. After Ajouter, the new id and piece number are only meaningful when that result
    /// holds no error. ObtenirSolde takes millesimeId and dtEcheance as nullable, so a balance can
    /// be asked for without a vintage or a due date. The action and blocking enums select which
    /// kind of balance is computed.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ISaisieVinBloqueService : IServiceBase
    {
        #region ChargerPourListeNavigation

        /// <summary>
        /// Charger la liste pour la navigation
        /// </summary>
        /// <param name="gestionErreurs"></param>
        /// <returns></returns>
        [OperationContract]
        IList<VinBloqueListe> ChargerPourListeNavigation(out BusinessResult gestionErreur);

        #endregion

        #region ChargerParId

        /// <summary>
        /// Charger par id
        /// </summary>
        /// <param name="vinBloqueId"></param>
        /// <returns></returns>
        [OperationContract]
        VinBloque ChargerParId(Guid vinBloqueId, out BusinessResult gestionErreur);

        #endregion

        #region ChargerListeVinBloquePdt

        /// <summary>
        /// Charger la liste des vins bloqués de type PDT
        /// </summary>
        /// <param name="gestionErreur"></param>
        /// <returns></returns>
        [OperationContract]
        IList<VinBloquePdt> ChargerListeVinBloquePdt(out BusinessResult gestionErreur);

        #endregion

        #region Ajouter

        /// <summary>
        /// Ajout du vin bloqué
        /// </summary>
        /// <param name="vinBloque"></param>
        /// <returns></returns>
        [OperationContract]
        void Ajouter(VinBloque vinBloque, out Guid vinBloqueId, out int nrPiece, out BusinessResult gestionErreur);

        #endregion

        #region AjouterDepuisRecolte

        /// <summary>
        /// Ajout du vin bloqué depuis la récolte
        /// </summary>
        /// <param name="vinBloque"></param>
        [OperationContract]
        void AjouterDepuisRecolte(VinBloque vinBloque, out Guid vinBloqueId, out BusinessResult gestionErreur);

        #endregion

        #region ObtenirSolde

        /// <summary>
        /// Obtenir le solde disponible à débloquer
        /// </summary>
        /// <param name="societeId"></param>
        /// <param name="depotId"></param>
        /// <param name="Id"></param>
        /// <param name="produitId"></param>
        /// <param name="millesimeId"></param>
        /// <param name="dtEcheance"></param>
        /// <param name="typeActionEnum"></param>
        /// <param name="typeDeBlocageEnum"></param>
        /// <param name="gestionErreur"></param>
        /// <returns>Solde</returns>
        [OperationContract]
        decimal ObtenirSolde(Guid societeId, Guid depotId, Guid Id, Guid produitId, Guid? millesimeId, DateTime? dtEcheance, TypeActionEnum typeActionEnum, TypeDeBlocageEnum typeDeBlocageEnum, out BusinessResult gestionErreur);

        #endregion

        #region SupprimerParId

        /// <summary>
        /// Méthode de suppression d'un vin bloqué
        /// </summary>
        /// <param name="vinBloqueId"></param>
        [OperationContract]
        void SupprimerParId(Guid vinBloqueId, out BusinessResult gestionErreur);

        #endregion

        #region ModifierVinBloque

        /// <summary>
        /// Méthode pour modifier le vin bloqué
        /// </summary>
        /// <param name="vinBloque"></param>
        [OperationContract]
        void Modifier(VinBloque vinBloque, out BusinessResult gestionErreur);

        #endregion

        #region AjouterPlusieurs

        /// <summary>
        /// Méthode permettant d'ajouter plusieurs vins bloquées
        /// </summary>
        /// <param name="listeVinBloque"></param>
        /// <param name="gestionErreur"></param>
        [OperationContract]
        void AjouterPlusieurs(List<VinBloque> listeVinBloque, out BusinessResult gestionErreur);

        #endregion

    }
}
