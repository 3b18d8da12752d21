/*
 * Carries a price category as a data contract with an empty namespace and a fixed member order. It
 * holds a code, a label, quantity-discount type strings and a container of quantity discounts.
 */
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
	[DataContract(Namespace = "")]
    public class CategorieTarifaireInterop
    {
        [DataMember(Order = 0), Key]
        public string Code { get; set; }

        [DataMember(Order = 1)]
        public string Libelle { get; set; }

        [DataMember(Order = 2)]
        public string TypeRemiseQuantitative {get; set;}
        
        [DataMember(Order = 3)]
        public string TypeUniteRemiseQuantitative { get; set; }

        [DataMember(Order = 4)]
        public CategorieTarifaireRemiseInteropCollectionContainer ListeRemisesQuantitatives
        {
            get { return _ListeRemisesQuantitatives; }
            private set { _ListeRemisesQuantitatives = value; }
        }
        /// <summary>
        /// Created with the object, so after normal construction the container is never null. Only
        /// the class or the serializer, through the private setter, can replace it.
        /// </summary>
        private CategorieTarifaireRemiseInteropCollectionContainer _ListeRemisesQuantitatives = new CategorieTarifaireRemiseInteropCollectionContainer();

    }
}
