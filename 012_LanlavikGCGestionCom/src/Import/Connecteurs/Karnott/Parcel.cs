using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    /// <summary>
    /// Parcel
    /// </summary>
    [DataContract(Name = "parcel")]
    public class Parcel
    {
        /// <summary>
        /// ParcelId
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Area size (ha)
        /// </summary>
        [DataMember(Name = "area")]
        public double Area { get; set; }

        /// <summary>
        /// Id of cluster
        /// </summary>
        [DataMember(Name = "cluster_id")]
        public int ClusterId { get; set; }

        /// <summary>
        /// WKT geometric area
        /// </summary>
        [DataMember(Name = "geometry_area")]
        public string GeometryArea { get; set; }


    }
}
