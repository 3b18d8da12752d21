/*
 * Holds one dated rate row, keyed by its start date DateDebut, with a decimal Taux.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class DegorgementTauxBVDLiesReferentiel
    {
        [DataMember]
        [Key]
        public DateTime DateDebut
        {
            get;
            set;
        }

        [DataMember]
        public decimal Taux
        {
            get;
            set;
        }
    }
}
