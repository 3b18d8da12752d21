using System;
using System.Collections.Generic;
using System.Data;
using LanlavikData = Lanlavik.Data;
using LanlavikGCBase = Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Transformation liée à l'édition du RG des familles produits / articles.
	/// </summary>
	public static class FamPdtBaseRGTransformation
    {
        /// <summary>
        /// Permet de renseigner les colonnes "technique"/interopérables contenant les valeurs essentielles à l'interprétation de la ligne en question.
        /// </summary>
        /// <param name="ligne">Une ligne de donnée.</param>
        /// <param name="listeChampFamille">La liste des champs configurés en RG pour la ligne.</param>
        /// <param name="famille"><see cref="FamArt"/> contenant les valeurs à renseigner dans les colonnes.</param>
        public static void RenseignerColonnesInterop(DataRow ligne, List<LanlavikGCBase.RGChampBase> listeChampFamille, FamArt famille)
        {
            // A null family leaves the row untouched, so the interop columns keep whatever they
            // held before.
            if (famille == null)
                return;

            ligne.BeginEdit();

            string valeur;

            foreach (var champFamille in listeChampFamille)
            {
                // Only string-typed fields are filled, and a null value is skipped so the column
                // keeps its previous content.
                if (champFamille.TypeValeur == typeof(string))
                {
                    RenvoyerValeur(champFamille, famille, out valeur);

                    if (valeur != null)
                        ligne[champFamille.NomRG] = valeur;
                }
            }

            ligne.EndEdit();
        }

        #region Méthodes privées
        private static void RenvoyerValeur(LanlavikGCBase.RGChampBase champFamille, FamArt famille, out string valeur)
        {
            if (string.Equals(champFamille.NomId, FamPdtBaseRGChampCst.Code, StringComparison.OrdinalIgnoreCase))
            {
                valeur = (famille != null ? famille.Code : null);
            }
            else if (string.Equals(champFamille.NomId, FamPdtBaseRGChampCst.LibelleCourt, StringComparison.OrdinalIgnoreCase))
            {
                valeur = (famille != null ? famille.Libelle : null);
            }
            else if (string.Equals(champFamille.NomId, FamPdtBaseRGChampCst.ArticleVinAlc, StringComparison.OrdinalIgnoreCase))
            {
                // The VinAlc field gives a yes/no code telling whether the family is linked to a
                // VinAlc; an empty id counts as no.
                valeur = famille != null && !famille.VinAlcId.IsNullOrEmpty() ? LanlavikGCBase.CommonCst.CODE_OUI : LanlavikGCBase.CommonCst.CODE_NON;
            }
            else
            {
                // Fields not handled here give null, which the caller leaves out of the row.
                valeur = null;
            }
        }
        #endregion
    }
}
