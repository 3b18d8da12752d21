/*
 * Serializable record for one analytic activity: two string members marked as key, a label, a Guid
 * SocieteId, an optional ExerciceId and two flags, with no behaviour of its own.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common.Reference;
using Lanlavik.GC.GestionCom;

namespace Lanlavik.GC.GestionCom.Compta
{
    [DataContract]
    public class ActiviteAnalytique
    {
        /// <summary>
        /// Wire names are single letters, so renaming a property keeps the payload, but changing a
        /// Name breaks existing data.
        /// </summary>
        [DataMember(Name = "A")]
        [Key]
        public string Activite { get; set; }

        [DataMember(Name = "B")]
        [Key]
        public string Decoupe { get; set; }

        [DataMember(Name = "C")]
        public string Libelle { get; set; }

        [DataMember(Name = "D")]
        public Guid SocieteId { get; set; }

        [DataMember(Name = "E")]
        public Guid? ExerciceId { get; set; }

        [DataMember(Name = "F")]
        public bool EstActiviteEtalon { get; set; }

        [DataMember(Name = "G")]
        public bool EstActiviteAffectable { get; set; }
    }
}
