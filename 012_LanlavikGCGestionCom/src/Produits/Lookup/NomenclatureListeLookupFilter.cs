/*
 * Carries the ProduitId and TypeSortie that filter a nomenclature list lookup; both are
 * serialized.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    [DataContract]
    public class NomenclatureListeLookupFilter
    {
        [DataMember]
        public Guid ProduitId { get; set; }

        [DataMember]
        public ProduitCst.NomencSortie TypeSortie { get; set; }
    }
}
