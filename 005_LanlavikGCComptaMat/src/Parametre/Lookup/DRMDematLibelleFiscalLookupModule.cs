/*
 * Feeds a lookup of fiscal labels. The full list comes from the fiscal-label UI service of the
 * shared ComptaMat data provider. Each entry is shown by its Libelle, and a key is resolved
 * through the same service's DonnerElement. When the filter's AfficherMatieresPremieres is false,
 * the two raw-material codes, spirits and alcohol, are taken out of the list before it is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
  /// <summary>
  /// Lookup des Libellés fiscaux et Clients
  /// </summary>
  public class DRMDematLibelleFiscalLookupModule : UICustomLookupModule<DRMDematLibelleFiscalLookupModule, DRMDematLibelleFiscal, string, DRMDematLibelleFiscalLookupFilter>
  {
    private ParametreComptaMatDataProvider ComptaMatDataProvider
    {
      get { return this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription); }
    }

    protected override string ViewToText(EntityViewBase<DRMDematLibelleFiscal> view)
    {
      Requires.NotNull(view, "view");
      return view.Entity.Libelle;
    }

    protected override DRMDematLibelleFiscal KeyToEntity(string key)
    {
      var list = this.ComptaMatDataProvider.DRMDematLibelleFiscalUIService.DonnerElement(key);

      CheckBusinessResult(list);

      // No placeholder entity is built when Value is null; whatever the service returned is handed
      // back unchanged.
      return list.Value;
    }

    /// <summary>
    /// Surcharge des libellés fiscaux pour la lookup Libellé cient des produits DRM
    /// </summary>
    protected override IEnumerable<DRMDematLibelleFiscal> LoadEntities()
    {
      var list = this.ComptaMatDataProvider.DRMDematLibelleFiscalUIService.DonnerListe();
      CheckBusinessResult(list);

      // ToList builds a separate List, which allows RemoveAll below and leaves list.Value as it
      // was.
      List<DRMDematLibelleFiscal> libelleFiscauxAAfficher = list.Value.ToList();

      if (!Params.Entity.AfficherMatieresPremieres)
      {
        // Codes are matched case-insensitively, so a code differing only in letter case from
        // MATPREMIERESSPIRIT or MATPREMIERESALC is removed too; every other code stays in its
        // original order.
        libelleFiscauxAAfficher.RemoveAll(x =>
                   string.Equals(x.Code, VinAlcLibelleFiscauxCst.MATPREMIERESSPIRIT, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(x.Code, VinAlcLibelleFiscauxCst.MATPREMIERESALC, StringComparison.OrdinalIgnoreCase));
      }

      return libelleFiscauxAAfficher;
    }
  }
}
