// Missing from the first commit, written from its callers: what every container (vat, barrel, pile of barrels) has: its code, company, place, capacity, dates of first use and decommission, and its uses.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public interface IContenant
    {
        Guid Id { get; set; }
        string Code { get; set; }
        Guid? EntrepriseId { get; set; }
        Guid? LieuId { get; set; }
        decimal Capacite { get; set; }
        DateTime? DtPremUti { get; set; }
        DateTime? DtReforme { get; set; }
        bool Stockage { get; set; }
        bool Vinification { get; set; }
    }
}
