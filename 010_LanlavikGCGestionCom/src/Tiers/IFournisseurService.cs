using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service fournisseur
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IFournisseurService : IServiceBase
    {
        #region Gestion du fournisseur

        /// <summary>
        /// Méthode pour supprimer un fournisseur par son id
        /// </summary>
        /// <param name="fournisseurId">L'identifiant du fournisseur à supprimer</param>
        /// <param name="typeDenomination">Le type de la dénomination</param>
        /// <param name="possedeAutreRole">Le fournisseur possede un autre role</param>
        /// <param name="suppressionPhysique">Indique s'il s'agit d'une suppression physique</param>
        [OperationContract]
        BusinessResult SupprimerFournisseurParId(Guid fournisseurId, TypeDenomination typeDenomination, bool possedeAutreRole, bool suppressionPhysique);

        /// <summary>
        /// Rendre fournisseur inutilisable
        /// </summary>
        /// <param name="fournisseurId">Id du fournisseur concerné</param>
        [OperationContract]
        BusinessResult RendreFournisseurInutilisable(Guid fournisseurId);

        /// <summary>
        /// Méthode pour charger la liste des fournisseurs
        /// </summary>        
        /// <param name="listeId">liste des id des fournisseurs</param>
        [OperationContract]
        BusinessResult<List<FournisseurSaisie>> ChargerListeFournisseursPourDuplication(List<Guid> listeId);

        /// <summary>
        /// Méthode pour charger la liste des identifiant des fournisseurs
        /// </summary>
        /// <returns>La liste des identifiant des fournisseurs à charger</returns>
        [OperationContract]
        BusinessResult<List<Guid>> ChargerListeFournisseurIdPourDuplication();

        /// <summary>
        /// Méthode pour sauvegarder un fournisseur
        /// </summary>
        /// <param name="fournisseurASauver">Le fournisseur à sauvegarder</param>
        [OperationContract]
        BusinessResult SauverFournisseur(FournisseurSaisie fournisseurASauver);

        /// <summary>
        /// Méthode pour charger un fournisseur par son code
        /// </summary>
        /// <param name="code">Le code du fournisseur à charger</param>
        /// <param name="infosACharger">Enumération indiquant les infos à charger</param>
        /// <returns>
        /// Un tuple contenant le fournisseur chargé en instance de la classe 'FournisseurSaisie' si OK.
        /// Les informations de retour (segments de code par exemple) s'il y'en a pour la saisie du fournisseur. Sinon null.
        /// </returns>
        [OperationContract]
        BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerFournisseurParCode(string code, InfosAChargerFournisseurEnum infosACharger);

        /// <summary>
        /// Méthode qui permet de charger le premier fournisseur
        /// </summary>
        /// <param name="infosACharger">Enumération indiquant les infos à charger</param>
        /// <returns>
        /// Un tuple contenant le fournisseur chargé en instance de la classe 'FournisseurSaisie' si OK.
        /// Les informations de retour (segments de code par exemple) s'il y'en a pour la saisie du fournisseur. Sinon null.
        /// </returns>
        [OperationContract]
        BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerPremierFournisseur(InfosAChargerFournisseurEnum infosACharger);

        /// <summary>
        /// Méthode pour charger le fournisseur suivant
        /// </summary>
        /// <param name="codeFournisseur">Code du fournisseur par rapport auquel chercher le suivant</param>
        /// <param name="infosACharger">Enumération indiquant les infos à charger</param>
        /// <returns>
        /// Un tuple contenant le fournisseur chargé en instance de la classe 'FournisseurSaisie' si OK.
        /// Les informations de retour (segments de code par exemple) s'il y'en a pour la saisie du fournisseur. Sinon null.
        /// </returns>
        [OperationContract]
        BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerFournisseurSuivant(string codeFournisseur, InfosAChargerFournisseurEnum infosACharger);

        /// <summary>
        /// Méthode pour charger le fournisseur précédent
        /// </summary>
        /// <param name="codeFournisseur">Code du fournisseur par rapport auquel chercher le précédent</param>
        /// <param name="infosACharger">Enumération indiquant les infos à charger</param>
        /// <returns>
        /// Un tuple contenant le fournisseur chargé en instance de la classe 'FournisseurSaisie' si OK.
        /// Les informations de retour (segments de code par exemple) s'il y'en a pour la saisie du fournisseur. Sinon null.
        /// </returns>
        [OperationContract]
        BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerFournisseurPrecedent(string codeFournisseur, InfosAChargerFournisseurEnum infosACharger);

        /// <summary>
        /// Méthode pour charger le dernier fournisseur suivant l'ordre des codes
        /// </summary>
        /// <param name="infosACharger">Enumération indiquant les infos à charger</param>
        /// <returns>
        /// Un tuple contenant le fournisseur chargé en instance de la classe 'FournisseurSaisie' si OK.
        /// Les informations de retour (segments de code par exemple) s'il y'en a pour la saisie du fournisseur. Sinon null.
        /// </returns>
        [OperationContract]
        BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerDernierFournisseur(InfosAChargerFournisseurEnum infosACharger);

        /// <summary>
        /// Méthode pour gérer le code du fournisseur et sa relation avec le compte comptable
        /// </summary>
        /// <param name="personnePhysique">La personne physique</param>
        /// <param name="code">Le code à gérer</param>
        /// <param name="familleTiersId">L'identifiant de la famille de tiers</param>
        /// <param name="compteComptable">Le compte comptable associé</param>
        /// <returns>Le client forgé avec les segments de code</returns>
        [OperationContract]
        BusinessResult<DonneesRetourClientFournisseur> GererCodeFournisseurEtCompteComptable(CFGIP.General.Tiers.PersonnePhysique personnePhysique, string code, Guid familleTiersId, string compteComptable);

        #endregion Gestion du fournisseur

        #region Chargement informations de l'entité

        /// <summary>
        /// Charge les valeurs de zones libres d'un fournisseur.
        /// </summary>
        /// <param name="fournisseurId">Identifiant du fournisseur.</param>
        /// <returns>Instance de <see cref="ListeValeursZonesLibresTiers"/> contenant les valeurs des zones libres du fournisseur.</returns>
        [OperationContract]
        BusinessResult<ListeValeursZonesLibresTiers> ChargerListeValeursZonesLibresParFournisseurId(Guid fournisseurId);

        /// <summary>
        /// Charge liste de formes de documents d'un fournisseur
        /// </summary>
        /// <param name="fournisseurId">Identifiant du fournisseur.</param>
        [OperationContract]
        BusinessResult<ListeFormesDocuments> ChargerListeFormesDocumentsParFournisseurId(Guid fournisseurId);

        /// <summary>
        /// Charge informations GRCs d'un fournisseur.
        /// </summary>
        /// <param name="fournisseurId">Identifiant du fournisseur.</param>
        /// <returns>Instance de <see cref="InformationsGRC"/> contenant les informations GRC du fournisseur.</returns>
        [OperationContract]
        BusinessResult<InformationsGRC> ChargerInformationsGRCParFournisseurId(Guid fournisseurId);

        /// <summary>
        /// Méthode qui permet de charger le TAB regroupements transferts documents
        /// </summary>
        /// <param name="fournisseurId">L'id du fournisseur</param>
        /// <returns>Les données du TAB regroupements transferts documents</returns>
        [OperationContract]
        BusinessResult<RegroupementsTransfertsDocuments> ChargerRegroupementsTransfertsDocumentsParFournisseurId(Guid fournisseurId);

        /// <summary>
        /// Charge les informations comptables d'un fournisseur.
        /// </summary>
        /// <param name="fournisseurId">Identifiant du fournisseur.</param>
        /// <returns>Instance de <see cref="InformationsComptables" /> contenant les informations comptables du fournisseur</returns>
        [OperationContract]
        BusinessResult<InformationsComptables> ChargerInformationsComptablesParFournisseurId(Guid fournisseurId);

        /// <summary>
        /// Charge les informations accise d'un fournisseur.
        /// </summary>
        /// <param name="fournisseurId">Identifiant du fournisseur.</param>
        /// <returns>Instance de <see cref="InformationsAccises" /> contenant les informations accise du fournisseur.</returns>
        [OperationContract]
        BusinessResult<InformationsAccises> ChargerInformationsAccisesParFournisseurId(Guid fournisseurId);

        /// <summary>
        /// Charge les informations facturation d'un fournisseur.
        /// </summary>
        /// <param name="fournisseurId">Identifiant du fournisseur.</param>
        /// <returns>Instance de <see cref="InformationsFacturation" /> contenant les informations facturation du fournisseur.</returns>
        [OperationContract]
        BusinessResult<InformationsFacturation> ChargerInformationsFacturationParFournisseurId(Guid fournisseurId);

        #endregion Chargement informations de l'entité

        #region Chargement Fournisseur par Id

        /// <summary>
        /// Méthode pour charger un fournisseur par son id
        /// </summary>
        /// <param name="fournisseurId">Id du fournisseur à charger</param>
        /// <param name="infosACharger">Enumération indiquant les infos à charger</param>
        /// <returns>
        /// Un tuple contenant le fournisseur chargé en instance de la classe 'FournisseurSaisie' si OK.
        /// Les informations de retour (segments de code par exemple) s'il y'en a pour la saisie du fournisseur. Sinon null.
        /// </returns>
        [OperationContract]
        BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> ChargerFournisseurParId(Guid fournisseurId, InfosAChargerFournisseurEnum infosACharger);

        #endregion Chargement Fournisseur par Id

        #region Odyssey

        /// <summary>
        /// Charger liste des id tiers, nom, complement nom, email pour Odyssey, pour des emails données en paramétre
        /// </summary>
        /// <param name="listeEmails"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<List<FournisseurListe>> ChargerListeFournisseursAvecEmails(List<string> listeEmails);

        /// <summary>
        /// Charger liste des id tiers, nom, complement nom, email pour Odyssey, pour une liste d'Id donnée en paramétre
        /// </summary>
        /// <param name="listeTiersIds"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<List<TiersCommunOdyssey>> ChargerListeFournisseursOdysseyAvecListeIdTiers(List<Guid> listeTiersIds);

        #endregion
    }
}
