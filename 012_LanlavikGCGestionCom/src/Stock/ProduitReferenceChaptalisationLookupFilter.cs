// Missing from the first commit, written from its caller (ChaptalisationView, which gives the lookup of the chaptalisation
// reference products the entry's date), in the form of the other lookup filters of this folder.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Filtre de la recherche des produits de référence de chaptalisation : ceux qui valent à la date de la chaptalisation.
    /// </summary>
    [DataContract]
    public class ProduitReferenceChaptalisationLookupFilter
    {
        [DataMember]
        public DateTime? DateChaptalisation { get; set; }
    }
}
