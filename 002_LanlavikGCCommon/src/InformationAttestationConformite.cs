using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Information d'attestation de conformité
    /// </summary>
    [DataContract]
    public class InformationAttestationConformite
    {
        /// <summary>
        /// Identifiant Fictif (pour le fonctionnement de l'outils)
        /// </summary>
        [DataMember]
        [Key]
        public Guid IdFictifOutils { get; private set; } = Guid.NewGuid();

        /// <summary>
        /// Valeur des informations demandées
        /// </summary>
        [DataMember]
        public bool EstAccepte { get; set; }
    }
}
