// Missing from the first commit, written from its callers (part 006 SynchronisationERPDAL/Service, part 013 SynchroERPRules,
// part 014 MisesBtService): a bottling to bring into the cellar, with its details and the contents it draws from.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    [DataContract]
    public partial class MiseBouteilleSynchro
    {
        [DataMember] public Guid MiseBtId { get; set; }
        [DataMember] public Guid MvtStockId { get; set; }
        [DataMember] public Guid MvtStockDetailId { get; set; }
        [DataMember] public Guid MvtStockDetailLiqueurId { get; set; }
        [DataMember] public Guid SocieteId { get; set; }
        [DataMember] public Guid DepotId { get; set; }
        [DataMember] public Guid? CuveeId { get; set; }
        [DataMember] public Guid? MillesimeId { get; set; }
        [DataMember] public Guid PdtId { get; set; }
        [DataMember] public Guid FamPdtId { get; set; }
        [DataMember] public Guid? LotId { get; set; }
        [DataMember] public DateTime DateMiseBt { get; set; }
        [DataMember] public int NrPiece { get; set; }
        [DataMember] public decimal Volume { get; set; }
        [DataMember] public decimal VolumeLiqueur { get; set; }
        [DataMember] public decimal VolumeEcarEmbouteillage { get; set; }
        [DataMember] public decimal VolumeEcartLies { get; set; }
        [DataMember] public Guid? ProduitObtenuId { get; set; }
        [DataMember] public Guid? MillesimeObtenuId { get; set; }
        [DataMember] public Guid? CuveeObtenueId { get; set; }
        /// <summary>The lees content the bottling leaves, shared by its descendants.</summary>
        [DataMember] public Guid LiesContenusId { get; set; }
        [DataMember] public List<MiseBouteilleDetailSynchro> MiseBouteilleDetailSynchro { get; set; } = new List<MiseBouteilleDetailSynchro>();
        [DataMember] public List<Guid> ListeMvtStockDetailId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> ContenantsId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> ContenantsLiqueurId { get; set; } = new List<Guid>();
        [DataMember] public List<RepartitionContenu> ListeRepartitionContenu { get; set; } = new List<RepartitionContenu>();
        [DataMember] public List<RepartitionContenu> ListeRepartitionContenuLiqueur { get; set; } = new List<RepartitionContenu>();
    }

    /// <summary>A bottled packaging line of a synchronised bottling.</summary>
    [DataContract]
    public partial class MiseBouteilleDetailSynchro
    {
        [DataMember] public Guid MiseBouteilleDetailId { get; set; }
        [DataMember] public Guid ConditionnementId { get; set; }
        [DataMember] public Guid? LotId { get; set; }
        [DataMember] public Guid? CuveeId { get; set; }
        [DataMember] public double Quantite { get; set; }
        [DataMember] public string CodeContenant { get; set; }
        [DataMember] public decimal Volume { get; set; }
    }

    /// <summary>The volume a synchronised movement takes from (or puts in) one content.</summary>
    [DataContract]
    public partial class RepartitionContenu
    {
        [DataMember] public Guid ContenuId { get; set; }
        [DataMember] public decimal Volume { get; set; }
    }
}
