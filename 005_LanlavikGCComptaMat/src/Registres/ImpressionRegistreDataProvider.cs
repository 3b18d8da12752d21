// Missing from the first commit, written from its callers (the register print screen ImpressionRegistreModule, part
// 015's advanced DRM help and the report rules ImpressionRegistreRG): the session holder of the register print data.
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Registres
{
    public class ImpressionRegistreDataProvider
    {
        public static readonly ObjectDescription<ImpressionRegistreDataProvider> DefaultDescription = new ObjectDescription<ImpressionRegistreDataProvider>(ObjectScope.Session);

        public ImpressionRegistreDataProvider()
        {
            EffacerToutesLesDonneesRenseignees();
        }

        public ImpressionRegistreChampsUniques InfoChampUniqueRG { get; private set; }
        public List<ImpressionMvtComptaMatDetail> ListeIterationAImprimer { get; private set; }
        public List<ProduitComptaMat> ListeProduit { get; private set; }
        public List<CritereTriIterationRG> CritereTriEnCacheRegistre { get; private set; }
        public ParametreCst.UnitesVolumes VolumeChoisi { get; set; }

        /// <summary>Remet le fournisseur à vide avant une nouvelle impression.</summary>
        public void EffacerToutesLesDonneesRenseignees()
        {
            InfoChampUniqueRG = new ImpressionRegistreChampsUniques();
            ListeIterationAImprimer = new List<ImpressionMvtComptaMatDetail>();
            ListeProduit = new List<ProduitComptaMat>();
            CritereTriEnCacheRegistre = new List<CritereTriIterationRG>();
            VolumeChoisi = default(ParametreCst.UnitesVolumes);
        }
    }
}
