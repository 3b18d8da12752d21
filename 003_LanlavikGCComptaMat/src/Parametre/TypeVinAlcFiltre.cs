/*
 * Serializable filter criteria: a LibelleContient text, a QualiteAlcId and a list of appellation
 * ids. Callers add to that list through the getter because its setter is private.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class TypeVinAlcFiltre
    {
        [DataMember]
        public string LibelleContient { get; set; }

        [DataMember]
        public string QualiteAlcId { get; set; }

        private List<int> _appellationIds = new List<int>();

        [DataMember]
        public List<int> AppellationIds
        {
            get { return _appellationIds; }
            private set { _appellationIds = value; }
        }
    }
}
