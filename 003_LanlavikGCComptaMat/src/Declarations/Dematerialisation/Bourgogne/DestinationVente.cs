using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne
{
    /// <summary>
    /// Sale destination; the member names are written as they stand into the HELIX exchange.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "HELIX")]
    public enum DestinationVente
    {
        FRANCE,
        UE,
        AUTRES_PAYS,
        // No file shows these members' codes: their names stand as their codes.
        En_France,
        Union_européenne,
        Hors_union_européenne,
    }
}
