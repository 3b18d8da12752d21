using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Filtre pour l'historique des synchronisations d'un connecteur
    /// </summary>
    [DataContractAttribute()]
    public class FiltreHistoriqueSynchroConnecteur
    {
        #region Property

        /// <summary>
        /// Identifiant du connecteur
        /// </summary>
        [DataMemberAttribute()]
        public Guid ConnecteurId { get; set; }

        /// <summary>
        /// Date de début du filtre
        /// </summary>
        [DataMemberAttribute()]
        public DateTime? DateDebut { get; set; }

        /// <summary>
        /// Date de fin du filtre
        /// </summary>
        [DataMemberAttribute()]
        public DateTime? DateFin { get; set; }

        /// <summary>
        /// Filtre sur si l'erreur a été traitée manuellement
        /// </summary>
        [DataMemberAttribute()]
        public bool EstErreursTraiteesAffichees { get; set; }

        /// <summary>
        /// Liste des numéros des documents externes à filtrer
        /// </summary>
        [DataMemberAttribute()]
        public List<string> ListeNumeroDocumentExterne
        {
            // Callers fill the document numbers through this reference. An empty list is a valid
            // value.
            get { return _listeNumeroDocumentExterne; }
            // Private so code outside the class cannot swap the list. The data contract serializer
            // still uses it to assign the deserialized list.
            private set { _listeNumeroDocumentExterne = value; }
        }
        /// <summary>
        /// Set only on construction. DataContractSerializer skips initializers, so a received
        /// instance without this member holds null rather than an empty list.
        /// </summary>
        private List<string> _listeNumeroDocumentExterne = new List<string>();

        /// <summary>
        /// Type de données synchronisées d'un connecteur
        /// </summary>
        [DataMemberAttribute()]
        public TypeDonneesSynchroConnecteurEnum? TypeDonneesSynchroConnecteur { get; set; }

        #endregion
    }
}
