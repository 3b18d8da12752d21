/*
 * Data contract for a payment delay. It is keyed by its string Code rather than a Guid, and holds
 * a label and a payment type as a plain string.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.Paradox;
using Lanlavik.CFGIP.General.Parametres.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class DelaiReglement
    {
        [Data.KeyAttribute]
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public string TypeReglement { get; set; }
    }
}
