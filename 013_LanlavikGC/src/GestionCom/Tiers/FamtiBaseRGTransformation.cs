/*
 * Copies string values from a FamilleTiers into the DataRow columns named by each field's NomRG,
 * finding each value by the field's NomId; null values leave their column unchanged.
 */
using System.Data;
using System.Collections.Generic;

using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
  public static class FamtiBaseRGTransformation
  {
    public static void RenseignerColonnesInterop(DataRow ligne, List<RGChampBase> listeChamp, FamilleTiers famti)
    {
      if (famti == null) return;

      ligne.BeginEdit();

      string valeur;

      foreach (var champ in listeChamp)
      {
        if (champ.TypeValeur == typeof(string)) // pour l'instant on traite ce qui est string
        {
          RenvoyerValeur(champ, famti, out valeur);

          if (valeur != null)
            ligne[champ.NomRG] = valeur;
        }
      }

      ligne.EndEdit();
    }

    static void RenvoyerValeur(RGChampBase champ, FamilleTiers famti, out string valeur)
    {
      // Only a NomId matching Code, ignoring case, yields a value; any other field gives null and
      // is skipped.
      if (string.Equals(champ.NomId, FamtiBaseRGChampCst.Code, System.StringComparison.OrdinalIgnoreCase)) { valeur = famti?.Code; return; }

      valeur = null;
    }
  }
}
