// Missing from the first commit, written from its callers (part 013 RegistreCaveVenteRules and
// RegistreCaveAchatVenteTransformation, part 014 RegistreCaveVenteDAL): a line of a cellar-register sale.
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public partial class RegistreCaveVenteDetail : ILocalisationStock
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid SocieteId { get; set; }
        [DataMember] public Guid DepotId { get; set; }
        [DataMember] public Guid? EmplacementId { get; set; }
        [DataMember] public Guid? CapsuleId { get; set; }
        [DataMember] public decimal Quantite { get; set; }
        [DataMember] public StockProduit ProduitDetail { get; set; } = new StockProduit();
    }
}
