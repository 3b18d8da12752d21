/*
 * Feeds a lookup of dematerialisation portals keyed by the TypeDRMPortailDemat enum. LoadEntities
 * fetches every portal and first rewrites the filter's CodeRegion, folding several regions onto
 * the data value of a shared portal. It then narrows the list to the portal for that region plus
 * the two CIVE portals. No narrowing happens when the list is empty, or when the region is blank,
 * Personnalisee or Autre. KeyToEntity and ViewToText only look up one portal and show its Libelle.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
  /// <summary>
  /// Critère de recherche
  /// </summary>
  public class DRMPortailDematFilter
  {
    /// <summary>
    /// Code de la région.
    /// </summary>
    public string CodeRegion { get; set; }

    /// <summary>
    /// Indique si le portail de la Champagne doit figurer dans le résultat
    /// </summary>
    public bool AfficherPortailChampagne { get; set; }
  }

  /// <summary>
  /// Lookup des Portails Demat
  /// </summary>
  public class DRMPortailDematLookupModule : UICustomLookupModule<DRMPortailDematLookupModule, DRMPortailDemat, TypeDRMPortailDemat, DRMPortailDematFilter>
  {
    private ParametreComptaMatDataProvider ComptaMatDataProvider
    {
      get { return this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription); }
    }

    protected override string ViewToText(EntityViewBase<DRMPortailDemat> view)
    {
      return view.Entity.Libelle;
    }

    /// <summary>
    /// The key is the enum value itself; the service result is passed back as is, with no fallback
    /// entity.
    /// </summary>
    protected override DRMPortailDemat KeyToEntity(TypeDRMPortailDemat key)
    {
      var SRPortail = this.ComptaMatDataProvider.DRMPortailDematUIService.DonnerElement(key);

      CheckBusinessResult(SRPortail);

      return SRPortail.Value;
    }

    /// <summary>
    /// CodeRegion is written back onto Entity.Params, so the substituted portal value stays on the
    /// filter after this call. The three region checks run in order, each on the value the previous
    /// one may have replaced.
    /// </summary>
    protected override IEnumerable<DRMPortailDemat> LoadEntities()
    {
      var SRList = this.ComptaMatDataProvider.DRMPortailDematUIService.DonnerListe();
      CheckBusinessResult(SRList);

      // les régions Vallée du Rhône et Provence utilisent le portail de Châteauneuf-du-Pape
      if (ParametreCst.ParamRegionCode.ValleeDuRhone.CompareChainesSansCasseSensitive(Entity.Params.CodeRegion)
            || ParametreCst.ParamRegionCode.Provence.CompareChainesSansCasseSensitive(Entity.Params.CodeRegion))
        Entity.Params.CodeRegion = EnumHelper.GetDataValue(TypeDRMPortailDemat.InfoPlusFacileCHATEAUNEUFDUPAPE);

      // les régions Languedoc et Roussillon utilisent le portail IGP Occitanie
      if (ParametreCst.ParamRegionCode.Languedoc.CompareChainesSansCasseSensitive(Entity.Params.CodeRegion)
        || ParametreCst.ParamRegionCode.Roussillon.CompareChainesSansCasseSensitive(Entity.Params.CodeRegion))
        Entity.Params.CodeRegion = EnumHelper.GetDataValue(TypeDRMPortailDemat.InfoPlusFacileIGPOCITANIE);

      // substitue le portail SudOuest aux régions Cahors & SudOuestEtArmagnac
      if (ParametreCst.ParamRegionCode.SudOuestEtArmagnac.CompareChainesSansCasseSensitive(Entity.Params.CodeRegion)
          || ParametreCst.ParamRegionCode.Cahors.CompareChainesSansCasseSensitive(Entity.Params.CodeRegion))
        Entity.Params.CodeRegion = EnumHelper.GetDataValue(TypeDRMPortailDemat.InfoPlusFacileSUDOUESTETARMAGNAC);

      // Filtre en fonction de portail régional demandé
      if (!SRList.Value.IsNullOrEmpty() && !string.IsNullOrWhiteSpace(Entity.Params.CodeRegion) &&
        string.Compare(Entity.Params.CodeRegion, ParametreCst.ParamRegionCode.Personnalisee, System.StringComparison.OrdinalIgnoreCase) != 0 &&
        string.Compare(Entity.Params.CodeRegion, ParametreCst.ParamRegionCode.Autre, System.StringComparison.OrdinalIgnoreCase) != 0)
      {
        // Where is deferred, so CodeRegion is read and converted through GetValueOfEnum for each
        // portal only when the result is enumerated. Example: a Provence region has become the
        // Châteauneuf-du-Pape portal value, so the result is that portal plus FranceAgrimerCive
        // and InfoPlusFacileRegionAutreCive.
        SRList.Value = SRList.Value.Where((DRMPortailDemat portail) => portail.Code == Lanlavik.Data.EnumHelper.GetValueOfEnum<ParametreCst.TypeDRMPortailDemat>(Entity.Params.CodeRegion) ||
                                                                       portail.Code == ParametreCst.TypeDRMPortailDemat.FranceAgrimerCive ||
                                                                       portail.Code == ParametreCst.TypeDRMPortailDemat.InfoPlusFacileRegionAutreCive);
      }
      // With a blank, Personnalisee or Autre region, the full unfiltered list is returned.
      return SRList.Value;
    }
  }
}
