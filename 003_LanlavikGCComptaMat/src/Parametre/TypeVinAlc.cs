/*
 * Serializable type entry with an int key, a label, a codification, a taxable-category id and a
 * list of INAOAppellation items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract(Namespace = "")]
    public class TypeVinAlc
    {
        /// <summary>
        /// The list is filled only for objects built with new. DataContractSerializer skips field
        /// initializers and sets the list through the private setter.
        /// </summary>
        private List<INAOAppellation> _Appellations = new List<INAOAppellation>();

        [DataMember(Order = 0)]
        [Key]        
        public int Id { get; set; }

        [DataMember(Order = 1)]
        public string Libelle { get; set; }

        [DataMember(Order = 2)]
        public string CategPdtImposableId { get; set; }

        [DataMember(Order = 3)]
        public string Codification { get; set; }

        /// <summary>
        /// This member has no Order, so DataContractSerializer writes it before all the ordered
        /// members.
        /// </summary>
        [DataMember]
        public List<INAOAppellation> Appellations
        {
            get { return _Appellations; }
            private set { _Appellations = value; }
        }
    }
}
