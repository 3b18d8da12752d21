using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe dynamique qui fournit des mthodes sur les zones libres liste article
    /// </summary>
    public static class ArticleZoneLibreListeBaseRGTransformation
    {
        /// <summary>
        /// Permet de renseigner les colonnes d'une ligne de DataTable avec les champs correspondant d'une liste zone libre d'article.
        /// </summary>
        /// <param name="ligne">Ligne  renseigner.</param>
        /// <param name="listeChampZoneLibre">Liste des champs de la liste zone libre d'Articles associs aux future colonnes de la ligne.
        /// Ils doivent tous provenir du mme En-ttetZLList (necessite un info de filtrage qui ne peut tre prise en compte en paramtre).</param>
        /// <param name="numeroZoneLibreListe">Numro de la zone libre liste parmi les 4 de Produit.</param>
        /// <param name="produitZoneLibre">Zones libres du produit.</param>
        /// <param name="listeZoneLibre">Liste  de clefs string et valeurs string : Code et Libell.</param>
        public static void RenseignerColonnesInterop(DataRow ligne, List<RGChampBase> listeChampZoneLibre, int numeroZoneLibreListe, ProduitZonesLibres produitZoneLibre, Dictionary<string, string> listeZoneLibre)
        {
            // Without a code/label dictionary nothing is written and the row is not put in edit
            // mode. The other arguments are not checked here, so a null row or field list fails
            // further on.
            if (listeZoneLibre == null)
                return;

            ligne.BeginEdit();
            string valeurString;

            foreach (RGChampBase champMotifLibre in listeChampZoneLibre)
            {
                if (champMotifLibre.TypeValeur == typeof(string))
                {
                    RenvoyerValeur(champMotifLibre, numeroZoneLibreListe, produitZoneLibre, listeZoneLibre, out valeurString);
                    if (valeurString != null)
                        ligne[champMotifLibre.NomRG] = valeurString;
                }
            }
            ligne.EndEdit();
        }

        /// <summary>
        /// Renvoi la valeur associe au champ.
        /// </summary>
        /// <param name="champZoneLibre">Le champ</param>
        /// <param name="numeroZoneLibreListe">Code de la zone libre liste</param>
        /// <param name="produitZoneLibre">Produit Zone libre</param>
        /// <param name="listeZoneLibre">Dictionnaire de couple Code/Libell</param>
        /// <param name="valeur">Valeur retour</param>
        private static void RenvoyerValeur(RGChampBase champZoneLibre, int numeroZoneLibreListe, ProduitZonesLibres produitZoneLibre, Dictionary<string, string> listeZoneLibre, out string valeur)
        {
            string vCode = null;
            string vLibelle = null;

            if (produitZoneLibre != null)
            {
                // Only slots 1 to 4 exist. Any other number leaves the code null, so both the code
                // and the label columns stay unchanged.
                switch (numeroZoneLibreListe)
                {
                    case 1:
                        vCode = produitZoneLibre.ZlList1;
                        break;
                    case 2:
                        vCode = produitZoneLibre.ZlList2;
                        break;
                    case 3:
                        vCode = produitZoneLibre.ZlList3;
                        break;
                    case 4:
                        vCode = produitZoneLibre.ZlList4;
                        break;
                    default: break;
                }
                // A code missing from the dictionary leaves the label null, so only the code
                // column gets written. A null code is skipped because the dictionary lookup throws
                // on a null key.
                if (vCode != null)
                    listeZoneLibre.TryGetValue(vCode, out vLibelle);
            }

            // The same code and label are computed for every field. This branch only chooses which
            // of the two is returned.
            if (string.Equals(champZoneLibre.NomId, ArticleZoneLibreListeBaseRGChampCst.Code, StringComparison.OrdinalIgnoreCase))
            {
                valeur = vCode;
            }
            else if (string.Equals(champZoneLibre.NomId, ArticleZoneLibreListeBaseRGChampCst.Libelle, StringComparison.OrdinalIgnoreCase))
            {
                valeur = vLibelle;
            }
            else
            {
                valeur = null;
            }
        }
    }
}
