// Missing from the first commit, written from its callers (part 006 ParamGeneralDAL and services).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class ParamGeneral
    {
        [DataMember]
        public decimal PourcentageSignificatif { get; set; }

        [DataMember]
        public bool UtiliserHeureCourante { get; set; }

        [DataMember]
        public int NiveauTracabilite { get; set; }

        [DataMember]
        public Lanlavik.GC.Common.Parametres.FenetreParDefautCuverieEnum Fenetre { get; set; }
    }
}
