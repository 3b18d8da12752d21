using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe du fichier MAJ
    /// </summary>
    [DataContract(Namespace = "")]
    public class FichierMAJ
    {
        /// <summary>
        /// Initialized so ListeRequete is not null for objects built with new.
        /// DataContractSerializer does not run field initializers, so after deserialization the
        /// list is null when the data has no ListeRequete.
        /// </summary>
        private List<Requete> _listeRequete = new List<Requete>();

        /// <summary>Property VersionMin</summary>
        /// <returns>VersionMin</returns>
        [DataMember]
        public string VersionMin { get; set; }

        /// <summary>Property VersionMax</summary>
        /// <returns>VersionMax</returns>
        [DataMember]
        public string VersionMax { get; set; }

        /// <summary>Property Commentaire</summary>
        /// <returns>Commentaire</returns>
        [DataMember]
        public string Commentaire { get; set; }

        /// <summary>Property ListeRequete</summary>
        /// <returns>ListeRequete</returns>
        [DataMember]
        public List<Requete> ListeRequete { get { return _listeRequete; } set { _listeRequete = value; } }

        /// <summary>Property Cible</summary>
        /// <returns>Cible</returns>
        [DataMember]
        public string Cible { get; set; }

        /// <summary>
        /// Property Pays
        /// </summary>
        [DataMember]
        public string Pays { get; set; }

        /// <summary>Property Date</summary>
        /// <returns>Date</returns>
        [DataMember]
        public DateTime Date { get; set; }       
    }
}
