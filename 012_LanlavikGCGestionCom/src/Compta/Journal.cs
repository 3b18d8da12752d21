using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Journal comptable
    /// </summary>
    [DataContract]
    public class Journal
    {
        /// <summary>
        /// Identifiant interne (clé).
        /// </summary>
        [DataMember(Name = "A")]
        public Guid Id { get; set; }

        /// <summary>
        /// Code du journal.
        /// </summary>
        [DataMember(Name = "B")]
        [Key]
        public string Code { get; set; }

        /// <summary>
        /// Libellé du journal.
        /// </summary>
        [DataMember(Name = "C")]
        public string Libelle { get; set; }

        /// <summary>
        /// Type de journal.
        /// </summary>
        [DataMember(Name = "D")]
        public TypeJournal TypeJournal { get; set; }

        /// <summary>
        /// Périodicité du journal (mensuel oui ou non).
        /// </summary>
        [DataMember(Name = "E")]
        public bool EstMensuel { get; set; }

        /// <summary>
        /// Identifiant société liée.
        /// </summary>
        [DataMember(Name = "F")]
        public Guid SocieteId { get; set; }

        /// <summary>
        /// Identifiant exercice lié.
        /// </summary>
        [DataMember(Name = "G")]
        public Guid? ExerciceId { get; set; }

        /// <summary>
        /// Si c'est le journal étalon
        /// </summary>
        [DataMember(Name = "H")]
        public bool EstJournalEtalon { get; set; }
    }
}
