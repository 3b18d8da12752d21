/*
 * Serializable pair of dates, DtDebut and DtFin; unlike its neighbouring entities it has no [Key]
 * member.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary> 
    /// Classe représentant la table com_exocomptamat
    /// </summary>
    [DataContract]
    public class ExoComptaMat
    {
		[DataMember]
        public DateTime DtDebut { get; set; }

		[DataMember]
        public DateTime DtFin  { get; set; }
    }
}
