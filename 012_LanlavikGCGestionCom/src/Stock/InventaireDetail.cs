/*
 * Holds one detail line of an inventory as a WCF data contract. It pairs theoretical and
 * inventoried figures (quantities, volumes, degrees and other values) for a product in a depot,
 * with optional links to related records and a link back to the owning inventory through
 * InventaireId. Each member is serialized under a short letter name, so the wire format follows
 * those Name values rather than the C# identifiers. The two Guid lists start empty, and outside
 * the class only the serializer replaces them.
 */
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class InventaireDetail
    {
        /// <summary>
        /// Names run A to Z, then AA onward. A new member needs an unused name, and changing an
        /// existing one breaks exchange with peers that still use the old name.
        /// </summary>
        [DataMember(Name ="A")][Key]public Guid Id { get; set; }
        [DataMember(Name ="B")]public DateTime Dt { get; set; }
        [DataMember(Name ="C")]public Guid SocieteId { get; set; }
        [DataMember(Name ="D")]public Guid ProduitId { get; set; }
        [DataMember(Name ="E")]public Guid DepotId { get; set; }
        [DataMember(Name ="F")]public Guid? FamPdtId { get; set; }
        [DataMember(Name ="G")]public Guid? VinAlcId { get; set; }
        [DataMember(Name ="H")]public Guid? CuveeId { get; set; }
        [DataMember(Name ="I")]public Guid? MillesimeId { get; set; }
        [DataMember(Name ="J")]public Guid? CondiProduitId { get; set; }
        [DataMember(Name ="K")]public string UniteStockId { get; set; }
        [DataMember(Name ="L")]public Guid? LotId { get; set; }
        [DataMember(Name ="M")]public Guid? EmplacementId { get; set; }
        [DataMember(Name ="N")]public Guid? EmbalProduitId { get; set; }
        [DataMember(Name ="O")]public string DetentionDroitId { get; set; }
        [DataMember(Name ="P")]public string EtatFiscalLogeId { get; set; }
        [DataMember(Name ="Q")]public bool EstPriseEnCompte { get; set; }
        [DataMember(Name ="R")]public double QtTheorique { get; set; }
        [DataMember(Name ="S")]public double QtInventaire { get; set; }
        [DataMember(Name ="T")]public decimal? VolTheorique { get; set; }
        [DataMember(Name ="U")]public decimal? VolInventaire { get; set; }
        [DataMember(Name ="V")]public decimal? Centilisation { get; set; }
        [DataMember(Name ="W")]public double? DegreTheorique { get; set; }
        [DataMember(Name ="X")]public double? DegreInventaire { get; set; }
        [DataMember(Name ="Y")]public decimal? VolAlcPurTheorique { get; set; }
        [DataMember(Name ="Z")]public decimal? VolAlcPurInventaire { get; set; }
        [DataMember(Name ="AA")]public double? PmpaTheorique { get; set; }
        [DataMember(Name ="AB")]public double? PmpaInventaire { get; set; }
        [DataMember(Name ="AC")]public Guid? MvtStockDetailId { get; set; }
        [DataMember(Name ="AD")]public Guid? MvtComptaMatDetailId { get; set; }
        [DataMember(Name ="AE")]public decimal? VolStockComptaMat { get; set; }
        [DataMember(Name ="AF")]public Guid InventaireId { get; set; }

        /// <summary>
        /// The data contract serializer does not run field initializers, so after deserialization
        /// this list is whatever the payload's AG element held, and it stays null if AG is absent;
        /// a freshly constructed object gets an empty list to add to.
        /// </summary>
        List<Guid> _listeContenantId=new List<Guid>();

        [DataMember(Name ="AG")]public List<Guid> ListeContenantId
        {
            get { return _listeContenantId;}
            private set { _listeContenantId = value;}
        }

        List<Guid> _listeContenuId=new List<Guid>();

        [DataMember(Name ="AH")]public List<Guid> ListeContenuId
        {
            get { return _listeContenuId;}
            private set { _listeContenuId = value;}
        }

        [DataMember(Name ="AI")] public string CategPdtImposable { get; set; }

    }
}
