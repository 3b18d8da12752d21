// Missing from the first commit, written from its callers (part 006 SynchronisationERPDAL/Service, InterventionService,
// part 013 SynchroERPRules): a blend to bring into the cellar.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    [DataContract]
    public partial class CoupageSynchro
    {
        /// <summary>The blend's id.</summary>
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid LotId { get; set; }
        [DataMember] public Guid DepotId { get; set; }
        [DataMember] public Guid SocieteId { get; set; }
        [DataMember] public Guid? CuveeId { get; set; }
        [DataMember] public Guid? MillesimeId { get; set; }
        [DataMember] public Guid? VinAlcId { get; set; }
        [DataMember] public Guid FamPdtId { get; set; }
        /// <summary>The cellar product the blend makes.</summary>
        [DataMember] public Guid? ProduitId { get; set; }
        [DataMember] public int NrPiece { get; set; }
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public decimal Volume { get; set; }
        [DataMember] public bool EstMillesime { get; set; }
        [DataMember] public Guid MvtStockDetailId { get; set; }
        [DataMember] public List<Guid> ListeMvtStockDetailId { get; set; } = new List<Guid>();
        /// <summary>The destination contents.</summary>
        [DataMember] public List<Guid> ListeContenusId { get; set; } = new List<Guid>();
        [DataMember] public List<RepartitionContenu> ListeRepartitionContenu { get; set; } = new List<RepartitionContenu>();
    }
}
