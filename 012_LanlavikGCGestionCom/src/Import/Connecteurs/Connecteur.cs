using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Entité représentant un connecteur dans la base de données
    /// </summary>
    [DataContractAttribute()]
    public class Connecteur
    {
        #region Property

        /// <summary>
        /// Identifiant du connecteur
        /// </summary>
        // KEY
        [Key()]
        [DataMemberAttribute()]
        public Guid Id { get; set; }

        /// <summary>
        /// Cle pour journaliser si besoin
        /// </summary>
        [DataMemberAttribute()]
        public string Cle { get; set; }

        /// <summary>
        /// Adresse du webservice du site Web (utilise la clé API)
        /// </summary>
        [DataMemberAttribute()]
        public string AdresseSiteWeb { get; set; }

        /// <summary>
        /// Chemin du répertoire utilisé pour les envois de fichiers XML
        /// </summary>
        [DataMemberAttribute()]
        public string CheminExport { get; set; }

        /// <summary>
        /// Chemin du répertoire utilisé pour les réceptions de fichiers XML
        /// </summary>
        [DataMemberAttribute()]
        public string CheminImport { get; set; }

        /// <summary>
        /// Code du connecteur
        /// </summary>
        [DataMemberAttribute()]
        public string Code { get; set; }

        /// <summary>
        /// Code de la langue externe envoyé au connecteur (localisation)
        /// </summary>
        [DataMemberAttribute()]
        public string CodeLangueExterne { get; set; }
                
        /// <summary>
        /// Visibilité du connecteur dans l'affichage
        /// </summary>
        [DataMemberAttribute()]
        public bool EstVisible { get; set; }

        /// <summary>
        /// Etat de synchro du connecteur
        /// </summary>
        [DataMemberAttribute()]
        public EtatSynchroConnecteur EtatSynchro { get; set; }

        /// <summary>
        /// Mode de communication du connecteur
        /// </summary>
        [DataMemberAttribute()]
        public ModeCommunicationConnecteurEnum ModeCommunication { get; set; }

        /// <summary>
        /// Elle détermine le type de mise à jour du connecteur
        /// </summary>
        [DataMemberAttribute()]
        public TypeMiseAJourConnecteurEnum MAJConnecteur { get; set; }

        /// <summary>
        /// Parametre d'envoi pour les articles 
        /// </summary>
        [DataMemberAttribute()]
        public ParamEnvoiArticlesConnecteur ParamEnvoiArticles { get; set; }

        /// <summary>
        /// Parametre d'envoi pour les clients
        /// </summary>
        [DataMemberAttribute()]
        public ParamEnvoiClientsConnecteur ParamEnvoiClients { get; set; }

        /// <summary>
        /// Parametre de reception pour les documents
        /// </summary>
        [DataMemberAttribute()]
        public ParamReceptionDocumentsConnecteur ParamReceptionDocuments { get; set; }
        
        /// <summary>
        /// Parametre de reception pour les tiers clients
        /// </summary>
        [DataMemberAttribute()]
        public ParamReceptionTiersConnecteur ParamReceptionTiers { get; set; }

        /// <summary>
        /// Type de connecteur
        /// </summary>
        [DataMemberAttribute()]
        public TypeConnecteurEnum? TypeConnecteur { get; set; }

        /// <summary>
        /// Version de Prestashop du connecteur
        /// </summary>
        [DataMemberAttribute()]
        public TypeVersionPrestashopEnum? TypeVersionPrestashop { get; set; }

        #endregion
    }
}
