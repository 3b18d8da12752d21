using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    ///<summary>
    ///Classe d'interopérabilité des informations du dossier.
    ///</summary>
    [DataContract(Namespace = "")]
    public class InfosDossierInterop
    {
        /// <summary>
        /// Chemin de l'éxecutable de la comptabilité.
        /// </summary>
        [DataMember]
        public string CheminExeCompta { get; set; }

        /// <summary>
        /// Chemin du dossier Access courant.
        /// </summary>
        [DataMember]
        public string CheminPathData { get; set; }

        /// <summary>
        /// Code du collaborateur utilisant le logiciel
        /// </summary>
        [DataMember]
        public string CodeCollaborateur { get; set; }

        /// <summary>
        /// Code du dossier dans lequel on est actuellement.
        /// </summary>
        [DataMember]
        public string CodeDossier { get; set; }

        /// <summary>
        /// Id du collaborateur
        /// </summary>
        [DataMember]
        public System.Guid CollaId { get; set; }

        /// <summary>
        /// Code de la devise dans laquelle s'effectue toutes les sommes monétaires (euro ou franc par exemple)
        /// </summary>
        [DataMember]
        public string Devise { get; set; }

        /// <summary>
        /// Indique si le dossier est un dossier reseau
        /// </summary>
        [DataMember]
        public bool EstReseau { get; set; }

        /// <summary>
        /// Indique si le dossier possede au moins un site défini dans les compteurs des tickets TEMPO
        /// </summary>
        [DataMember]
        public bool EstCompteursTicketParametresAuMoinsUnSite { get; set; }

        /// <summary>
        /// Indique si le dossier possede le site courant défini dans les compteurs des tickets TEMPO
        /// </summary>
        [DataMember]
        public bool EstCompteursTicketParametresSiteCourant { get; set; }

        /// <summary>
        /// Indique si le dossier est en mode limité (on a pas d'affichage de formules dans les listes notamment, dans Livraison société)
        /// </summary>
        [DataMember]
        public bool EstEnModeLimite { get; set; }

        /// <summary>
        /// Indique si le dossier est en Portugais ce qui entraine de grosses modifs dans les affichages de valeurs (TCA, catégories de tiers et produits...)
        /// </summary>
        [DataMember]
        public bool EstPortugais { get; set; }

        /// <summary>
        /// Indique si on est en compatibilité Protection 2007 (Uniquement pour des dossiers du domaine Compta).
        /// </summary>
        [DataMember]
        public bool EstCompatibleProtection2007 { get; set; }

        /// <summary>
        /// Indique si le dossier est sur un site central.
        /// </summary>
        [DataMember]
        public bool EstSurUnSiteCentral { get; set; }

        /// <summary>
        /// Indique si la synchronisation du dossier avec son site central est obligatoire.
        /// </summary>
        [DataMember]
        public bool EstSynchroAvecSiteCentralOblig { get; set; }

        /// <summary>
        /// Indique si le TPV est actuellement ouvert sur une caisse.
        /// </summary>
        [DataMember]
        public bool EstTPVCaisseOuverte { get; set; }

        /// <summary>
        /// Code la magetease de l'image de fond
        /// </summary>
        [DataMember]
        public string ImageFond { get; set; }

        /// <summary>
        /// La langue défaut.
        /// </summary>
        [DataMember]
        public string LangueDefaut { get; set; }

        /// <summary>
        /// Le nom du fichier pour les icônes par défaut des articles.
        /// </summary>
        [DataMember]
        public string NomIconeArticle { get; set; }

        /// <summary>
        /// Notion de cuvée ou de lot
        /// </summary>
        [DataMember]
        public string NotionCuvee { get; set; }

        /// <summary>
        /// Pays de la société courante.
        /// </summary>
        [DataMember]
        public string PaysSocieteCourante { get; set; }

        /// <summary>
        /// Booléen de possession de cuvée / lots.
        /// </summary>
        [DataMember]
        public bool PossedeCuvee { get; set; }

        /// <summary>
        /// Booléen de possession de plusieurs sociétés.
        /// </summary>
        [DataMember]
        public bool PossedePlusieursSocietes { get; set; }

        /// <summary>
        /// Booléen de possession de tarifs différents selon le transporteur associé
        /// </summary>
        [DataMember]
        public bool PossedeTarifsTransporteur { get; set; }

        /// <summary>
        /// Id du site courant de connexion ; si on est sur un dossier en mode réseau (Client - Serveur).
        /// </summary>
        [DataMember]
        public System.Guid SiteId { get; set; }

        /// <summary>
        /// Type de l'image de fond. S'il s'agit d'un fichier, d'une ressource ou d'une image par défaut
        /// </summary>
        [DataMember]
        public int TypeImageFond { get; set; }
    }
}
