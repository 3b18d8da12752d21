using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Reglements
{
    /// <summary>
    /// Holds criteria for a payment-mode lookup. TypeReglement is nullable and can be left unset,
    /// while the flag and SiteId always hold a value.
    /// </summary>
    [DataContract]
    public class ModeReglementLookupFilter
    {
        [DataMember]
        public ReglementCst.TypeReglementEnum? TypeReglement { get; set; }

        [DataMember]
        public bool UniquementDisponibleTPV { get; set; }

        [DataMember]
        public Guid SiteId { get; set; }
    }
}
