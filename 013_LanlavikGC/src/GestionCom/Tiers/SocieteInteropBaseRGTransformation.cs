namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Tiers;

    /// <summary>
    /// Classe des règles de construction de la base RG Société.
    /// </summary>
    public static class SocieteInteropBaseRGTransformation
    {
        /// <summary>
        /// Renseigne les colonnes d'interopérabilité.
        /// </summary>
        /// <param name="ligne">Ligne à renseigner.</param>
        /// <param name="listeChampSociete">Liste des champs de la société à exporter.</param>
        /// <param name="societe">Société que l'on veut exporter.</param>
        public static void RenseignerColonnesInterop(DataRow ligne, List<RGChampBase> listeChampSociete, EntrepriseFacturante societe)
        {
            // With no company, the row is left untouched and never enters edit mode.
            if (societe == null)
            {
                return;
            }

            ligne.BeginEdit();
            foreach (var champRg in listeChampSociete)
            {
                // Fields whose value type is neither text nor double are skipped.
                if (champRg.TypeValeur == typeof(string))
                {
                    RenvoyerValeur(champRg, societe, out string valeur);

                    // A null value leaves the column as it was, while an empty string overwrites
                    // it. The second fax number is always written as empty.
                    if (valeur != null)
                    {
                        ligne[champRg.NomRG] = valeur;
                    }
                }
                else if (champRg.TypeValeur == typeof(double))
                {
                    RenvoyerValeur(champRg, societe, out double? valeur);

                    if (valeur != null)
                    {
                        ligne[champRg.NomRG] = valeur;
                    }
                }
            }

            // The edit is committed only if no exception occurs in the loop; an exception leaves
            // the row in edit mode.
            ligne.EndEdit();
        }

        /// <summary>
        /// Renvoie la valeur textuelle d'un champ de la société selon son nom.
        /// </summary>
        /// <param name="champ">Champ dont on renvoie la valeur.</param>
        /// <param name="societe">Société à exporter.</param>
        /// <param name="valeur">Valeur de la propriété choisie.</param>
        private static void RenvoyerValeur(RGChampBase champ, EntrepriseFacturante societe, out string valeur)
        {
            // Field identifiers are matched case-insensitively.
            if (string.Equals(champ.NomId, SocieteInteropBaseRGChampCst.Fax2, StringComparison.OrdinalIgnoreCase))
            {
                valeur = string.Empty;
            }
            else if (string.Equals(champ.NomId, SocieteInteropBaseRGChampCst.NrAccise, StringComparison.OrdinalIgnoreCase))
            {
                valeur = societe?.NrAcciseOperateurGamma;
            }
            else if (string.Equals(champ.NomId, SocieteInteropBaseRGChampCst.NrAPE, StringComparison.OrdinalIgnoreCase))
            {
                // The null check covers only the company itself, so a missing file or company
                // further down the chain throws.
                valeur = societe?.Dossier.Entreprise.Description.CodeApe2;
            }
            else if (string.Equals(champ.NomId, SocieteInteropBaseRGChampCst.NrSiret, StringComparison.OrdinalIgnoreCase))
            {
                valeur = societe != null ? EntrepriseFacturanteRules.DonnerSiret(societe) : null;
            }
            else if (string.Equals(champ.NomId, SocieteInteropBaseRGChampCst.NrTva, StringComparison.OrdinalIgnoreCase))
            {
                valeur = societe?.Dossier.Entreprise.NrTvaIntracommunautaire;
            }
            else
            {
                valeur = null;
            }
        }

        /// <summary>
        /// Renvoie la valeur numérique d'un champ de la société selon son nom.
        /// </summary>
        /// <param name="champ">Champ dont on renvoie la valeur.</param>
        /// <param name="societe">Société à exporter.</param>
        /// <param name="valeur">Valeur de la propriété choisie.</param>
        private static void RenvoyerValeur(RGChampBase champ, EntrepriseFacturante societe, out double? valeur)
        {
            if (string.Equals(champ.NomId, SocieteInteropBaseRGChampCst.Capital, StringComparison.OrdinalIgnoreCase))
            {
                // The capital is converted to a double, so very large or very precise amounts can
                // lose precision.
                valeur = societe == null ? default(double?) : Convert.ToDouble(societe.Dossier.Entreprise.Description.MontantCapital);
            }
            else
            {
                valeur = null;
            }
        }
    }
}
