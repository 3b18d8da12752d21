/*
 * Carries the month and year of a declaration period. Both are ints with no Specified flag, so
 * XmlSerializer always writes mois and annee, and writes 0 for a value that was never set.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    [DataContractAttribute]
    public class EchangeBeaujolaisPeriode : IEchangeFranceLinkPeriode
    {
        [XmlElement("mois", Order = 1)]
        [DataMemberAttribute]
        public int Mois { get; set; }

        [XmlElement("annee", Order = 2)]
        [DataMemberAttribute]
        public int Annee { get; set; }
    }
}
