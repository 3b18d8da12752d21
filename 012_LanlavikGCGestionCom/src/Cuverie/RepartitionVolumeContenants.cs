// Missing from the first commit, written from its callers (part 013 RepartitionVolumeContenantsRules, part 015 SaisieMisesBtModule):
// how the volume of a movement is spread over the selected containers.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class RepartitionVolumeContenants
    {
        private List<VolumeContenant> contenants = new List<VolumeContenant>();

        [DataMember] public string SensMouvement { get; set; }
        [DataMember] public LibelleMvtRepartitionEnum LibelleVolume { get; set; }
        [DataMember] public TitreRepartitionVolumeContenantEnum TitreForm { get; set; }
        [DataMember] public decimal VolumeMise { get; set; }
        [DataMember] public List<VolumeContenant> Contenants { get { return contenants; } set { contenants = value; } }
    }

    /// <summary>The volume one container takes or gives.</summary>
    [DataContract]
    public partial class VolumeContenant
    {
        [DataMember] public string CodeContenant { get; set; }
        // nullable as its first-commit callers read it (the bottling entry: GetValueOrDefault)
        [DataMember] public Guid? ContenuId { get; set; }
        [DataMember] public Guid ContenantId { get; set; }
        [DataMember] public decimal VolumeInitial { get; set; }
        [DataMember] public decimal Capacite { get; set; }
        [DataMember] public decimal Volume { get; set; }
    }

    /// <summary>The kind of spreading (discrepancy, progress in, progress out, products); no file shows the codes.</summary>
    public enum LibelleMvtRepartitionEnum
    {
        Ecart,
        AvancementEntree,
        AvancementSortie,
        Produits,
    }

    /// <summary>The title of the spreading window; no file shows its codes.</summary>
    public enum TitreRepartitionVolumeContenantEnum
    {
        Stock,
    }
}
