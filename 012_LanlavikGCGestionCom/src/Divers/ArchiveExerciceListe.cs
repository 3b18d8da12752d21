/*
 * Data contract describing one archived exercise entry, identified by the Id property marked Key,
 * with an optional archive date and an optional archive origin.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Progiciel.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Divers
{
    [DataContract]
    public class ArchiveExerciceListe
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string CodeSociete { get; set; }

        /// <summary>
        /// Nullable, so an entry without an archive date stays null rather than holding
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? DateArchive { get; set; }

        [DataMember]
        public DateTimeInterval DateIntervaleExercice { get; set; }

        [DataMember]
        public Guid EntrepriseFacturanteId { get; set; }

        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public CommonCst.OrigineArchiveEnum? OrigineArchive { get; set; }

    }
}
