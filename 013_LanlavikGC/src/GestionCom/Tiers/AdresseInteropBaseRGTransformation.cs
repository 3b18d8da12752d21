/*
 * Copies the string fields of an interop address into a DataRow. RenseignerColonnesInterop walks
 * the requested fields and keeps those whose value type is string. For each one it asks
 * RenvoyerValeur for the matching address property, found by comparing the field's NomId with the
 * AdresseInteropBaseRGChampCst constants while ignoring case. It then writes that value into the
 * column named by the field's NomRG. A field that matches no constant, or whose address property
 * is null, leaves its column as it was.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public static class AdresseInteropBaseRGTransformation
    {

        #region Rows transfo

        /// <summary>
        /// Renseigner les colonnes AdresseInteropBase d'une ligne
        /// </summary>
        /// <param name="ligne">Ligne à renseigner</param>
        /// <param name="listeChampAdresse">Liste des champs AdresseInterop</param>
        /// <param name="adresse">Adresse à renseigner</param>
        public static void RenseignerColonnesInterop(DataRow ligne, List<RGChampBase> listeChampAdresse, AdresseInterop adresse)
        {
            // A null address returns before BeginEdit, so the row is left entirely untouched, edit
            // state included, and its columns keep whatever values they already held.
            if (adresse == null) // si la fiche n'existe pas
            {
                return;
            }

            // BeginEdit and EndEdit bracket the whole loop, so the column changes are applied to
            // the row as one edit rather than one per field.
            ligne.BeginEdit();
            foreach (RGChampBase champ in listeChampAdresse)
            {
                // Only string-typed fields are handled; a field of any other type is skipped even
                // if its NomId matches an address property.
                if (champ.TypeValeur == typeof(string))
                {
                    string valeur;
                    RenvoyerValeur(champ, adresse, out valeur);
                    // A null value is not written, so the column keeps its earlier content instead
                    // of being cleared; an empty string, by contrast, is written.
                    if (valeur != null)
                        ligne[champ.NomRG] = valeur;
                }
            }
            // EndEdit closes the grouped edit opened above; it runs even when no field was
            // written.
            ligne.EndEdit();
        }

        /// <summary>
        /// Renvoi la valeur du champ
        /// </summary>
        /// <param name="champTrans">Champ à chercher</param>
        /// <param name="adresse">Adresse</param>
        /// <param name="valeur">Valeur trouvée</param>
        private static void RenvoyerValeur(RGChampBase champTrans, AdresseInterop adresse, out string valeur)
        {
            // Each test compares NomId with one constant ignoring case and returns at the first
            // match, so a field name differing only in letter case still finds its property.
            if (string.Equals(champTrans.NomId, AdresseInteropBaseRGChampCst.Titre, StringComparison.OrdinalIgnoreCase))
            {
                valeur = adresse != null ? adresse.Titre : null;
                return;
            }

            if (string.Equals(champTrans.NomId, AdresseInteropBaseRGChampCst.Nom, StringComparison.OrdinalIgnoreCase))
            {
                valeur = adresse != null ? adresse.Nom : null;
                return;
            }

            if (string.Equals(champTrans.NomId, AdresseInteropBaseRGChampCst.Libelle, StringComparison.OrdinalIgnoreCase))
            {
                valeur = adresse != null ? adresse.Libelle : null;
                return;
            }

            if (string.Equals(champTrans.NomId, AdresseInteropBaseRGChampCst.CodePostal, StringComparison.OrdinalIgnoreCase))
            {
                // The property names differ from the constant names here: CodePostal reads Cp, and
                // Ville below reads Commune.
                valeur = adresse != null ? adresse.Cp : null;
                return;
            }

            if (string.Equals(champTrans.NomId, AdresseInteropBaseRGChampCst.Ville, StringComparison.OrdinalIgnoreCase))
            {
                valeur = adresse != null ? adresse.Commune : null;
                return;
            }

            if (string.Equals(champTrans.NomId, AdresseInteropBaseRGChampCst.Telephone1, StringComparison.OrdinalIgnoreCase))
            {
                valeur = adresse != null ? adresse.Telephone1 : null;
                return;
            }

            if (string.Equals(champTrans.NomId, AdresseInteropBaseRGChampCst.Telephone2, StringComparison.OrdinalIgnoreCase))
            {
                valeur = adresse != null ? adresse.Telephone2 : null;
                return;
            }

            if (string.Equals(champTrans.NomId, AdresseInteropBaseRGChampCst.Telephone3, StringComparison.OrdinalIgnoreCase))
            {
                valeur = adresse != null ? adresse.Telephone3 : null;
                return;
            }

            if (string.Equals(champTrans.NomId, AdresseInteropBaseRGChampCst.Fax1, StringComparison.OrdinalIgnoreCase))
            {
                valeur = adresse != null ? adresse.Fax1 : null;
                return;
            }


            if (string.Equals(champTrans.NomId, AdresseInteropBaseRGChampCst.Fax2, StringComparison.OrdinalIgnoreCase))
            {
                valeur = adresse != null ? adresse.Fax2 : null;
                return;
            }

            if (string.Equals(champTrans.NomId, AdresseInteropBaseRGChampCst.TypeUtilisationTelephone1, StringComparison.OrdinalIgnoreCase))
            {
                valeur = adresse != null ? adresse.TypeUtilisationTelephone1 : null;
                return;
            }

            if (string.Equals(champTrans.NomId, AdresseInteropBaseRGChampCst.TypeUtilisationTelephone2, StringComparison.OrdinalIgnoreCase))
            {
                valeur = adresse != null ? adresse.TypeUtilisationTelephone2 : null;
                return;
            }

            if (string.Equals(champTrans.NomId, AdresseInteropBaseRGChampCst.TypeUtilisationTelephone3, StringComparison.OrdinalIgnoreCase))
            {
                valeur = adresse != null ? adresse.TypeUtilisationTelephone3 : null;
                return;
            }

            if (string.Equals(champTrans.NomId, AdresseInteropBaseRGChampCst.TypeUtilisationFax1, StringComparison.OrdinalIgnoreCase))
            {
                valeur = adresse != null ? adresse.TypeUtilisationFax1 : null;
                return;
            }

            if (string.Equals(champTrans.NomId, AdresseInteropBaseRGChampCst.TypeUtilisationFax2, StringComparison.OrdinalIgnoreCase))
            {
                valeur = adresse != null ? adresse.TypeUtilisationFax2 : null;
                return;
            }

            // Reached when NomId matches none of the fifteen constants above; the caller treats
            // this null as leave the column alone.
            valeur = null;
        }

        #endregion
    }
}
