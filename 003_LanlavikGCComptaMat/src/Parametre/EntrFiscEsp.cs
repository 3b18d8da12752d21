/*
 * Serializable extra settings for one fiscal warehouse, keyed by EntrFiscId and reached from
 * EntrFisc.EntrepotEsp. It selects the customs register type and the agricultural register type,
 * and holds a save path string for each.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class EntrFiscEsp
    {
        #region Propriétés

        [DataMember]
        [Key]
        public Guid EntrFiscId { get; set; }

        [DataMember]
        public DeclarationCst.TypeRegistreDouaneEsp TypeRegistreDouane { get; set; }

        [DataMember]
        public DeclarationCst.TypeRegistreAgriEsp TypeRegistreAgri { get; set; }

        [DataMember]
        public String CheminSauvDouane { get; set; }

        [DataMember]
        public String CheminSauvAgri { get; set; }

        #endregion
    }
}
