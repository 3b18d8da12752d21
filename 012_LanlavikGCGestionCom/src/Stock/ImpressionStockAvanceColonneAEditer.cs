// Missing from the first commit, written from its callers (the advanced stock printout): a column
// chosen for the printout, saved with the printout's settings.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class ImpressionStockAvanceColonneAEditer
    {
        [DataMember]
        public String NomColonne { get; set; }

        [DataMember]
        public String LibelleColonne { get; set; }

        [DataMember]
        public int LargeurColonne { get; set; }

        [DataMember]
        public bool VisibiliteColonne { get; set; }

        /// <summary>"A" for text, "N" for a number.</summary>
        [DataMember]
        public String DataTypeColonne { get; set; }
    }
}
