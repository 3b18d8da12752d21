/*
 * Data contract for one blocking record keyed by a Guid Id. It links a domaine and a VinAlc, with
 * optional tax entity and millesime ids, and holds a blocking type, an action type, a date with an
 * optional due date, a volume and a reference.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using System.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class VinBloqueComptaMat
    {
        #region Propriétés

        [Key]
        [DataMember()]
        public Guid Id { get; set; }

        /// <summary>
        /// EntrFiscId and MillesimeId accept null. DomaineId and VinAlcId cannot be null, so an
        /// unset one reads Guid.Empty.
        /// </summary>
        [DataMember()]
        public Guid? EntrFiscId { get; set; }

        [DataMember()]
        public Guid DomaineId { get; set; }

        [DataMember()]
        public Guid? MillesimeId { get; set; }

        [DataMember()]
        public Guid VinAlcId { get; set; }

        [DataMember()]
        public ParametreCst.TypeDeBlocageEnum TypeDeBlocageId { get; set; }

        [DataMember()]
        public ParametreCst.TypeActionEnum TypeActionId { get; set; }

        [DataMember()]
        public DateTime Dt { get; set; }

        /// <summary>
        /// DtEcheance is optional, while Dt reads DateTime.MinValue if never set.
        /// </summary>
        [DataMember()]
        public DateTime? DtEcheance { get; set; }

        [DataMember()]
        public decimal Volume { get; set; }

        [DataMember()]
        public string Reference { get; set; }

        #endregion

    }
}
