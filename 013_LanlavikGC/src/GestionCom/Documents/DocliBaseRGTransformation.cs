/*
 * Copies selected values from a document line into a DataRow and works out which related data a
 * line must have loaded to supply them. RenseignerColonnesInterop walks the field descriptors and
 * sends string-typed fields to one RenvoyerValeur overload and double-typed fields to the other.
 * Only non-null results are written, into the column named by NomRG. The string overload resolves
 * the lot, free-zone and long-designation values, and asks the label provider for the lot and
 * free-zone labels. The double overload resolves the two unit prices, and ChargementEnum maps the
 * same field identifiers to the load flags those lookups depend on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents
{
    public static class DocliBaseRGTransformation
    {
        public static void RenseignerColonnesInterop(DataRow ligne, List<RGChampBase> listeChampDocli, DocumentDetailBase ligneDocli, IDocliBaseRGTransformationLibelle docliLibelle)
        {
            // A null document line returns before the row is checked, so a null row paired with a
            // null line raises nothing.
            if (ligneDocli == null)  return;
            Requires.NotNull(ligne, nameof(ligne));
            // All column writes for the line are grouped between BeginEdit and EndEdit.
            ligne.BeginEdit();
            // Fields whose TypeValeur is neither string nor double are skipped without touching
            // the row.
            foreach (RGChampBase docliChamp in listeChampDocli)
            {
                if (docliChamp.TypeValeur == typeof (string))
                {
                    string valeur;
                    RenvoyerValeur(docliChamp, ligneDocli, docliLibelle, out valeur);
                    // A null result leaves the column's current value in place rather than
                    // clearing it.
                    if (valeur != null) ligne[docliChamp.NomRG] = valeur;
                }
                else if (docliChamp.TypeValeur == typeof (double))
                {
                    double? valeur;
                    RenvoyerValeur(docliChamp, ligneDocli, out valeur);
                    // A zero price is still a non-null value, so 0.0 is written; only a missing
                    // DocumentDetailInformation or an unknown identifier leaves the column alone.
                    if (valeur != null) ligne[docliChamp.NomRG] = valeur;
                }
            }
            ligne.EndEdit();
        }


        private static void RenvoyerValeur(RGChampBase champDocli, DocumentDetailBase ligneDocli, IDocliBaseRGTransformationLibelle docliLibelle, out string valeur)
        {
            // Identifiers are compared case-insensitively, and any identifier not listed yields
            // null. Lot needs Produit to be loaded, and the other cases need
            // DocumentDetailInformation. If that part is missing, the result is null.
            if (String.Equals(champDocli.NomId, DocliBaseRGChampCst.Lot, StringComparison.OrdinalIgnoreCase))
                valeur = ligneDocli != null && ligneDocli.Produit != null ? docliLibelle.GetLibelleLot(ligneDocli.Produit.LotId) : null;
            else if (String.Equals(champDocli.NomId, DocliBaseRGChampCst.ZlListe1, StringComparison.OrdinalIgnoreCase))
                valeur = ligneDocli != null && ligneDocli.DocumentDetailInformation != null ? ligneDocli.DocumentDetailInformation.ZlListe1 : null;
            else if (String.Equals(champDocli.NomId, DocliBaseRGChampCst.ZlListe2, StringComparison.OrdinalIgnoreCase))
                valeur = ligneDocli != null && ligneDocli.DocumentDetailInformation != null ? ligneDocli.DocumentDetailInformation.ZlListe2 : null;
            else if (String.Equals(champDocli.NomId, DocliBaseRGChampCst.ZlListe1Libelle, StringComparison.OrdinalIgnoreCase))
                valeur = ligneDocli != null && ligneDocli.DocumentDetailInformation != null ? docliLibelle.GetLibelleZoneLibre1(ligneDocli.DocumentDetailInformation.ZlListe1) : null;
            else if (String.Equals(champDocli.NomId, DocliBaseRGChampCst.ZlListe2Libelle, StringComparison.OrdinalIgnoreCase))
                valeur = ligneDocli != null && ligneDocli.DocumentDetailInformation != null ? docliLibelle.GetLibelleZoneLibre2(ligneDocli.DocumentDetailInformation.ZlListe2) : null;
            else if (String.Equals(champDocli.NomId, DocliBaseRGChampCst.DesignationLongue, StringComparison.OrdinalIgnoreCase))
                valeur = ligneDocli != null && ligneDocli.DocumentDetailInformation != null ? ligneDocli.DocumentDetailInformation.DesignationLongueLigne : null;
            else
                valeur = null;
        }


        private static void RenvoyerValeur(RGChampBase champDocli, DocumentDetailBase ligneDocli, out double? valeur)
        {
            if (String.Equals(champDocli.NomId, DocliBaseRGChampCst.PuHt, StringComparison.OrdinalIgnoreCase))
                valeur = ligneDocli == null || ligneDocli.DocumentDetailInformation == null ? default(double?) : Convert.ToDouble(ligneDocli.DocumentDetailInformation.PrixUnitaireHT);
            else if (String.Equals(champDocli.NomId, DocliBaseRGChampCst.PuTtc, StringComparison.OrdinalIgnoreCase))
                valeur = ligneDocli == null || ligneDocli.DocumentDetailInformation == null ? default(double?) : Convert.ToDouble(ligneDocli.DocumentDetailInformation.PrixUnitaireTTC);
            else
                valeur = default(double?);
        }


        /// <summary>
        /// Builds the flags for the related data a line must have loaded for the given fields. An
        /// empty list gives None. Lot needs DocumentProduit. Prices, free zones and the long designation
        /// need DocumentDetailInformation.
        /// </summary>
        public static DocumentDetailChargementEnum ChargementEnum(List<RGChampBase> champs)
        {
            // Flags are combined with |=, so repeated fields are harmless. For example, [Lot,
            // PuHt, ZlListe1] gives DocumentProduit | DocumentDetailInformation, and an identifier
            // not listed adds no flag.
            DocumentDetailChargementEnum chargementEnum = DocumentDetailChargementEnum.None;
            foreach (RGChampBase champ in champs)
            {
                if (String.Equals(champ.NomId, DocliBaseRGChampCst.Lot, StringComparison.OrdinalIgnoreCase))
                {
                    chargementEnum |= DocumentDetailChargementEnum.DocumentProduit;
                }
                else if (String.Equals(champ.NomId, DocliBaseRGChampCst.PuHt, StringComparison.OrdinalIgnoreCase) || String.Equals(champ.NomId, DocliBaseRGChampCst.PuTtc, StringComparison.OrdinalIgnoreCase)
                         || String.Equals(champ.NomId, DocliBaseRGChampCst.ZlListe1, StringComparison.OrdinalIgnoreCase)
                         || String.Equals(champ.NomId, DocliBaseRGChampCst.ZlListe1Libelle, StringComparison.OrdinalIgnoreCase)
                         || String.Equals(champ.NomId, DocliBaseRGChampCst.ZlListe2, StringComparison.OrdinalIgnoreCase)
                         || String.Equals(champ.NomId, DocliBaseRGChampCst.ZlListe2Libelle, StringComparison.OrdinalIgnoreCase))
                {
                    chargementEnum |= DocumentDetailChargementEnum.DocumentDetailInformation;
                }
                else if (String.Equals(champ.NomId, DocliBaseRGChampCst.DesignationLongue, StringComparison.OrdinalIgnoreCase))
                {
                    // The long designation is read from DocumentDetailInformation, so it needs the
                    // same flag as the prices and free zones.
                    chargementEnum |= DocumentDetailChargementEnum.DocumentDetailInformation;
                }
            }

            return chargementEnum;
        }
    }
}
