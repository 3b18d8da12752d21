// Missing from the first commit, written from its caller (part 006 LegendeDAL.ChargerLegendes): the domain's legends and
// the current one.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Legendes
{
    [DataContract]
    public partial class ListeLegendes
    {
        private List<Legende> _legendes = new List<Legende>();

        [DataMember]
        public List<Legende> Legendes
        {
            get { return _legendes ?? (_legendes = new List<Legende>()); }
            set { _legendes = value; }
        }

        [DataMember] public Guid? LegendeCouranteId { get; set; }
    }
}
