using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.GC.ComptaMat;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Expeditions;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>Cet outil va permettre la récupération des données relatives aux titres de mouvements.</summary>
    [ServiceContract]
    [StandardFaults]
    public interface ITitreMouvementService : IServiceBase
    {
        /// <summary>Charge une liste d'objets de type TypeTitreMouvement</summary>
        /// <param name="gestionErreurs">
        ///     Paramètre out qui permet la retaut de l'action du service. Il contient le numéro de l'erreur, le type de l'erreur (avec, ou sans syntaxe) et la
        ///     description de l'erreur.
        /// </param>
        /// <returns>Retourne la liste des types de titres de mouvement</returns>
        [OperationContract]
        List<TypeTitreMouvement> ChargerListeTypeTitreMvt(out BusinessResult gestionErreurs);

        /// <summary>charge le titre mouvement suivant l'id passé en paramètre</summary>
        /// <param name="titreMouvementId">Indentifiant du titre mouvement à modifier</param>
        /// <param name="gestionErreurs">Paramètre out qui permet la retaut de l'action du service. Il contient le numéro de l'erreur, le type de l'erreur (avec, ou sans syntaxe) et la
        ///     description de l'erreur.
        /// </param>
        /// <returns>Retourne l'objet TitreMouvement</returns>
        [OperationContract]
        TitreMouvement ChargerTitreMouvementSuivantId(Guid titreMouvementId, out BusinessResult gestionErreurs);

        /// <summary>charge une liste d'objets de type TitreMouvement depuis un identifiant</summary>
        /// <param name="listeId">La liste des Id des titres mouvements à charger.</param>
        /// <returns>Retourne un objet de type FournisseurTitreMouvement</returns>
        [OperationContract]
        FournisseurTitreMouvement ChargerListeTitreMouvementParId(List<Guid> listeId, out BusinessResult br);

        /// <summary>Sauvegarde les données concernant le titre mouvement en cours</summary>
        /// <param name="titreMouvement">Le titre mouvement à sauvegarder</param>
        /// <param name="nouvTitreMouvementId">Paramètre out qui correspond à l'identifant d'un titre mouvement.</param>
        /// <param name="incrementerCompteur">Paramètre booléen qui permet d'indiquer si le compteur doit être incrémenter, s'il a la valeur True</param>
        /// <param name="gestionErreurs">
        ///     Paramètre out qui permet la retaut de l'action du service. Il contient le numéro de l'erreur, le type de l'erreur (avec, ou sans syntaxe) et la
        ///     description de l'erreur.
        /// </param>
        [OperationContract]
        void SauverTitreMouvement(TitreMouvement titreMouvement, out Guid nouvTitreMouvementId, bool incrementerCompteur, out BusinessResult gestionErreurs);

        /// <summary>Méthode utilisée pour supprimer le titre de mouvement suivant son identifiant.</summary>
        /// <param name="titreMouvementId">Indentifiant du titre mouvement à modifier</param>
        /// <param name="gestionErreurs">
        ///     Paramètre out qui permet la retaut de l'action du service. Il contient le numéro de l'erreur, le type de l'erreur (avec, ou sans syntaxe) et la
        ///     description de l'erreur.
        /// </param>
        [OperationContract]
        void SupprimerSuivantId(Guid titreMouvementId, out BusinessResult gestionErreurs);

        /// <summary>Méthode utilisée pour supprimer le titre de mouvement suivant son identifiant si la suppression est possible.</summary>
        /// <param name="titreMouvementId">Indentifiant du titre mouvement à modifier</param>
        /// <param name="retournerErreurs">Paramètre booléen qui permet de selectionner les erreurs renvoyées (true) ou pas (false)</param>
        /// <param name="gestionErreurs">
        ///     Paramètre out qui permet la retaut de l'action du service. Il contient le numéro de l'erreur, le type de l'erreur (avec, ou sans syntaxe) et la
        ///     description de l'erreur.
        /// </param>
        [OperationContract]
        void SupprimerTitreMvtSiSuppressionPossible(Guid titreMouvementId, bool retournerErreurs, out BusinessResult gestionErreurs);

        /// <summary>
        /// Loads the list view of all movement permits; there is no filter.
        /// </summary>
        [OperationContract]
        BusinessResult<List<TitreMouvementListe>> ChargerListeTitreMouvementListe();

        /// <summary>
        /// Loads the GAMMA reference data.
        /// </summary>
        [OperationContract]
        List<DonneesRefGAMMA> ChargerListeDonneesRefGAMMA(out BusinessResult gestionErreurs);

        /// <summary>
        /// Gives the movement permit linked to a material accounting movement detail; the result is
        /// nullable, so there may be no permit.
        /// </summary>
        [OperationContract]
        Guid? ObtenirTitreMvtIdSuivantMvtComptaMatDetailId(Guid mvtComptaMatDetailId, out BusinessResult businessResult);

        /// <summary>
        /// Same lookup at the level of the permit detail line.
        /// </summary>
        [OperationContract]
        Guid? ObtenirTitreMvtDetailIdSuivantMvtComptaMatDetailId(Guid mvtComptaMatDetailId, out BusinessResult businessResult);

        /// <summary>
        /// Tells whether the movement permit is closed.
        /// </summary>
        [OperationContract]
        bool EstTitreMouvementCloture(Guid titreMvtId, out BusinessResult businessResult);

        /// <summary>
        ///  Cette méthode permet d'inscrire le compteur émis par la douane suivant un mouvement donné de titre mouvement suivant l'Id de ce mouvement comptamat.
        /// </summary>
        /// <param name="mvtComptaMatDetailId"> L'Id du mouvement comptamat à charger.</param>
        /// <param name="businessResult">Si une erreur a eu lieu (retour d'une erreur != 0), l'erreur et les messages sont mis dans l'objet retour. S'il n'y a pas d'erreur l'objet retour ne contient aucune valeur</param>
        [OperationContract]
        void InscrireCompteurDouane(Guid mvtComptaMatDetailId, out BusinessResult businessResult);

        /// <summary>
        /// Retournes le document en cours aux fournisseurs d'un titre de mouvement.
        /// </summary>
        /// <param name="titreMouvementId">Id du titre mouvement dont on chercher le document.</param>
        /// <param name="gestionErreurs">Contient les erreurs renvoyées par le service.</param>
        [OperationContract]
        Document DonnerDocumentSuivantTitreMvt(Guid titreMouvementId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Gives the document detail id that matches a movement permit detail.
        /// </summary>
        [OperationContract]
        Guid DonnerDocDetailIdSuivantTitreMvtDetail(Guid titreMvtDetailId, out BusinessResult br);

        /// <summary>
        /// Modifications les données destination du titre mouvement.
        /// </summary>
        /// <param name="titreMouvement">Titre mouvement contenant les données destination à modifier.</param>
        /// <param name="gestionErreurs">Contient les erreurs renvoyées par le service.</param>
        [OperationContract]
        void ModifierInfosDestination(TitreMouvement titreMouvement, out BusinessResult gestionErreurs);

        /// <summary>
        /// Retournes la liste des données pour renseigner le titre de mouvement.
        /// </summary>
        /// <param name="listeInfosTitreMvt">L'information au niveau du mouvement et des détails.</param>
        /// <param name="paysSocieteCourante">La pays de la socitété courante.</param>
        /// <param name="estAppliFrance">Est-ce que la société courante est de France.</param>
        /// <param name="br">Contient les erreurs renvoyées par le service.</param>
        [OperationContract]
        FournisseurTitreMouvement RenseignerFournisseurDonnees(List<Interop.InfosTitreMvtInterop> listeInfosTitreMvt, string paysSocieteCourante, bool estAppliFrance, out BusinessResult br);

        #region Méthodes de KIT
        /// <summary>
        /// permet d'enregistré plusieurs titres mouvement arrivé de kit
        /// </summary>
        [OperationContract]
        BusinessResult SauverListeTitreMouvement(List<TitreMouvement> listeTitreMouvement);
        #endregion
        #region Méthode titres mouvement côté vendeur
        /// <summary>
        /// Retourne la liste des titres de mouvements correspondant aux documents ids passés en paramètre.
        /// </summary>
        /// <param name="listeDocumentId">Liste d'Ids des documents dont on veut connaître les titres de mouvements associés</param>
        /// <param name="br">Retour service</param>
        /// <returns>Retournes la liste des titres de mouvements correspondant aux documents ids passés en paramètre</returns>
        [OperationContract]
        List<Guid> ChargerTitresMvtIdParDocumentsId(List<Guid> listeDocumentId, out BusinessResult br);
        #endregion
    }
}
