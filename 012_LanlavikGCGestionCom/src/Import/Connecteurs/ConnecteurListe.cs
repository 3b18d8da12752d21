using System;
using System.Runtime.Serialization;
using Lanlavik.CFGIP.General.Parametres.Entreprise;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Objet représentant un connecteur avec ses caractéristiques principales
    /// </summary>
    [DataContract]
    public class ConnecteurListe
    {
        /// <summary>
        /// Obtient ou définit le code du connecteur
        /// </summary>
        [DataMember]
        public string Code
        {
            // Code of the connector, as opposed to Id, which is the key.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code du filtre article utilisé pour le connecteur
        /// </summary>
        [DataMember]
        public string CodeFiltreArticle
        {
            // Only meant to be read when SelectionArticles selects by filter.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code du filtre client utilisé pour le connecteur
        /// </summary>
        [DataMember]
        public string CodeFiltreClient
        {
            // Only meant to be read when SelectionClient selects by filter.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si les contacts doivent être envoyés
        /// </summary>
        [DataMember]
        public bool EnvoyerContacts
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si les payments doivent être générés
        /// </summary>
        [DataMember]
        public bool GenererReglement
        {
            // False by default, so no payment is generated unless this is set.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit l'id du connecteur
        /// </summary>
        [Key, DataMember]
        public Guid Id
        {
            // Marked Key. This Guid identifies the connector in the correspondence objects through
            // their ConnecteurId.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le mode de communication du connecteur
        /// </summary>
        [DataMember]
        public ModeCommunicationConnecteurEnum ModeCommunication
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si tous les clients sont traités
        /// </summary>
        [DataMember]
        public bool ReceptionnerTousLesClients
        {
            // When this is true, the client selection below is not what limits reception.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le mode de sélection des articles
        /// </summary>
        [DataMember]
        public TypeSelectionEnvoiConnecteurEnum? SelectionArticles
        {
            // Nullable, so null means no selection mode is set. This is not the same as the enum's
            // default value.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le mode de sélection des clients
        /// </summary>
        [DataMember]
        public TypeSelectionEnvoiConnecteurEnum? SelectionClient
        {
            // Nullable, like SelectionArticles. Null must be handled apart from any enum value.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le type de connecteur
        /// </summary>
        [DataMember]
        public TypeConnecteurEnum TypeConnecteur
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le type de document à générer pour ce connecteur
        /// </summary>
        [DataMember]
        public DocumentCst.TypeDocumentEnum TypeDocumentGenere
        {
            // Type of document produced when documents from this connector are received.
            get;
            set;
        }
    }

    /// <summary>
    /// Objet permettant de filtrer les connecteurs
    /// </summary>
    public class ConnecteurFiltre
    {
        /// <summary>
        /// Obtient ou définit un booléen indiquant si le connecteur est visible
        /// </summary>
        public bool EstVisible { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si le paramétrage du connecteur est terminé 
        /// </summary>
        public bool ParamTermine { get; set; }
    }
}
