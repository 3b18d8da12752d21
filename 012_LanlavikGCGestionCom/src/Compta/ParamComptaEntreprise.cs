using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Paramètres de comptabilité par société.
    /// </summary>
    [DataContract]
    public class ParamComptaEntreprise
    {
        /// <summary>
        /// Identifiant de l'entreprise facturante.
        /// </summary>
        [DataMember]
        public Guid EntrepriseFacturanteId { get; set; }

        /// <summary>
        /// Identifiant de la journal associé pour les écritures d'achat.
        /// </summary>
        [DataMember]
        public string JournalAchatId { get; set; }

        /// <summary>
        /// Identifiant du journal associé pour les écritures de type OD.
        /// </summary>
        [DataMember]
        public string JournalODId { get; set; }

        /// <summary>
        /// Identifiant du journal associé pour les écritures de ventes.
        /// </summary>
        [DataMember]
        public string JournalVenteId { get; set; }

        /// <summary>
        /// Numéro de dossier comptable.
        /// </summary>
        [DataMember]
        public int? NumeroDossier { get; set; }

        /// <summary>
        /// Identifiant du type associé aux écritures quantitatives 1.
        /// </summary>
        [DataMember]
        public string TypeComptaEcritureQte1Id { get; set; }

        /// <summary>
        /// Identifiant du type associé aux écritures quantitatives 2.
        /// </summary>
        [DataMember]
        public string TypeComptaEcritureQte2Id { get; set; }

        /// <summary>
        /// Identifiant associé aux outils gamma.
        /// Utilisé comme clé
        /// Se manifeste dans le code que lorsque la société est défaut.
        /// </summary>
        [DataMember]
        [Key]
        public Guid IdFictifOutils
        {
            // A new Guid is generated for every instance when the field initializer runs, so two
            // objects built separately never share this key.
            get
            {
                return _idFictifOutils;
            }

            // The private setter is still used by DataContract deserialization, which writes the
            // sent value over the generated one; callers cannot reassign the key themselves.
            private set
            {
                _idFictifOutils = value;
            }
        }

        #region Variables privées

        /// <summary>
        /// Identifiant associé aux outils gamma.
        /// </summary>
        private Guid _idFictifOutils = Guid.NewGuid();
        #endregion
    }
}
