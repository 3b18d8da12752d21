// Missing from the first commit, written from its callers (the stock calculation and inventory
// services and rules): the stock at the end of a period of one product line, as the calculation
// groups it (company, depot, product, packaging, vintage, lot, tax states...).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class CalculStockResultat
    {
        [DataMember] public Guid SocieteId { get; set; }
        [DataMember] public Guid DepotId { get; set; }
        [DataMember] public Guid? EmplacementId { get; set; }
        [DataMember] public Guid ProduitId { get; set; }
        [DataMember] public String TypeProduitId { get; set; }
        [DataMember] public Guid? FamPdtId { get; set; }
        [DataMember] public Guid? VinAlcId { get; set; }
        [DataMember] public int? TypeVinAlcId { get; set; }
        [DataMember] public Guid? CondiId { get; set; }
        [DataMember] public bool CondiLoge { get; set; }
        [DataMember] public Guid? EmbalProduitId { get; set; }
        [DataMember] public Guid? CuveeId { get; set; }
        [DataMember] public Guid? MillesimeId { get; set; }
        [DataMember] public bool EstMillesime { get; set; }
        [DataMember] public Guid? LotId { get; set; }
        [DataMember] public bool GestionStockLot { get; set; }
        [DataMember] public int Visibilite { get; set; }
        [DataMember] public String DetentionDroitId { get; set; }
        [DataMember] public String EtatFiscalLogeId { get; set; }
        [DataMember] public String QualiteAlcId { get; set; }
        [DataMember] public String CouleurCapsuleId { get; set; }
        [DataMember] public String CategPdtImposable { get; set; }
        [DataMember] public String UniteStockId { get; set; }
        [DataMember] public decimal? Centilisation { get; set; }
        [DataMember] public double? Degre { get; set; }
        [DataMember] public double QtStockFin { get; set; }
        [DataMember] public double QtColis { get; set; }
        [DataMember] public decimal? VolStockFin { get; set; }
        [DataMember] public decimal? VolAlcPurStockFin { get; set; }
        [DataMember] public decimal? VolStockFinComptaMat { get; set; }
        [DataMember] public decimal? VolAlcPurStockFinComptaMat { get; set; }
    }
}
