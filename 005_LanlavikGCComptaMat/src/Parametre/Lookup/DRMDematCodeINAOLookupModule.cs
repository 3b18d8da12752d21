using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
  /// <summary>
  /// Lookup of INAO codes keyed by Variante, whose list is narrowed by the filter: VCI codes, then
  /// the first character of Racine for the quality, then the grape variety's Racine.
  /// </summary>
  public class DRMDematCodeINAOLookupModule : UICustomLookupModule<DRMDematCodeINAOLookupModule, DRMDematCodeINAO, string, DRMDematCodeINAOLookupFilter>
  {
    private ParametreComptaMatDataProvider ComptaMatDataProvider
    {
      get { return this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription); }
    }

    protected override string ViewToText(EntityViewBase<DRMDematCodeINAO> view)
    {
      string retour = string.Empty;
      if(!string.IsNullOrWhiteSpace(view.Entity.Libelle))
      {
        // Shows "Variante - Libelle" when a label exists, otherwise the Variante alone, so codes
        // without a label still display.
        retour = string.Format(CultureInfo.CurrentUICulture, "{0} - {1}", view.Entity.Variante, view.Entity.Libelle);
      }
      else
      {
        retour = string.Format(CultureInfo.CurrentUICulture, "{0}", view.Entity.Variante);
      }
      return retour;
    }

    protected override DRMDematCodeINAO KeyToEntity(string key)
    {
      BusinessResult<DRMDematCodeINAO> returnSR = this.ComptaMatDataProvider.DRMDematCodeINAOUIService.DonnerElement(key);
      this.CheckBusinessResult(returnSR);
      if (null == returnSR.Value)
      {
        // An unknown key gives a placeholder entity that carries only the Variante, so the typed
        // code stays visible instead of being lost.
        returnSR.Value = new DRMDematCodeINAO() { Variante = key };
      }
      return returnSR.Value;
    }

    protected override IEnumerable<DRMDematCodeINAO> LoadEntities()
    {
      var liste = this.ComptaMatDataProvider.DRMDematCodeINAOUIService.DonnerListe();
      this.CheckBusinessResult(liste);

      if (Params != null && Params.Entity != null)
      {
        if (Params.Entity.VCI == true)
        {
          // The VCI filter replaces every other filter: quality and grape variety are ignored when
          // VCI is true. A code with a null Libelle is left out.
          liste.Value = liste.Value.Where(c => c.Libelle != null && c.Libelle.IndexOf(ParametreCst.LibelleVCI.VCI, StringComparison.OrdinalIgnoreCase) >= 0);
        }
        else
        {
          //On filtre par leur racine si on a le QualiteVinAlc (Dématérialisation, le nouveau paramètre qualiteVin n'est pas rempli car non stocké en base mais présent dans le filtre)
          if (!string.IsNullOrWhiteSpace(Params.Entity.QualiteVinAlc))
          {
            // Racine[0] assumes every Racine is non-empty; an empty Racine throws
            // IndexOutOfRangeException while the list is enumerated.
            liste.Value = liste.Value.Where(c => c.Racine[0] ==
              DematerialisationRules.DonnerPremierCaractereCodeINAOPourQualiteVinAlc(Params.Entity.QualiteVinAlc));
          }
          //Si click sur case a cocher "Sépare les codes INAO par cépage" on filtre par Variante = le Cépage sélectionné
          if (Params.Entity.FamilleSepareeParCepage)
          {
            if (!StringHelper.IsNullOrEmpty(Params.Entity.Variante))
            {
              // The selected variety's code supplies the Racine that its sibling codes share. If
              // no code matches, the list stays filtered only by quality.
              var codeINAO = liste.Value.FirstOrDefault(c => string.Compare(c.Variante, Params.Entity.Variante, StringComparison.OrdinalIgnoreCase) == 0);

              if (codeINAO != null)
              {
                // Only AOP and IGP keep the whole Racine; any other quality except VDT leaves the
                // list unfiltered by variety.
                if (string.Equals(Params.Entity.QualiteVinAlc, ParametreCst.QualitesAlcCode.AOP, StringComparison.OrdinalIgnoreCase) || string.Equals(Params.Entity.QualiteVinAlc, ParametreCst.QualitesAlcCode.IGP, StringComparison.OrdinalIgnoreCase))
                {
                  //Filtre par Racine : Permet d'isoler tous les codes INAO VDQS/AOP/IGP du Cépage sélectionné
                  liste.Value = liste.Value.Where(c => string.Equals(c.Racine, codeINAO.Racine, StringComparison.OrdinalIgnoreCase));
                }
                else if (string.Equals(Params.Entity.QualiteVinAlc, ParametreCst.QualitesAlcCode.VDT, StringComparison.OrdinalIgnoreCase))
                {
                  //Filtre par Racine autre que VCI : Permet d'isoler tous les codes INAO VDT du Cépage sélectionné
                  //On isole sur les 2 premiers caractères (Unitaire sur 1 caractère) car les VDT pouvant donner des VDP ne doivent pas se retrouver dans les codes associés aux VDP.
                  liste.Value = liste.Value.Where(c => string.Equals(c.Racine.Substring(0,2), codeINAO.Racine.Substring(0,2), StringComparison.OrdinalIgnoreCase));
                }
              }
            }
          }
          else
          {
            // Without grape-variety separation, only root codes are kept, meaning those whose
            // Variante equals their Racine.
            liste.Value = liste.Value.Where(c => string.Equals(c.Racine, c.Variante, StringComparison.OrdinalIgnoreCase));
          }
        }
      }
      return liste.Value;
    }

    protected override DRMDematCodeINAO UnknownValueToNewEntity(string text)
    {
      return new DRMDematCodeINAO() { Variante = text };
    }
  }
}
