using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Entité générique pour une entité de tier externe (Exemple : Client Prestashop)
    /// Cette entité prend les valeurs des entités externe pour les insérer dans les PropertyChange
    /// </summary>
    [DataContractAttribute()]
    public class TiersConnecteur
    {
        #region Property

        #region Propriétés de GC.
        /// <summary>
        /// Code du tiers
        /// </summary>
        [DataMemberAttribute()]
        [Key()]
        public string Code { get; set; }

        /// <summary>
        /// Email du tiers
        /// </summary>
        [DataMemberAttribute()]
        public string Email { get; set; }

        /// <summary>
        /// Nom du tiers
        /// </summary>
        [DataMemberAttribute()]
        public string Nom { get; set; }

        /// <summary>
        /// Prenom du tiers
        /// </summary>
        [DataMemberAttribute()]
        public string Prenom { get; set; }

        /// <summary>
        /// Code postal du tiers
        /// </summary>
        [DataMemberAttribute()]
        public string CodePostal { get; set; }

        /// <summary>
        /// Commune du tiers
        /// </summary>
        [DataMemberAttribute()]
        public string Commune { get; set; }

        /// <summary>
        /// Telephone portable du tiers
        /// </summary>
        [DataMemberAttribute()]
        public string TelMobile { get; set; }

        /// <summary>
        /// Telephone fixe du tiers
        /// </summary>
        [DataMemberAttribute()]
        public string TelFixe { get; set; }
        #endregion Propriétés de GC.

        #region Propriétés de Presta
        /// <summary>
        /// Code du tiers
        /// </summary>
        [DataMemberAttribute()]
        public string CodeTiersMaj { get; set; }

        /// <summary>
        /// Identifiant du tiers GC déjà existant
        /// </summary>
        [DataMemberAttribute()]
        public Guid TiersId { get; set; }

        /// <summary>
        /// Identifiant du tiers GC en la modification sur les contacts
        /// </summary>
        [DataMemberAttribute()]
        public Guid TiersIdMaj { get; set; }

        /// <summary>
        /// Liste des tiers dont les propriétés email et nom sont les mêmes
        /// </summary>
        [DataMemberAttribute()]
        public List<TiersHomonymeConnecteur> ListeHomonyme
        {
            // Returns the live list, so homonyms found while matching an external customer are
            // appended in place. A tiers with no homonym keeps an empty list only when built
            // locally.
            get { return _listeHomonyme; }
            // Kept private so only the data contract serializer assigns the list, from the
            // received message.
            private set
            {
                // No check here, so the serializer may set whatever the message holds, including
                // null.
                _listeHomonyme = value;
            }
        }
        /// <summary>
        /// This initializer runs for objects created in code but not for objects produced by
        /// DataContractSerializer, which skips constructors. Code reading ListeHomonyme on a
        /// received tiers must allow for null when the member was absent.
        /// </summary>
        private List<TiersHomonymeConnecteur> _listeHomonyme = new List<TiersHomonymeConnecteur>();

        /// <summary>
        /// Type de tiers entre client/fournisseur
        /// </summary>
        [DataMemberAttribute()]
        public TypeTiersEnum TypeTiers { get; set; }

        /// <summary>
        /// Nom du fichier import
        /// </summary>
        [DataMemberAttribute()]
        public string NomFichier { get; set; }
        #endregion Propriétés de Presta

        #endregion
    }
}
