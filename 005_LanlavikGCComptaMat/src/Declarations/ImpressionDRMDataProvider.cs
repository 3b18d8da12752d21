// Missing from the first commit, written from its callers (the DRM print screen ImpressionDRMModule and the report
// rules DRMBalanceRG): the session holder of the DRM print data that the screen fills and the report reads.
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class ImpressionDRMDataProvider
    {
        public static readonly ObjectDescription<ImpressionDRMDataProvider> DefaultDescription = new ObjectDescription<ImpressionDRMDataProvider>(ObjectScope.Session);

        public ImpressionDRMDataProvider()
        {
            ViderDataProvider();
        }

        public DRMBalanceChampUnique DRMBalanceChampUnique { get; private set; }

        /// <summary>Fin de la période déclarée.</summary>
        public DateTime DtFinDeclaration { get; set; }

        /// <summary>Vrai pendant l'édition de la déclaration d'impôt espagnole (BALAN lu dans BalanceIterationBalanImpotEspagne).</summary>
        public bool ImpressionDRMImpotEspagneEnCours { get; set; }

        /// <summary>Vrai quand le registre d'entrées/sorties est demandé avec la DRM.</summary>
        public bool ImpressionRegistreESSelectionne { get; set; }

        public List<DRMBalanceIterationBALAN> BalanceIterationBalan { get; private set; }
        public List<DRMBalanceIterationBALAN> BalanceIterationBalanImpotEspagne { get; private set; }
        public List<DRMBalanceIterationCAPSU> BalanceIterationCapsu { get; private set; }
        public List<DRMBalanceIterationCAPSUDemat> BalanceIterationCapsuDemat { get; private set; }
        public List<DRMBalanceIterationLIQUID> BalanceIterationLiquid { get; private set; }
        public List<DRMBalanceIterationCONTRAT> BalanceIterationContrat { get; private set; }
        public List<DRMBalanceIterationVINBQ> BalanceIterationVinBq { get; private set; }
        public List<DRMBalanceIterationNAPUR> BalanceIterationNapur { get; private set; }
        public List<DRMBalanceIterationMAJLIBCIEL> BalanceIterationMAJLIBCIEL { get; private set; }
        public List<DRMListeTitreIterationTITREMVT> ListeTitreIterationTitreMvt { get; private set; }
        public List<DRMAnivinIterationANIVIN> DeclarationANIVIN { get; private set; }

        public List<CritereTriIterationRG> CritereTriEnCacheBalan { get; set; }
        public List<CritereTriIterationRG> CritereTriEnCacheBalanImpotEspagne { get; set; }
        public List<CritereTriIterationRG> CritereTriEnCacheCapsu { get; set; }
        public List<CritereTriIterationRG> CritereTriEnCacheCapsuDemat { get; set; }
        public List<CritereTriIterationRG> CritereTriEnCacheContrat { get; set; }
        public List<CritereTriIterationRG> CritereTriEnCacheVinBq { get; set; }
        public List<CritereTriIterationRG> CritereTriEnCacheListeTitreMvt { get; set; }

        /// <summary>Chargement des lignes de la déclaration d'impôt espagnole, donné par l'écran d'impression.</summary>
        public event EventHandler ChargementDRMImpotEspagneDemande;

        /// <summary>Demande à l'écran d'impression de charger les lignes de la déclaration d'impôt espagnole.</summary>
        public void ChargementDRMImpotEspagne()
        {
            ChargementDRMImpotEspagneDemande?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Remet le fournisseur à vide avant une nouvelle impression.</summary>
        public void ViderDataProvider()
        {
            DRMBalanceChampUnique = new DRMBalanceChampUnique();
            DtFinDeclaration = default(DateTime);
            ImpressionDRMImpotEspagneEnCours = false;
            ImpressionRegistreESSelectionne = false;
            BalanceIterationBalan = new List<DRMBalanceIterationBALAN>();
            BalanceIterationBalanImpotEspagne = new List<DRMBalanceIterationBALAN>();
            BalanceIterationCapsu = new List<DRMBalanceIterationCAPSU>();
            BalanceIterationCapsuDemat = new List<DRMBalanceIterationCAPSUDemat>();
            BalanceIterationLiquid = new List<DRMBalanceIterationLIQUID>();
            BalanceIterationContrat = new List<DRMBalanceIterationCONTRAT>();
            BalanceIterationVinBq = new List<DRMBalanceIterationVINBQ>();
            BalanceIterationNapur = new List<DRMBalanceIterationNAPUR>();
            BalanceIterationMAJLIBCIEL = new List<DRMBalanceIterationMAJLIBCIEL>();
            ListeTitreIterationTitreMvt = new List<DRMListeTitreIterationTITREMVT>();
            DeclarationANIVIN = new List<DRMAnivinIterationANIVIN>();
            CritereTriEnCacheBalan = new List<CritereTriIterationRG>();
            CritereTriEnCacheBalanImpotEspagne = new List<CritereTriIterationRG>();
            CritereTriEnCacheCapsu = new List<CritereTriIterationRG>();
            CritereTriEnCacheCapsuDemat = new List<CritereTriIterationRG>();
            CritereTriEnCacheContrat = new List<CritereTriIterationRG>();
            CritereTriEnCacheVinBq = new List<CritereTriIterationRG>();
            CritereTriEnCacheListeTitreMvt = new List<CritereTriIterationRG>();
        }
    }
}
