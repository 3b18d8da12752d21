// Missing from the first commit: the members of the DRM service contract that part 005's screens call (regional
// settings, liquidation). IDRMService.cs writes the other part of this interface (with [ServiceContract] and the members part
// 014 calls: ChargerDernier, CloturerMoisAnciens...).
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IDRMService
    {
        /// <summary>Vrai si une DRM dématérialisée clôturée existe pour l'entrepôt fiscal.</summary>
        [OperationContract]
        BusinessResult<bool> ExisterDRMDematClotureePourEntrFiscId(Guid entrFiscId);

        /// <summary>Informations de clôture dématérialisée de chaque VinAlc, par id de VinAlc.</summary>
        [OperationContract]
        BusinessResult<Dictionary<Guid, VinAlcInfoDemat>> DonnerVinAlcInfoDematCloture();

        [OperationContract]
        BusinessResult<Dictionary<Guid, VinAlcInfoDemat>> DonnerVinAlcInfoDematCloturePourListeVinAlcId(List<Guid> listeVinAlcId);

        /// <summary>Dit si la ligne annualisée de taxe vin / de taxe sucre manque pour le mois déclaré.</summary>
        [OperationContract]
        void DonnerAnnualisationManquante(Guid entrFiscId, DateTime moisDeclaration, out bool ligneVinManquante, out bool ligneSucreManquante, out BusinessResult businessResult);

        /// <summary>Lignes de liquidation annualisées reportées sur le mois déclaré.</summary>
        [OperationContract]
        List<DRMLiquidation> ChargerLiquidationReport(EntrFisc entrFisc, ParametreCst.PeriodPaieTaxeSucreEnum periodPaieTaxeSucre, DateTime moisDeclaration, ref bool ligneVinAnnualisee, ref bool ligneSucreAnnualisee, ref BusinessResult businessResult);

        [OperationContract]
        void SauverAnnualisation(List<DRMLiquidation> listeLiquidation, DateTime moisDeclaration, ExoComptaMat exoComptaNegociant, bool taxeVinInexistante, bool taxeSucreInexistante, out BusinessResult businessResult);
    }
}
