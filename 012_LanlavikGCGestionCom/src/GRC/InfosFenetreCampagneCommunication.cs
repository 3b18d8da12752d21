/*
 * Groups the state handed to a communication campaign window: the campaign, a duplicate flag and
 * the tiers type.
 */
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.GRC
{
    [DataContract]
    public class InfosFenetreCampagneCommunication
    {
        public CampagneCommunication CampagneCommunication { get; set; }
        public bool Dupliquer { get; set; }
        public TypeTiersEnum Typetiers { get; set; }
    }
}
