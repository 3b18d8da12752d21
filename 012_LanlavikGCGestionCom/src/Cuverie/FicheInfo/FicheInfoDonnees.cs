// Missing from the first commit, written from its caller (part 006 FicheInfoService): the info sheet of a content, the blocks
// to load for it, and a listed content with the movement type that produced it.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Entretiens;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Traçabilite;

namespace Lanlavik.GC.Cuverie.FicheInfo
{
    /// <summary>Blocks of the info sheet to load (combined as flags).</summary>
    [Flags]
    [DataContract]
    public enum FicheInfoDonneesAChargerEnum
    {
        // no file shows these values; chosen (one bit each, as the callers test them with &)
        [EnumMember] Aucune = 0,
        [EnumMember] Analyse = 1,
        [EnumMember] Fermentation = 2,
        [EnumMember] DonneesGraphiques = 4,
        [EnumMember] Operation = 8,
        [EnumMember] Entretien = 16,
        [EnumMember] StadeContenu = 32,
        [EnumMember] MvtStockGC = 64,
        [EnumMember] Degustation = 128,
        [EnumMember] TempsPassage = 256,
    }

    [DataContract]
    public partial class FicheInfoDonnees
    {
        [DataMember] public RegroupementMesureHistoriques RegroupementMesureHistoriquesAnalyses { get; set; }
        [DataMember] public List<RegroupementMesureHistoriques> RegroupementsMesuresHistoriquesFermentations { get; set; } = new List<RegroupementMesureHistoriques>();
        [DataMember] public List<Traça> ListeTracabilite { get; set; } = new List<Traça>();
        [DataMember] public List<Operation> ListeOperations { get; set; } = new List<Operation>();
        [DataMember] public List<Entretien> ListeEntretiens { get; set; } = new List<Entretien>();
        [DataMember] public List<StadeContenuMvt> ListeStadeContenu { get; set; } = new List<StadeContenuMvt>();
        [DataMember] public List<MvtStockGC> ListeMvtsStocksGC { get; set; } = new List<MvtStockGC>();
        [DataMember] public Degustation DerniereDegustation { get; set; }
        [DataMember] public List<TempsPassage> ListeTempsPassage { get; set; } = new List<TempsPassage>();
    }

    [DataContract]
    public partial class ContenuListeFicheInfo
    {
        [DataMember] public ContenuListe ContenuListe { get; set; }
        [DataMember] public string TypeMvtIdAyantGenereContenuListe { get; set; }
    }
}
