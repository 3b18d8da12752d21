// Missing from the first commit, written from its caller (part 005's duties and taxes entry, which moves between the
// duties in label order): the orders in which the duties' ids can be listed.
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public enum OrdreTriDroitTaxe
    {
        /// <summary>Par libellé de la catégorie de produit imposable, puis du type de droit.</summary>
        [EnumMember]
        Libelle,
    }
}
