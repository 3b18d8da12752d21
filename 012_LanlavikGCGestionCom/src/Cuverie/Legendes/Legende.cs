// Missing from the first commit, written from its callers (part 006 LegendeDAL, part 013 LegendeRules): a legend of the
// cellar plan (row of Cuverie.Legende joined to its reference) with its values.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Legendes
{
    [DataContract]
    public partial class Legende
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string LegendeRefId { get; set; }
        [DataMember] public string Libelle { get; set; }
        [DataMember] public int Ordre { get; set; }
        [DataMember] public TypeLegendeEnum TypeLegende { get; set; }
        [DataMember] public bool Visible { get; set; }

        private List<ValeurLegende> _valeurs = new List<ValeurLegende>();

        [DataMember]
        public List<ValeurLegende> Valeurs
        {
            get { return _valeurs ?? (_valeurs = new List<ValeurLegende>()); }
            set { _valeurs = value; }
        }
    }
}
