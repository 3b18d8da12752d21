using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// WCF contract for point-of-sale cash registers, keyed mostly by site id. It covers loading,
    /// saving and deleting a register, register days, the opening state, and monthly closing.
    /// ChargerDerniereJourneeCaisseParSiteId skips status-report days.
    /// ChargerDerniereDateCaisseOuverte and the other operations that take a nullable siteId can
    /// run without a site. The expected flow for monthly closing is: get the first unclosed month,
    /// fill the grand totals for the site, then close the list of months.
    /// AlimenterGrandsTotauxClotureParSiteId and CloturerListeMoisParSiteId share the same list
    /// type and the central-site flag for this reason. ExisteCaisseDisponible returns false when no
    /// register is free and lists, through its out parameter, the users who have a register open.
    /// ExisteCaisseOuverte is true if a register is open on any one of the billing company's sites
    /// during the period. Older operations use an out BusinessResult, and newer ones return
    /// BusinessResult or BusinessResult&lt;T&gt;.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ICaisseService : IServiceBase
    {
        /// <summary>
        /// Service permettant de charger une caisse suivant l'id du site
        /// </summary>
        /// <param name="siteId"></param>
        /// <returns></returns>
        [OperationContract]
        TPVCaisse ChargerParSiteId(Guid siteId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Service permettant de savoir si une caisse est ouverte
        /// </summary>
        /// <param name="id"></param>
        /// <param name="gestionErreurs"></param>
        /// <returns></returns>
        [OperationContract]
        bool EstOuverte(Guid id, out BusinessResult gestionErreurs);

        /// <summary>
        /// Sauver
        /// </summary>
        /// <param name="caisse"></param>
        /// <param name="siteId"></param>
        /// <param name="gestionErreurs"></param>
        [OperationContract]
        void Sauver(TPVCaisse caisse, Guid siteId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Méthode permettant de supprimer un objet TPVCaisse
        /// </summary>
        /// <param name="caisse"></param>
        /// <param name="siteId"></param>
        /// <param name="gestionErreurs"></param>
        [OperationContract]
        void SupprimerParId(Guid id, out BusinessResult gestionErreurs);

        /// <summary>
        /// Service permettant de charger la dernière journée caisse n'etant pas une journée de situation (suivant l'id du site)
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        TPVJourneeCaisse ChargerDerniereJourneeCaisseParSiteId(Guid siteId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Méthode permettant de sauver l'objet journée de caisse ouverte
        /// </summary>
        /// <param name="journeeCaisse"></param>
        /// <param name="siteId"></param>
        /// <param name="gestionErreurs"></param>
        [OperationContract]
        void SauverJourneeCaisse(TPVJourneeCaisse journeeCaisse, Guid siteId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Service renvoyant le montant théorique et le montant constaté pour la caisse suivant une date, un site, une société
        /// </summary>
        /// <param name="siteId"></param>
        /// <param name="societeId"></param>
        /// <param name="date"></param>
        /// <param name="mtTheorique"></param>
        /// <param name="mtConstate"></param>
        /// <param name="br"></param>
        [OperationContract]
        void RenvoyerMtTheoriqueEtMtConstateCaisse(Guid siteId, Guid societeId, DateTime date, out decimal mtTheorique, decimal mtConstate, out BusinessResult br);

        /// <summary>
        /// Service permettant de charger une liste de sites caisse (id et libelle)
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        [OperationContract]
        List<Site> ChargerListeSiteCaisse(out BusinessResult br);

        /// <summary>
        /// Méthode permettant de savoir si un site existe dans la table caisse
        /// </summary>
        /// <param name="siteId"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        [OperationContract]
        bool ExisterParSiteId(Guid siteId, out BusinessResult br);

        /// <summary>
        /// Service permettant de charger la dernière date de caisse (ouverte ou non)
        /// </summary>
        /// <param name="estOuverte"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        [OperationContract]
        DateTime ChargerDerniereDateCaisseOuverte(bool estOuverte, Guid? siteId, out BusinessResult br);

        /// <summary>
        /// Service permettant de charger la dernière date de caisse
        /// </summary>
        /// <param name="siteId"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        [OperationContract]
        DateTime ChargerDerniereDateCaisse(Guid? siteId, out BusinessResult br);

        /// <summary>
        /// Service permettant de savoir si une caisse est ouverte sur un site
        /// </summary>
        /// <param name="siteId"></param>
        /// <param name="dateCaisseOuverte"></param>
        /// <returns></returns>
        [OperationContract]
        bool EstOuverteCaisseParSiteId(Guid siteId, DateTime? dateCaisseOuverte, out BusinessResult br);

        /// <summary>
        /// Service permettant de charger le premier mois non cloturé sur un site donné
        /// </summary>
        /// <param name="siteId"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<DateTime?> ChargerPremierMoisNonClotureParSiteId(Guid siteId);

        /// <summary>
        /// Service permettant de cloturer une liste de mois et de didier le set flux de facture pour chaque mois
        /// </summary>
        /// <param name="listeGrandTotaux"></param>
        /// <param name="collaborateurId"></param>
        /// <param name="siteCourantId"></param>
        /// <param name="estClotureSurSiteCentral"></param>
        /// <param name="contexteJounal"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult CloturerListeMoisParSiteId(List<GrandTotauxClotureMensuelleTPV> listeGrandTotaux, Guid collaborateurId, Guid siteId, bool estClotureSurSiteCentral, ContexteJournal contexteJournal);

        /// <summary>
        /// Service permettant d'alimenter les grands totaux de la liste fournie pour un site donné
        /// </summary>
        /// <param name="siteId"></param>
        /// <param name="listeGrandTotaux"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult AlimenterGrandsTotauxClotureParSiteId(List<GrandTotauxClotureMensuelleTPV> listeGrandTotaux, Guid siteId, bool estClotureSurSiteCentral);

        /// <summary>
        /// Service permettant de charger le mois de la dernière clôture faite sur un site
        /// </summary>
        /// <param name="siteId"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<DateTime?> ChargerMoisDerniereClotureParSiteId(Guid siteId);

        /// <summary>
        /// Service permettant de charger le mois de la dernière clôture faite sur une liste de sites
        /// </summary>
        /// <param name="listeSiteId"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<DateTime?> ChargerMoisDerniereCloturePourListeSiteId(List<Guid> listeSiteId);

        /// <summary>
        /// Service permettant de charger le mois de la 1ère clôture faite sur une liste de sites
        /// </summary>
        /// <param name="listeSiteId"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<DateTime?> ChargerMoisPremiereCloturePourListeSiteId(List<Guid> listeSiteId);

        /// <summary>
        /// Service permettant de charger la liste des dernière journée caisse par sites
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<List<TPVJourneeCaisse>> ChargerListeDerniereJourneeCaisse();

        /// <summary>
        /// Service permettant de savoir si une caisse disponible existe, 
        /// le retour indique : 
        ///  - Positionné à true s'il existe une caisse disponible selon le filtre fourni, suivant la localisation(sur le site central/non central) et le site de l'utilisateur courant.
        ///  - Positionné à false s'il n'existe pas de caisse disponible.
        /// Dans le cas où aucune caisse disponible, nous indiquons également les noms des utilsiateurs qui ont la caisse ouverte
        /// </summary>
        /// <param name="filtre"></param>
        /// <param name="estSurUnSiteCentral"></param>
        /// <param name="siteCourantId"></param>
        /// <param name="utilisateurId"></param>
        /// <returns>An enumerable of username</returns>
        [OperationContract]
        BusinessResult<bool> ExisteCaisseDisponible(SiteCaisseOuvertureClotureFiltre filtre, bool estSurUnSiteCentral, Guid siteCourantId, Guid utilisateurId, out List<string> utilisateursEnCours);

        /// <summary>
        /// Chargement les chiffres de MvtEspece et de Remboursement et mettre des grands totaux périodiques à jour.
        /// </summary>
        /// <param name="listeExercice">Liste des exercices de la période mensuelle concernée.</param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult MAJGrandTotalPeriodiquePourClotureMensuel(IEnumerable<ExoComptaSocie> listeExercice);

        #region ExisteCaisseOuverte

        /// <summary>
        /// Service qui vérifie si une caisse est ouverte sur UN des sites de l'entreprise facturante pour
        /// la période choisie.
        /// </summary>
        /// <param name="dtDebut"></param>
        /// <param name="dtFin"></param>
        /// <param name="entrepriseFacturanteId"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<bool> ExisteCaisseOuverte(DateTime dtDebut, DateTime dtFin, Guid entrepriseFacturanteId);

        #endregion
    }
}
