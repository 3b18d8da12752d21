// Missing from the first commit, written from its callers: what every container (vat, barrel, pile of barrels) has: its code, company, place, capacity, dates of first use and decommission, its uses, building, origin state, supplier, remarks and whether it stands on a cellar plan.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public interface IContenant : IContenantBase
    {
        decimal Capacite { get; set; }
        DateTime? DtPremUti { get; set; }
        DateTime? DtReforme { get; set; }
        bool? Stockage { get; set; }
        bool? Vinification { get; set; }
        Guid? BatimentId { get; set; }
        string EtatOrigineId { get; set; }
        Guid? FournisseurId { get; set; }
        string Observations { get; set; }
        bool EstSurUnPlan { get; set; }
    }
}
