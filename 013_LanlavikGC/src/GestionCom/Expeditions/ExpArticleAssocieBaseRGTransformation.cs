using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Expeditions
{

    /// <summary>
    /// Servant aux transformations liées à la RG des articles associés d'une expédition.
    /// </summary>
    public static class ExpArticleAssocieBaseRGTransformation
    {
        /// <summary>
        /// Renseigner des colonnes interop pour la RG des articles associés.
        /// </summary>
        /// <param name="ligne">Ligne inerop.</param>
        /// <param name="champsImpression">Champs à imprimer.</param>
        /// <param name="iterationArticleAssocie">Itération du RG à renseigner.</param>
        /// <param name="ligneArtAss">Ligne de l'article associé correspondant.</param>
        /// <param name="composant">Produit du composant correspendant au document.</param>
        /// <param name="nbColis">Nombre de colis derrière le transporteur de l'article associé.</param>
        public static void RenseignerColonnesInterop(
            DataRow ligne,
            List<string> champsImpression,
            RGIterationBase iterationArticleAssocie,
            DocumentDetailBase ligneArtAss,
            Produit composant,
            int nbColis)
        {
            // Without a component product or an associated-item line there is nothing to map, so
            // the row is left untouched and never enters edit mode.
            if (composant == null || ligneArtAss == null)
                return;

            // BeginEdit and EndEdit group all column writes on the row into one edit, so row
            // events and constraint checks run once after every field is set.
            ligne.BeginEdit();
            foreach (string sChamp in champsImpression)
            {
                // Each requested print field is resolved through the iteration; its declared value
                // type decides which overload computes the value.
                RGChampBase champ = iterationArticleAssocie.DonnerChampRG(sChamp);
                if (champ.TypeValeur == typeof(string))
                {
                    string valeur;
                    RenvoyerValeur(champ, ligneArtAss, composant, out valeur);
                    // A null value means the field is not handled by this mapping, so the column
                    // keeps whatever it already held instead of being overwritten.
                    if (valeur != null)
                        ligne[champ.NomRG] = valeur;
                }
                else if (champ.TypeValeur == typeof(double))
                {
                    double? valeur;
                    // Numeric fields need the parcel count because quantity is split per parcel;
                    // the product is not used for them.
                    RenvoyerValeur(champ, ligneArtAss, nbColis, out valeur);
                    if (valeur != null)
                        ligne[champ.NomRG] = valeur;
                }
            }
            ligne.EndEdit();
        }

        /// <summary>
        /// Renvoyer la valeur du champs correspondant.
        /// </summary>
        /// <param name="champ">Champ en question.</param>
        /// <param name="ligneArtAss">Ligne d'article associé.</param>
        /// <param name="produit">Produit du composant.</param>
        /// <param name="valeur">Valeur du champs correspondant.</param>
        private static void RenvoyerValeur(RGChampBase champ, DocumentDetailBase ligneArtAss, Produit produit, out string valeur)
        {
            // Field identifiers are compared case-insensitively, so a print field name differing
            // only in case still matches.
            if (string.Equals(champ.NomId, ExpArticleAssocieBaseRGChampCst.Code, StringComparison.OrdinalIgnoreCase))
            {
                valeur = produit != null ? produit.Code : null;
            }
            else if (string.Equals(champ.NomId, ExpArticleAssocieBaseRGChampCst.Sortie, StringComparison.OrdinalIgnoreCase))
            {
                // The output type of the associated item is used only when exactly one associated
                // item exists; with none or several, packaging output is the default.
                if (ligneArtAss != null && ligneArtAss.ArticlesAssocies != null && ligneArtAss.ArticlesAssocies.Count == 1)
                    valeur =
                        EnumHelper.GetDataValue(ligneArtAss.ArticlesAssocies[0].TypeSortie);
                else
                    valeur =
                        EnumHelper.GetDataValue(ProduitCst.NomencSortie.Conditionnement);
            }
            else
                valeur = null;
        }

        /// <summary>
        /// Renvoyer la valeur du champs correspondant.
        /// </summary>
        /// <param name="champ">Champ en question.</param>
        /// <param name="ligneArtAss">Ligne d'article associé.</param>
        /// <param name="nbColis">Nombre de colis associés au document.</param>
        /// <param name="valeur">Valeur du champs correspondant.</param>
        private static void RenvoyerValeur(RGChampBase champ, DocumentDetailBase ligneArtAss, int nbColis, out double? valeur)
        {
            if (string.Equals(champ.NomId, ExpArticleAssocieBaseRGChampCst.Quantite, StringComparison.OrdinalIgnoreCase))
            {
                // A zero parcel count would divide by zero, so the field falls back to 0 instead.
                if (ligneArtAss != null && nbColis != 0)
                    valeur = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, Convert.ToDouble(ligneArtAss.DocumentDetailInformation.Quantite / nbColis), 4);
                else
                    valeur = 0.0;
            }
            else if (string.Equals(champ.NomId, ExpArticleAssocieBaseRGChampCst.PrixUnitaireHT, StringComparison.OrdinalIgnoreCase))
            {
                // Unit prices do not depend on the parcel count, yet they also fall back to 0 when
                // it is zero, keeping price and quantity consistent on the label.
                if (ligneArtAss != null && nbColis != 0)
                    valeur = Convert.ToDouble(ligneArtAss.DocumentDetailInformation.PrixUnitaireHT);
                else
                    valeur = 0.0;
            }
            else if (string.Equals(champ.NomId, ExpArticleAssocieBaseRGChampCst.PrixUnitaireTTC, StringComparison.OrdinalIgnoreCase))
            {
                if (ligneArtAss != null && nbColis != 0)
                    valeur = Convert.ToDouble(ligneArtAss.DocumentDetailInformation.PrixUnitaireTTC);
                else
                    valeur = 0.0;
            }
            else
                valeur = null;
        }
    }
}
