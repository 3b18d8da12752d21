/*
 * Serializable region settings: two labels, a Lanlavik flag, two enum modes taken from
 * ParametreCst, a ForceParametres flag and a nested ParamRegionDetails object that is exchanged
 * along with the region.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class ParamRegion
    {
        [DataMember]
        [Key]
        public string Id { get; set; }

        [DataMember]
        public string LibelleParamRegion { get; set; }

        [DataMember]
        public string LibelleRegion { get; set; }

        [DataMember]
        public bool EstParamRegionLanlavik { get; set; }

        [DataMember]
        public ParametreCst.ModePaieCapsEnum ModePaieCaps { get; set; }

        [DataMember]
        public ParametreCst.InscrPertesComptaMatEnum InscrPertesComptaMat { get; set; }

        [DataMember]
        public bool ForceParametres { get; set; }

        /// <summary>
        /// The property has no initializer, so on a new instance it is null until a caller or the
        /// deserializer sets it.
        /// </summary>
        [DataMember]
        public ParamRegionDetails ParamRegionDetails { get; set; }

    }
}
