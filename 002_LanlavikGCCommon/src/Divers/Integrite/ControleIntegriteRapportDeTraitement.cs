/*
 * Data contract for a treatment report record derived from ControleIntegrite, keyed by Id. It
 * holds the user code, comment, start time, site and company ids, and the title and type of the
 * operation.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.Divers.Integrite
{
    [DataContract]
    public class ControleIntegriteRapportDeTraitement : ControleIntegrite
    {
        #region Mapped properties
        [DataMember(Name = "CodeUtilisateur")]
        public string CodeUtilisateur { get; set; }
        [DataMember(Name = "Commentaire")]
        public string Commentaire { get; set; }
        [DataMember(Name = "DtDebut")]
        public DateTime DtDebut { get; set; }
        /// <summary>
        /// EtatSynchroId is a string, unlike the Guid ids beside it.
        /// </summary>
        [DataMember(Name = "EtatSynchroId")]
        public string EtatSynchroId { get; set; }
        [Key]
        [DataMember(Name = "Id")]
        public Guid Id { get; set; }
        [DataMember(Name = "SiteId")]
        public Guid SiteId { get; set; }
        [DataMember(Name = "SocieteId")]
        public Guid SocieteId { get; set; }
        [DataMember(Name = "TitreOperation")]
        public string TitreOperation { get; set; }
        /// <summary>
        /// TypeOperation is a plain int with no enum bound here, so any integer serializes.
        /// </summary>
        [DataMember(Name = "TypeOperation")]
        public int TypeOperation { get; set; }
        #endregion
    }
}
