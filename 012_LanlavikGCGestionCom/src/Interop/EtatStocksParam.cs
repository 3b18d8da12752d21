/*
 * Parameter contract serialized with an empty XML namespace and a fixed element order from 0 to
 * 12. Article and depot selections travel as GuidCollectionContainer instances. The DtDebut and
 * DtFin dates sit beside the DtDebutFiltre and DtFinFiltre flags, and sorting uses the three
 * strings Tri1 to Tri3.
 */
using System;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;

using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Interop
{
    [DataContract(Namespace = "")]
    public class EtatStocksParam
    {
        private GuidCollectionContainer _ListeArtic = new GuidCollectionContainer();
        private GuidCollectionContainer _ListeDepot = new GuidCollectionContainer();

        /// <summary>
        /// Every member is optional (IsRequired = false). A missing element leaves the property at
        /// its type default: null for strings and containers, false for flags, and
        /// DateTime.MinValue for dates.
        /// </summary>
        [DataMember(IsRequired = false, Order = 0)]
        public string TypeArtic { get; set; }
        /// <summary>
        /// Callers cannot set this property; only deserialization can replace the container.
        /// </summary>
        [DataMember(IsRequired = false, Order = 1)]
        public GuidCollectionContainer ListeArtic
        {
            get { return _ListeArtic; }
            private set { _ListeArtic = value; }
        }
        [DataMember(IsRequired = false, Order = 2)]
        public GuidCollectionContainer ListeDepot
        {
            get { return _ListeDepot; }
            private set { _ListeDepot = value; }
        }
        [DataMember(IsRequired = false, Order = 3)]
        public string TypeOngletEdition { get; set; }
        [DataMember(IsRequired = false, Order = 4)]
        public DateTime DtDebut { get; set; }
        [DataMember(IsRequired = false, Order = 5)]
        public DateTime DtFin { get; set; }
        [DataMember(IsRequired = false, Order = 6)]
        public string Tri1 { get; set; }
        [DataMember(IsRequired = false, Order = 7)]
        public string Tri2 { get; set; }
        [DataMember(IsRequired = false, Order = 8)]
        public string Tri3 { get; set; }
        [DataMember(IsRequired = false, Order = 9)]
        public bool DetailArticle { get; set; }
        [DataMember(IsRequired = false, Order = 10)]
        public string TypeTotaux { get; set; }
        [DataMember(IsRequired = false, Order = 11)]
        public bool DtDebutFiltre { get; set; }
        [DataMember(IsRequired = false, Order = 12)]
        public bool DtFinFiltre { get; set; }
    }
}
