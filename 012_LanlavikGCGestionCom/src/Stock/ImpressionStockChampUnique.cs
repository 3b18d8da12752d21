// The single-valued fields of a stock printout's header (ZZ... fields of the report), as part 015's stock printouts fill
// them and ImpressionStockRG hands them to the report; one per printout, in a process cache keyed by Id.
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public partial class ImpressionStockChampUnique
    {
        [Key]
        [DataMember] public int Id { get; set; }
        [DataMember] public DateTime? ZZDATEDEBUT { get; set; }
        [DataMember] public DateTime? ZZDATEFIN { get; set; }
        [DataMember] public String ZZDATEEDITION { get; set; }
        [DataMember] public String ZZPERIODE { get; set; }
        [DataMember] public String ZZCODESOCIETE { get; set; }
        [DataMember] public String ZZLIB_SOCIETE { get; set; }
        [DataMember] public String ZZMULTISOCIE { get; set; }
        [DataMember] public String ZZCOMMENTAIRE { get; set; }
        [DataMember] public String ZZTITREFORME { get; set; }
        [DataMember] public String ZZTITRECOLONNEVOLENUNITECHOISIE { get; set; }
        [DataMember] public String ZZLIBCHAMPDETAIL { get; set; }
        [DataMember] public String ZZPOSSEDEMODULEACHATACTIF { get; set; }
        [DataMember] public String ZZPOSSEDEMODULEBCReserPrimActif { get; set; }
        [DataMember] public String ZZDETAILARTICLE { get; set; }
        [DataMember] public String ZZDETAILLOT { get; set; }
        [DataMember] public String ZZGESTIONCUVEE { get; set; }
        [DataMember] public String ZZGESTIONMILLESIME { get; set; }
        [DataMember] public StockCst.VolAExprimerEnum ZZUNITEVOLUME { get; set; }
        [DataMember] public StockCst.TypeArticleEditionSimplifieeStockEnum ZZTYPEARTICLE { get; set; }
        [DataMember] public StockCst.ImpressionStockTriNotionEnum? ZZCRITERETRI1 { get; set; }
        [DataMember] public StockCst.ImpressionStockTriNotionEnum? ZZCRITERETRI2 { get; set; }
        [DataMember] public StockCst.ImpressionStockTriNotionEnum? ZZCRITERETRI3 { get; set; }
        [DataMember] public StockCst.ImpressionStockTriNotionEnum? ZZCRITERETRI4 { get; set; }
        [DataMember] public StockCst.ImpressionStockTriNotionEnum? ZZChampAAfficherEnLigneDetail { get; set; }
        [DataMember] public bool ZZCRITERETRI1CAR { get; set; }
        [DataMember] public bool ZZCRITERETRI2CAR { get; set; }
        [DataMember] public bool ZZCRITERETRI3CAR { get; set; }
        [DataMember] public bool ZZCRITERETRI4CAR { get; set; }
        [DataMember] public bool ZZCRITERE1_ENVOLCONVERTI { get; set; }
        [DataMember] public bool ZZCRITERE2_ENVOLCONVERTI { get; set; }
        [DataMember] public bool ZZCRITERE3_ENVOLCONVERTI { get; set; }
        [DataMember] public bool ZZCRITERE4_ENVOLCONVERTI { get; set; }
        [DataMember] public bool ZZDETAIL_ENVOLCONVERTI { get; set; }
        [DataMember] public bool ZZDETAILCAR { get; set; }
        [DataMember] public bool ZZAPPOSITION_CAPSULE { get; set; }
        [DataMember] public bool ZZCOMMERCIALISATION_CAPSULE { get; set; }
    }
}
