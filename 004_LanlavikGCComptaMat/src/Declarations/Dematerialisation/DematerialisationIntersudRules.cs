/*
 * Maps wine and alcohol records, capsule iterations and balance movement iterations to the tag
 * codes of the Intersud dematerialised declaration, mostly taken from DRMDematIntersudCst with
 * some shared DRMDematActualysCst values. The VinAlc part is a set of lookups, except
 * DonnerDRMDematVinAlcActualys. That method queries the data provider, works on a deep copy of the
 * table row, adjusts the appellation and builds the full label, then reports a missing
 * appellation. The movement part walks ordered if-chains in which the first matching rule wins.
 * Each chain writes iteration.CodeBalise (and sometimes Observations) as a side effect and returns
 * the movement type string. Unknown input gives an empty string or a NonIdentifie code rather than
 * an exception, except where Requires.NotNull guards an argument.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Intersud;
using Lanlavik.GC.ComptaMat.Parametre;
using System;
using System.Globalization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Stateless static rules with no shared fields, so any method can be called on its own.
    /// Several of them still change the objects passed in: the DRMDematVinAlcActualys being built,
    /// iteration.CodeBalise and iteration.Observations.
    /// </summary>
    public static class DematerialisationIntersudRules
    {
        #region VinAlc

        /// <summary>
        /// Retourne la certification du VIN
        /// </summary>
        /// <param name="vinAlc">vinAlc</param>
        /// <returns>La certification du VIN</returns>
        public static string DonnerCertificationVinAlc(VinAlc vinAlc)
        {
            Requires.NotNull(vinAlc, "vinAlc");
            // All three comparisons ignore case, so "aop" maps like "AOP", and a null QualiteAlcId
            // matches none of them. The VDT quality is reported under the SIG certification. Any
            // other quality returns an empty string, not an error, so the caller decides what a
            // missing certification means.
            if (string.Equals(vinAlc.QualiteAlcId, ParametreCst.QualitesAlcCode.AOP, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematIntersudCst.Certification.AOP;
            }
            else if (string.Equals(vinAlc.QualiteAlcId, ParametreCst.QualitesAlcCode.IGP, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematIntersudCst.Certification.IGP;
            }
            else if (string.Equals(vinAlc.QualiteAlcId, ParametreCst.QualitesAlcCode.VDT, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematIntersudCst.Certification.SIG;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Donner le genre VIN
        /// </summary>
        /// <param name="vinAlc">VinAlc</param>
        /// <returns>Le code du genre</returns>
        public static string DonnerGenreVinAlc(VinAlc vinAlc)
        {
            Requires.NotNull(vinAlc, "vinAlc");
            // A null TypeVinAlcId skips every test and returns an empty string, and so does a type
            // outside the three groups below.
            if (vinAlc.TypeVinAlcId.HasValue)
            {
                // Nine still-style types, including VIN_TRANQUILLE itself, all collapse to the
                // single Tranquille genre.
                if (vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.VinBase_PourEffervescent
                    || vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.VinPaille
                    || vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.VinSelecGrainsNobles
                    || vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.VinTrieesSuccessives
                    || vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.VinVendangesTardives
                    || vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.VinJaune
                    || vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.VinPrimeur
                    || vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.VinSurLie
                    || vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.VIN_TRANQUILLE)
                {
                    return DRMDematIntersudCst.Genre.Tranquille;
                }
                else if (vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.VinMousseux
                         || vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.VinMousseuxCremant
                         || vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.VinMousseuxMethTradition
                         || vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.VinPetillant)
                {
                    // The four sparkling or pétillant types share the Effervescent genre.
                    return DRMDematIntersudCst.Genre.Effervescent;
                }
                else if (vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.VDN)
                {
                    // VDN is the only type reported as VinDouxNaturel. Any type not listed in
                    // these three groups falls through to the empty string after the outer if.
                    return DRMDematIntersudCst.Genre.VinDouxNaturel;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Donner la couleur VIN
        /// </summary>
        /// <param name="couleurId">CouleurId</param>
        /// <param name="codeINAO">CodeINAO</param>
        /// <returns>La couleur</returns>
        public static string DonnerCouleurVinAlc(string couleurId, string codeINAO)
        {
            // Every test is a case-insensitive string.Equals, so a null couleurId matches nothing
            // and ends in the final NonIdentifie branch. codeINAO is read only for the Rancio
            // colour.
            if (string.Equals(couleurId, ParametreCst.CouleurCode.Ambre, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematIntersudCst.Couleur.Ambre;
            }
            else if (string.Equals(couleurId, ParametreCst.CouleurCode.Blanc, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematIntersudCst.Couleur.Blanc;
            }
            else if (string.Equals(couleurId, ParametreCst.CouleurCode.Grena, StringComparison.OrdinalIgnoreCase))
            {
                // The internal Grena code is spelled differently from the Grenat tag constant it
                // maps to.
                return DRMDematIntersudCst.Couleur.Grenat;
            }
            else if (string.Equals(couleurId, ParametreCst.CouleurCode.Gris, StringComparison.OrdinalIgnoreCase)
                || string.Equals(couleurId, ParametreCst.CouleurCode.Jaune, StringComparison.OrdinalIgnoreCase))
            {
                // Gris and Jaune have no tag colour of their own and are both reported as
                // NonIdentifie.
                return DRMDematIntersudCst.Couleur.NonIdentifie;
            }
            else if (string.Equals(couleurId, ParametreCst.CouleurCode.Rouge, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematIntersudCst.Couleur.Rouge;
            }
            else if (string.Equals(couleurId, ParametreCst.CouleurCode.Rose, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematIntersudCst.Couleur.Rose;
            }
            else if (string.Equals(couleurId, ParametreCst.CouleurCode.Tuile, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematIntersudCst.Couleur.Tuile;
            }
            else if (string.Equals(couleurId, ParametreCst.CouleurCode.Rancio, StringComparison.OrdinalIgnoreCase) &&
                     !StringHelperGc.IsNullOrEmptyWithTrim(codeINAO))
            {
                // Rancio takes its colour from the second character (index 1) of the INAO code.
                // For example, "3B001 RE" gives 'B', so Blanc; 'R' gives Rouge and 'S' gives Rose.
                // The guard above only rejects a null or whitespace code, so the code must have at
                // least two characters here.
                switch (codeINAO.Substring(1, 1))
                {
                    case "B":
                        return DRMDematIntersudCst.Couleur.Blanc;
                    case "R":
                        return DRMDematIntersudCst.Couleur.Rouge;
                    case "S":
                        return DRMDematIntersudCst.Couleur.Rose;
                    default:
                        // Any other second character, digits included, is reported as
                        // NonIdentifie.
                        return DRMDematIntersudCst.Couleur.NonIdentifie;
                }
            }
            else
            {
                // Also reached by Rancio when codeINAO is null, empty or whitespace, because the
                // Rancio branch requires a non-blank code.
                return DRMDematIntersudCst.Couleur.NonIdentifie;
            }
        }

        /// <summary>
        /// Donne le libellé complet VIN
        /// </summary>
        /// <param name="couleur">CouleurId</param>
        /// <returns>Le code du libelle complet</returns>
        private static string DonnerCouleurVinAlcPourLibelleComplet(string couleur)
        {
            // Reverse of DonnerCouleurVinAlc: turns a tag colour back into the internal colour
            // code, which DonnerLibelleCompletVinAlc appends to the full label.
            if (string.Equals(couleur, DRMDematIntersudCst.Couleur.Blanc, StringComparison.OrdinalIgnoreCase))
            {
                return ParametreCst.CouleurCode.Blanc;
            }
            else if (string.Equals(couleur, DRMDematIntersudCst.Couleur.Rouge, StringComparison.OrdinalIgnoreCase))
            {
                return ParametreCst.CouleurCode.Rouge;
            }
            else if (string.Equals(couleur, DRMDematIntersudCst.Couleur.Rose, StringComparison.OrdinalIgnoreCase))
            {
                return ParametreCst.CouleurCode.Rose;
            }
            else if (string.Equals(couleur, DRMDematIntersudCst.Couleur.Ambre, StringComparison.OrdinalIgnoreCase))
            {
                return ParametreCst.CouleurCode.Ambre;
            }
            else if (string.Equals(couleur, DRMDematIntersudCst.Couleur.Tuile, StringComparison.OrdinalIgnoreCase))
            {
                return ParametreCst.CouleurCode.Tuile;
            }
            else if (string.Equals(couleur, DRMDematIntersudCst.Couleur.Grenat, StringComparison.OrdinalIgnoreCase))
            {
                // Grenat is the one case that returns a dedicated label constant instead of an
                // internal colour code.
                return DRMDematIntersudCst.Couleur.LibelleGrenat;
            }
            else
            {
                // NonIdentifie and any unknown colour map to an empty string.
                // DonnerLibelleCompletVinAlc still appends the separating space, so the label then
                // ends with a bare space.
                return string.Empty;
            }
        }

        /// <summary>
        /// Donne l'objet DRMDematVinAlcActualys
        /// </summary>
        /// <param name="vinAlc">VinAlc</param>
        /// <param name="couleur">Couleur</param>
        /// <param name="rapportErreur">Rapport d'erreur (Facultatif)</param>
        /// <param name="fournisseurDonnees">Fournisseur de donnees</param>
        /// <returns>Le résultat contenant l'objet DRMDematVinAlcActualys</returns>
        public static BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualys(VinAlc vinAlc, string couleur, RapportErreurDematerialisation rapportErreur,
            IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            Requires.NotNull(vinAlc, "vinAlc");

            // Value is filled before the first lookup, so the early failure returns still hand
            // back a non-null object.
            var ret = new BusinessResult<DRMDematVinAlcActualys>();
            ret.Value = new DRMDematVinAlcActualys();

            // First lookup in the INSUD portal table uses the whole DematCodeINAO, suffix
            // included.
            var dematVinAlc = fournisseurDonnees.DonnerVinAlcActualys(ParametreCst.TypeDRMPortailDemat.INSUD, vinAlc.DematCodeINAO);
            ret.Merge(dematVinAlc);
            // Stops on a provider failure; the caller receives the merged messages and the empty
            // object set above.
            if (!ret.IsSuccess)
            {
                return ret;
            }

            // When the full code has no row, the lookup is retried with its first five characters,
            // e.g. "3B001 RE" becomes "3B001". There is no retry for the VCI family, for codes
            // shorter than five characters, or for the three listed five-character prefixes; in
            // those cases the result stays null and the appellation is derived locally below.
            if (dematVinAlc.Value == null && vinAlc.DematCodeINAO != null &&
                !vinAlc.EstFamilleVCI && vinAlc.DematCodeINAO.Length >= 5)
            {
                string dematCodeINAO = vinAlc.DematCodeINAO.Substring(0, 5);
                if (!dematCodeINAO.Equals("4B999") &&
                    !dematCodeINAO.Equals("4R999") &&
                    !dematCodeINAO.Equals("4S999"))
                {
                    // The retry replaces dematVinAlc, so everything that follows sees the prefix
                    // lookup and not the first one.
                    dematVinAlc = fournisseurDonnees.DonnerVinAlcActualys(ParametreCst.TypeDRMPortailDemat.INSUD, dematCodeINAO);
                }
            }
            // Merges the messages of whichever lookup is now held in dematVinAlc and stops if that
            // lookup failed.
            ret.Merge(dematVinAlc);
            if (!ret.IsSuccess)
            {
                return ret;
            }

            if (dematVinAlc.Value == null)
            {
                // Without a table row, only Appellation is set (from VCI, the INAO code's first
                // digit or the interprofession code). LibelleComplet stays empty, so
                // DonnerLibelleCompletVinAlc builds it.
                ret.Value.Appellation = DonnerAppellationVinAlc(vinAlc);
            }
            else
            {
                // Deep copy of the table row: RemplacerAppellation and DonnerLibelleCompletVinAlc
                // write into ret.Value, and the copy keeps those changes off the object the
                // provider returned.
                ret.Value = CloneableManager.DeepCopy(dematVinAlc.Value);
            }

            // Appellation rewrites apply only for the two fiscal labels handled there; every other
            // product keeps the appellation taken from the table or derived above.
            RemplacerAppellation(vinAlc, ret.Value);

            // The full-label step can add a failure from the INAO grouping lookup. That failure is
            // merged into ret, but ret.Value with its label is still returned.
            ret.Merge(DonnerLibelleCompletVinAlc(vinAlc, ret.Value, couleur, fournisseurDonnees));

            //Si la CodeAppellationINAO n'est pas présent dans la table des équivalences et que DematCodeINAO est null ou vide => erreur.
            if (EnumerableHelper.IsNullOrEmpty(ret.Value.Appellation) && EnumerableHelper.IsNullOrEmpty(vinAlc.DematCodeINAO))
            {
                // The report component reads "Code - Libelle", for example "V12 - Rouge AOP".
                string composant = vinAlc.Code + " - " + vinAlc.Libelle;

                // The missing appellation is only added to the error report; ret is left
                // unchanged, so the caller still receives the object.
                DematerialisationRules.CompleterRapportErreur(rapportErreur, true, composant, null, null,
                                                              DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("AucuneCorrespondanceAppellation"), null, null, null);
            }

            return ret;
        }

        /// <summary>
        /// Donne l'appellation du VIN
        /// </summary>
        /// <param name="vinAlc">VinAlc</param>
        /// <returns>L'appellation du vinAlc</returns>
        private static string DonnerAppellationVinAlc(VinAlc vinAlc)
        {
            // The VCI family wins over every other rule, whatever the INAO or interprofession
            // codes say.
            if (vinAlc.EstFamilleVCI)
            {
                return DRMDematIntersudCst.Appellation.VCI;
            }

            if (!EnumerableHelper.IsNullOrEmpty(vinAlc.DematCodeINAO))
            {
                // Only the first character of the INAO code is read: '1' gives Autres and '3'
                // gives AutresIGP. Any other leading character moves on to the interprofession
                // check.
                char codeAppellationInao = vinAlc.DematCodeINAO[0];
                if (codeAppellationInao == '1')
                {
                    return DRMDematIntersudCst.Appellation.Autres;
                }
                else if (codeAppellationInao == '3')
                {
                    return DRMDematIntersudCst.Appellation.AutresIGP;
                }
            }

            // When the interprofession code is one of the accepted values, that code itself
            // becomes the appellation. The null-or-empty test must come first, because
            // DonnerAppellationParCodeInterProf calls Equals on the string instance.
            if (!EnumerableHelper.IsNullOrEmpty(vinAlc.CodeInterProf) && DonnerAppellationParCodeInterProf(vinAlc.CodeInterProf))
            {
                return vinAlc.CodeInterProf;
            }

            // An empty appellation, together with an empty DematCodeINAO, makes the caller add the
            // AucuneCorrespondanceAppellation report entry.
            return string.Empty;
        }

        /// <summary>
        /// Remplacer l'appellation du VIN
        /// </summary>
        /// <param name="vinAlc">VinAlc</param>
        /// <param name="drmDematActualys">drmDematActualys</param> 
        private static void RemplacerAppellation(VinAlc vinAlc, DRMDematVinAlcActualys drmDematActualys)
        {
            // For the fiscal label VDNVDLAOPSUP18, five appellations are swapped for their
            // specific variants (BAN→BA18, BGC→BGC1, MR→MR1, MAU→MAU1, RIV→RIV1). Any other
            // appellation is left as it is.
            if (string.Equals(vinAlc.DematLibelleFiscal, VinAlcLibelleFiscauxCst.VDNVDLAOPSUP18, StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(drmDematActualys.Appellation, DRMDematIntersudCst.Appellation.BAN, StringComparison.OrdinalIgnoreCase))
                {
                    drmDematActualys.Appellation = DRMDematIntersudCst.Appellation.BA18;
                }
                else if (string.Equals(drmDematActualys.Appellation, DRMDematIntersudCst.Appellation.BGC, StringComparison.OrdinalIgnoreCase))
                {
                    drmDematActualys.Appellation = DRMDematIntersudCst.Appellation.BGC1;
                }
                else if (string.Equals(drmDematActualys.Appellation, DRMDematIntersudCst.Appellation.MR, StringComparison.OrdinalIgnoreCase))
                {
                    drmDematActualys.Appellation = DRMDematIntersudCst.Appellation.MR1;
                }
                else if (string.Equals(drmDematActualys.Appellation, DRMDematIntersudCst.Appellation.MAU, StringComparison.OrdinalIgnoreCase))
                {
                    drmDematActualys.Appellation = DRMDematIntersudCst.Appellation.MAU1;
                }
                else if (string.Equals(drmDematActualys.Appellation, DRMDematIntersudCst.Appellation.RIV, StringComparison.OrdinalIgnoreCase))
                {
                    drmDematActualys.Appellation = DRMDematIntersudCst.Appellation.RIV1;
                }
            }
            else if (string.Equals(vinAlc.DematLibelleFiscal, VinAlcLibelleFiscauxCst.VTIGIGP, StringComparison.OrdinalIgnoreCase))
            {
                // For the VTIGIGP fiscal label, only these three full codes, suffix included,
                // become ROC. The comparison covers the whole string, so "3B001" without the
                // suffix keeps its appellation.
                if (string.Equals(vinAlc.DematCodeINAO, "3B001 RE", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(vinAlc.DematCodeINAO, "3R001 RE", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(vinAlc.DematCodeINAO, "3S001 RE", StringComparison.OrdinalIgnoreCase))
                {
                    drmDematActualys.Appellation = DRMDematIntersudCst.Appellation.ROC;
                }
            }
        }

        /// <summary>
        /// Donner le libelle complet du VinAlc
        /// </summary>
        /// <param name="vinAlc">VinAlc au DematCodeINAO null et au CodeINAO renseigné</param>
        /// <param name="drmDematActualys">drmDematActualys</param>
        /// <param name="couleur">Couleur</param>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <returns>Le résultat de l'opération</returns>
        private static BusinessResult DonnerLibelleCompletVinAlc(VinAlc vinAlc, DRMDematVinAlcActualys drmDematActualys, string couleur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            var ret = new BusinessResult();

            // A label already supplied by the table row is kept; this block only fills a missing
            // one. Colour and code suffixes below are appended in every case.
            if (EnumerableHelper.IsNullOrEmpty(drmDematActualys.LibelleComplet))
            {
                if (vinAlc.EstFamilleVCI)
                {
                    drmDematActualys.LibelleComplet = DRMDematIntersudCst.LibelleVinAlc.VCI;
                }
                else if (drmDematActualys.Appellation.Equals(DRMDematIntersudCst.Appellation.Autres, StringComparison.OrdinalIgnoreCase))
                {
                    drmDematActualys.LibelleComplet = DRMDematIntersudCst.LibelleVinAlc.Autres;
                }
                else if (drmDematActualys.Appellation.Equals(DRMDematIntersudCst.Appellation.AutresIGP, StringComparison.OrdinalIgnoreCase))
                {
                    drmDematActualys.LibelleComplet = DRMDematIntersudCst.LibelleVinAlc.AutresIGP;
                }
                else
                {
                    // Default: the product's own Libelle is used as the base of the full label.
                    drmDematActualys.LibelleComplet = vinAlc.Libelle;
                }
            }

            // Colour suffix, mapped back to an internal code. For example, a base "Muscat" with
            // Blanc becomes "Muscat " followed by ParametreCst.CouleurCode.Blanc.
            if (!EnumerableHelper.IsNullOrEmpty(couleur))
            {
                string couleurPourLibelleComplet = DonnerCouleurVinAlcPourLibelleComplet(couleur);
                drmDematActualys.LibelleComplet += " " + couleurPourLibelleComplet;
            }

            // Code suffix in parentheses, using the grouping code when one exists. For example,
            // "Muscat <blanc> (3B001)" for a code that is not regrouped.
            if (!EnumerableHelper.IsEmpty(vinAlc.DematCodeINAO))
            {
                var drmDematCodeInao = DonnerCodeInao(vinAlc, fournisseurDonnees);
                ret.Merge(drmDematCodeInao);
                drmDematActualys.LibelleComplet += " (" + drmDematCodeInao.Value + ")";
            }

            return ret;
        }

        /// <summary>
        /// Donner le code Inao en fonction du code Inao Regroupement
        /// </summary>
        /// <param name="vinAlc">VinAlc</param>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <returns> Le résultat de l'opération</returns>
        private static BusinessResult<string> DonnerCodeInao(VinAlc vinAlc, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            Requires.NotNull(vinAlc, "vinAlc");
            var ret = new BusinessResult<string>();

            // Loads the INSUD grouping table, a dictionary keyed by DematCodeINAO whose entries
            // carry the code to show instead.
            var drmDematCodeInao = fournisseurDonnees.DonnerListeDrmDematCodeInaoRegroupement(ParametreCst.TypeDRMPortailDemat.INSUD);
            ret.Merge(drmDematCodeInao);
            // On a provider failure or an empty table, the raw DematCodeINAO is still returned as
            // Value. Any failure stays merged in ret for the caller to see.
            if (!ret.IsSuccess || EnumerableHelper.IsNullOrEmpty(drmDematCodeInao.Value))
            {
                ret.Value = vinAlc.DematCodeINAO;
                return ret;
            }

            DrmDematCodeInaoRegroupement codeInaoRegroupement;
            // A code with a grouping entry is shown under the grouping code; any other code is
            // shown as is.
            if (drmDematCodeInao.Value.TryGetValue(vinAlc.DematCodeINAO, out codeInaoRegroupement))
            {
                ret.Value = codeInaoRegroupement.CodeInaoRegroupement;
            }
            else
            {
                ret.Value = vinAlc.DematCodeINAO;
            }

            return ret;
        }

        /// <summary>
        /// Donner l'appellation par le code Inter professionnel
        /// </summary>
        /// <param name="codeInterProf">CodeInterProf</param>
        /// <returns>True, si le code Inter professionnel est Cepage</returns>
        private static bool DonnerAppellationParCodeInterProf(string codeInterProf)
        {
            // True only when the code is one of the thirteen listed interprofession codes,
            // ignoring case. The name says Donner, but the method returns a bool, and
            // DonnerAppellationVinAlc then uses the code itself as the appellation.
            return codeInterProf.Equals(DRMDematIntersudCst.CodeInterprofession.AlcoolA40, StringComparison.OrdinalIgnoreCase) ||
                    codeInterProf.Equals(DRMDematIntersudCst.CodeInterprofession.AlcoolsInf18, StringComparison.OrdinalIgnoreCase) ||
                    codeInterProf.Equals(DRMDematIntersudCst.CodeInterprofession.Divers, StringComparison.OrdinalIgnoreCase) ||
                    codeInterProf.Equals(DRMDematIntersudCst.CodeInterprofession.JusDeRaisin, StringComparison.OrdinalIgnoreCase) ||
                    codeInterProf.Equals(DRMDematIntersudCst.CodeInterprofession.MCR, StringComparison.OrdinalIgnoreCase) ||
                    codeInterProf.Equals(DRMDematIntersudCst.CodeInterprofession.Mistelle, StringComparison.OrdinalIgnoreCase) ||
                    codeInterProf.Equals(DRMDematIntersudCst.CodeInterprofession.MOC, StringComparison.OrdinalIgnoreCase) ||
                    codeInterProf.Equals(DRMDematIntersudCst.CodeInterprofession.Mout, StringComparison.OrdinalIgnoreCase) ||
                    codeInterProf.Equals(DRMDematIntersudCst.CodeInterprofession.OCM, StringComparison.OrdinalIgnoreCase) ||
                    codeInterProf.Equals(DRMDematIntersudCst.CodeInterprofession.VDL, StringComparison.OrdinalIgnoreCase) ||
                    codeInterProf.Equals(DRMDematIntersudCst.CodeInterprofession.VDL2, StringComparison.OrdinalIgnoreCase) ||
                    codeInterProf.Equals(DRMDematIntersudCst.CodeInterprofession.VendangesFraiches, StringComparison.OrdinalIgnoreCase) ||
                    codeInterProf.Equals(DRMDematIntersudCst.CodeInterprofession.VN, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region MouvementCapsule

        /// <summary>
        /// Donner la couleur de la Capsule de l'itération en rapport avec la couleur pour la table de balise
        /// </summary>
        /// <param name="iteration">Itération CAPSU</param>
        /// <returns>Couleur du vin dans le ConditionnementProduit</returns>
        public static string DonnerCouleurCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // Plain, sparkling and VDN green capsule codes all map to the single Vert colour. The
            // blue and wine-lees pairs below work the same way.
            if (string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.VerteMousseux, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.Verte, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.VerteVDN, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.CouleurCapsule.Vert;
            }
            else if (string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.BleueMousseux, StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.Bleue, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.CouleurCapsule.Bleu;
            }
            else if (string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.LieDeVin, StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.LieDeVinMousseux, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.CouleurCapsule.LieDeVin;
            }
            else if (string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.Orange, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.CouleurCapsule.Orange;
            }
            else if (string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.JauneOr, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.CouleurCapsule.Jaune;
            }
            else if (string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.Rouge, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.CouleurCapsule.Rouge;
            }
            else if (string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.Grise, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.CouleurCapsule.Gris;
            }
            else if (string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.Blanche, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.CouleurCapsule.Blanc;
            }
            else
            {
                // An unknown or null capsule colour returns the wine NonIdentifie constant from
                // the Intersud colour list, not a capsule-specific one.
                return DRMDematIntersudCst.Couleur.NonIdentifie;
            }
        }

        /// <summary>
        /// Donner la catégorie fiscale de la Capsule
        /// </summary>
        /// <param name="iteration">Itération CAPSU</param>
        /// <returns>Catégorie fiscale</returns>
        public static string DonnerCategorieFiscaleCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // Checks run in order: sparkling, then still wine, then the intermediate-product group
            // (which also covers the cognac/armagnac and alcohol capsules). A colour matching none
            // of them returns an empty string.
            if (FiscaliteCapsuleRules.EstCapsuleVinMousseux(iteration.Couleur))
            {
                return DRMDematIntersudCst.CategorieFiscaleCapsule.Mousseux;
            }
            else if (FiscaliteCapsuleRules.EstCapsuleVinTranquille(iteration.Couleur))
            {
                return DRMDematIntersudCst.CategorieFiscaleCapsule.Tranquille;
            }
            else if (FiscaliteCapsuleRules.EstCapsuleProduitIntermediaire(iteration.Couleur) ||
                     FiscaliteCapsuleRules.EstCapsuleCognacArmagnac(iteration.Couleur) ||
                     FiscaliteCapsuleRules.EstCapsuleAlcools(iteration.Couleur))
            {
                return DRMDematIntersudCst.CategorieFiscaleCapsule.Pi;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Donner la centilisation de la Capsule en table de balise pour le bouteillage
        /// </summary>
        /// <param name="centilisation">Double de la centilisation du pdt prêt à la consommation </param>
        /// <returns>Centilisation en table de balise</returns>
        public static string DonnerCentilisationCapsuleBT(double centilisation)
        {
            // Bottle volumes in litres, compared with exact double equality. 0.75 gives CL_75 and
            // 0.1875 gives CL_18_7. A value with a rounding residue, such as 0.7500001, matches
            // nothing and returns an empty string, which ControlerCapsule reports as an
            // unreferenced centilisation.
            if (centilisation == 0.05)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_5;
            }
            else if (centilisation == 0.07)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_7;
            }
            else if (centilisation == 0.1)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_10;
            }
            else if (centilisation == 0.125)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_12_5;
            }
            else if (centilisation == 0.1875)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_18_7;
            }
            else if (centilisation == 0.2)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_20;
            }
            else if (centilisation == 0.25)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_25;
            }
            else if (centilisation == 0.35)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_35;
            }
            else if (centilisation == 0.375)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_37_5;
            }
            else if (centilisation == 0.5)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_50;
            }
            else if (centilisation == 0.62)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_62;
            }
            else if (centilisation == 0.7)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_70;
            }
            else if (centilisation == 0.75)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_75;
            }
            else if (centilisation == 1)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_100;
            }
            else if (centilisation == 1.5)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_150;
            }
            else if (centilisation == 1.75)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_175;
            }
            else if (centilisation == 2)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_200;
            }
            else if (centilisation == 3)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_300;
            }
            else if (centilisation == 5)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_500;
            }
            else if (centilisation == 6)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_600;
            }
            else if (centilisation == 10)
            {
                return DRMDematIntersudCst.CentilisationCapsule.CL_1000;
            }
            else
            {
                // Unlisted bottle volumes, 0.33 for instance, return an empty string.
                return string.Empty;
            }
        }

        /// <summary>
        /// Donner la centilisation de la Capsule en table de balise pour le bibéronnage
        /// </summary>
        /// <param name="centilisation">Double de la centilisation du pdt prêt à la consommation</param>
        /// <returns>Centilisation en table de balise</returns>
        public static string DonnerCentilisationCapsuleBib(double centilisation)
        {
            // Bag-in-box volumes in litres, also compared exactly. The same number can mean
            // different tags: 1.5 gives BIB_150 here but CL_150 for a bottle, so the container
            // type chosen in DonnerCentilisationCapsule decides which table applies.
            if (centilisation == 1.5)
            {
                return DRMDematIntersudCst.CentilisationCapsule.BIB_150;
            }
            else if (centilisation == 2.25)
            {
                return DRMDematIntersudCst.CentilisationCapsule.BIB_225;
            }
            else if (centilisation == 3)
            {
                return DRMDematIntersudCst.CentilisationCapsule.BIB_300;
            }
            else if (centilisation == 4)
            {
                return DRMDematIntersudCst.CentilisationCapsule.BIB_400;
            }
            else if (centilisation == 5)
            {
                return DRMDematIntersudCst.CentilisationCapsule.BIB_500;
            }
            else if (centilisation == 6)
            {
                return DRMDematIntersudCst.CentilisationCapsule.BIB_600;
            }
            else if (centilisation == 8)
            {
                return DRMDematIntersudCst.CentilisationCapsule.BIB_800;
            }
            else if (centilisation == 9)
            {
                return DRMDematIntersudCst.CentilisationCapsule.BIB_900;
            }
            else if (centilisation == 10)
            {
                return DRMDematIntersudCst.CentilisationCapsule.BIB_1000;
            }
            else if (centilisation == 20)
            {
                return DRMDematIntersudCst.CentilisationCapsule.BIB_2000;
            }
            else
            {
                // Any volume outside the ten listed sizes returns an empty string.
                return string.Empty;
            }
        }

        /// <summary>
        /// Donner la centilisation de la Capsule en table de balise
        /// </summary>
        /// <param name="iteration">CAPSU</param>
        /// <returns>Centilisation en table de balise</returns>
        public static string DonnerCentilisationCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            Requires.NotNull(iteration, "iteration");

            // Centilisation is converted to double before the exact comparisons, so its stored
            // value has to convert exactly to one of the listed literals to match.
            double centilisation = Convert.ToDouble(iteration.Centilisation);

            // Only Bouteille and BIBERON have volume tables; any other container type returns an
            // empty string, which ControlerCapsule reports.
            if (iteration.TypeConditionnement == TypeConditionnementEnum.Bouteille)
            {
                return DonnerCentilisationCapsuleBT(centilisation);
            }
            else if (iteration.TypeConditionnement == TypeConditionnementEnum.BIBERON)
            {
                return DonnerCentilisationCapsuleBib(centilisation);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Controler une Capsule
        /// </summary>
        /// <param name="iteration">iteration CAPSU</param>
        /// <param name="dtFinDeclaration">Date de fin de la déclaration</param>
        /// <param name="rapportErreur">Rapport d'anomalie dans lequel ajouter les anomalies</param>
        public static void ControlerCapsule(DRMBalanceIterationCAPSUDemat iteration, DateTime dtFinDeclaration, RapportErreurDematerialisation rapportErreur)
        {
            Requires.NotNull(iteration, "iteration");

            // An empty centilisation tag, whether from an unlisted volume or an unsupported
            // container type, is the only condition this control checks.
            if (EnumerableHelper.IsEmpty(DonnerCentilisationCapsule(iteration)))
            {
                // The component label combines the capsule tag colour, the product category and
                // the volume with up to three decimals in the current UI culture. For example,
                // 0.1875 is written "0.188" or "0,188" depending on that culture.
                string composant = DematerialisationRules.ConstruireLibelleCapsule(DonnerCouleurCapsule(iteration), iteration.CategPdt,
                                                                                   string.Format(CultureInfo.CurrentUICulture, "{0:0.###}", iteration.Centilisation),
                                                                                   DRMDematActualysCst.UniteVolume.Litre);

                // No tag list is given for this report entry; the empty string is passed as
                // composantTags.
                string composantTags = string.Empty;

                DematerialisationRules.CompleterRapportErreur(rapportErreur, true, composant, dtFinDeclaration, composantTags,
                                                              DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("CentilisationNonReferencee"), null, null, null);
            }
        }

        #endregion

        #region MouvementProduitDerive

        /// <summary>
        /// Donner l'appellation en tache de balise pour un produit dérivé
        /// </summary>
        /// <param name="produitDerive">Produit dérivé de l'itération</param>
        /// <returns>Code derrière les balises L ou D</returns>
        public static string DonnerAppellationProduitDerive(string produitDerive)
        {
            // Lees go to the lees-distillery appellation; white and red marc share the Divers
            // appellation. Any other or null value returns an empty string.
            if (string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.Lie), StringComparison.OrdinalIgnoreCase))
            {
                //Appellation LD
                return DRMDematIntersudCst.AppellationPD.LiesDistilleries;
            }
            else if (string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.MareBlanc), StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.MareRouge), StringComparison.OrdinalIgnoreCase))
            {
                //Appellation DD
                return DRMDematIntersudCst.AppellationPD.Divers;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Donner la couleur d'un produit dérivé de l'itération
        /// </summary>
        /// <param name="produitDerive">Produit dérivé</param>
        /// <returns>Couleur</returns>
        public static string DonnerCouleurProduitDerive(string produitDerive)
        {
            // Unlike the VinAlc colour methods, this returns internal ParametreCst colour codes
            // for the two marc types. Lees and any other value get the NonIdentifie tag constant.
            if (string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.MareBlanc), StringComparison.OrdinalIgnoreCase))
            {
                return ParametreCst.CouleurCode.Blanc;
            }
            else if (string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.MareRouge), StringComparison.OrdinalIgnoreCase))
            {
                return ParametreCst.CouleurCode.Rouge;
            }
            else
            {
                return DRMDematIntersudCst.Couleur.NonIdentifie;
            }
        }

        /// <summary>
        /// Donner le libellé complet d'un produit dérivé de l'itération
        /// </summary>
        /// <param name="produitDerive">Produit dérivé</param>
        /// <returns>Libellé complet</returns>
        public static string DonnerLibelleCompletProduitDerive(string produitDerive)
        {
            // Each of the three derived products has its own full-label constant; anything else
            // returns an empty string.
            if (string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.Lie), StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematIntersudCst.LibellePD.LD;
            }
            else if (string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.MareBlanc), StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematIntersudCst.LibellePD.DRAB;
            }
            else if (string.Equals(produitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.MareRouge), StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematIntersudCst.LibellePD.DRAR;
            }
            else
            {
                return string.Empty;
            }
        }

        #endregion

        #region Mouvement

        /// <summary>
        /// Donner le type de mouvement du VinAlc
        /// </summary>
        /// <param name="iteration">Itération de la Balance</param>
        /// <returns>Type de mouvement</returns>
        public static string DonnerTypeMouvementVinAlc(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");

            // A DetentionDroit other than Suspendu, including null, is handled as the duty-paid
            // branch.
            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                // Sens is compared with the data value of the Entree and Sortie enum members. The
                // entry and exit helpers set CodeBalise themselves.
                if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtEntreeSuspVinAlc(iteration);
                }
                else if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtSortieSuspVinAlc(iteration);
                }
            }
            else
            {
                if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtEntreeAcqVinAlc(iteration);
                }
                else if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtSortieAcqVinAlc(iteration);
                }
            }

            // Reached only when Sens is neither entry nor exit; the iteration is then marked
            // Inconnu.
            iteration.CodeBalise = CodeBaliseEnum.Inconnu;
            return string.Empty;
        }

        /// <summary>
        /// Donner le type de mouvement du ProduitDerive
        /// </summary>
        /// <param name="iteration">Itération de la Balance</param>
        /// <param name="estMvtRecolte">si le mouvement est une entrée en recolte</param>
        /// <returns>Type de mouvement</returns>
        public static string DonnerTypeMouvementProduitsDerives(DRMBalanceIterationBALAN iteration, bool estMvtRecolte)
        {
            Requires.NotNull(iteration, "iteration");

            // Same split as for VinAlc: suspended versus duty-paid, then entry versus exit. For
            // derived products, though, the rules are written inline here.
            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
                {
                    // Customs-inventory entries are tested before harvest and lees loss. They are
                    // reported as inventory surplus and also get an observation noting the
                    // lees/DRA update.
                    if (MvtComptaMatNatureRules.EstInventaireDouane(iteration))
                    {
                        iteration.CodeBalise = CodeBaliseEnum.EXCEDENTS_INVENTAIRE;
                        iteration.Observations = DematerialisationRules.CompleterObservations(iteration.Observations, ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.MiseAJourLiesDRA"));
                        return DRMDematActualysCst.TypeMouvement.ExcedentsInventaire;
                    }
                    else if (DematerialisationActualysRules.EstEntreeRecolteLiesDRA(iteration, estMvtRecolte))
                    {
                        iteration.CodeBalise = CodeBaliseEnum.RECOLTE;
                        return DRMDematActualysCst.TypeMouvement.Recolte;
                    }
                    else if (MvtComptaMatNatureRules.EstPerteLies(iteration))
                    {
                        iteration.CodeBalise = CodeBaliseEnum.DECLASSEMENT;
                        return DRMDematActualysCst.TypeMouvement.Declassement;
                    }
                    else
                    {
                        iteration.CodeBalise = CodeBaliseEnum.Inconnu;
                        return string.Empty;
                    }
                }
                else if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
                {
                    // The exit counterpart of the inventory case: reported as losses, with the
                    // same observation appended.
                    if (MvtComptaMatNatureRules.EstInventaireDouane(iteration))
                    {
                        iteration.CodeBalise = CodeBaliseEnum.PERTES;
                        iteration.Observations = DematerialisationRules.CompleterObservations(iteration.Observations, ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.MiseAJourLiesDRA"));
                        return DRMDematActualysCst.TypeMouvement.Pertes;
                    }
                    else if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Distillation), StringComparison.OrdinalIgnoreCase))
                    {
                        if (string.Equals(iteration.ProduitDerive, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.Lie), StringComparison.OrdinalIgnoreCase))
                        {
                            iteration.CodeBalise = CodeBaliseEnum.LIES;
                            return DRMDematActualysCst.TypeMouvement.Lies;
                        }
                        else
                        {
                            iteration.CodeBalise = CodeBaliseEnum.DESTRUCTION;
                            return DRMDematActualysCst.TypeMouvement.Autres;
                        }
                    }
                    else
                    {
                        iteration.CodeBalise = CodeBaliseEnum.Inconnu;
                        return string.Empty;
                    }
                }
            }
            else
            {
                // Duty-paid derived products, whether entry or exit, are always reported as
                // Autres, under the duty-paid relocation tags.
                if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
                {
                    iteration.CodeBalise = CodeBaliseEnum.RELOGEMENT_ACQUITTE_NON_SUSP;
                    return DRMDematActualysCst.TypeMouvement.Autres;
                }
                else if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
                {
                    iteration.CodeBalise = CodeBaliseEnum.RELOGEMENT_ACQUITTE_NON_SUSP_SORTIE;
                    return DRMDematActualysCst.TypeMouvement.Autres;
                }
            }

            // Reached for a suspended or duty-paid iteration whose Sens is neither entry nor exit;
            // unlike the VinAlc method, CodeBalise is not changed here.
            return string.Empty;
        }

        /// <summary>
        /// Donner le type de mouvement pour une entrée en suspension de droit du VinAlc
        /// </summary>
        /// <param name="iteration">Itération de la Balance</param>
        /// <returns>Le type de mouvement</returns>
        private static string DonnerTypeMvtEntreeSuspVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // The first rule that matches decides the result, so moving a test changes the
            // classification. For example, a reintegration without compensation and without
            // relocation is caught by EstAchat here before any later rule.
            if (EstAchat(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.ACHAT;
                return DRMDematActualysCst.TypeMouvement.Achat;
            }
            else if (EstLiqueur(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.LIQUEURS;
                return DRMDematIntersudCst.TypeMouvement.Liqueurs;
            }
            else if (DematerialisationActualysRules.EstRecolteRevendication(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RECOLTE;
                return DRMDematActualysCst.TypeMouvement.Recolte;
            }
            else if (DematerialisationActualysRules.EstRepliChgtCompte(iteration))
            {
                if (EstMouvementReserveOC(iteration))
                {
                    iteration.CodeBalise = CodeBaliseEnum.RESERVE_OC;
                    return DRMDematActualysCst.TypeMouvement.ReserveOc;
                }
                else
                {
                    iteration.CodeBalise = CodeBaliseEnum.REPLI;
                    return DRMDematActualysCst.TypeMouvement.Repli;
                }
            }
            else if (MvtComptaMatNatureRules.EstDeclassement(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.DECLASSEMENT;
                return DRMDematActualysCst.TypeMouvement.Declassement;
            }
            else if (EstManipulation(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.MANIPULATION;
                return DRMDematActualysCst.TypeMouvement.EntreeManipulation;
            }
            else if (MvtComptaMatNatureRules.EstEntreeMouvementVCI(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.VCI;
                return DRMDematActualysCst.TypeMouvement.VCI;
            }
            else if (MvtComptaMatNatureRules.EstRelogement(iteration)
                     || MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RELOGEMENT;
                return DRMDematActualysCst.TypeMouvement.Mouvement;
            }
            else if (MvtComptaMatNatureRules.EstEntreeTravailAFaconEmbou(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.TRAVAIL_A_FACON_EMBOU;
                return DRMDematActualysCst.TypeMouvement.Embouteillage;
            }
            else if (MvtComptaMatNatureRules.EstEntreeTravailAFaconDistil(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.TRAVAIL_A_FACON_DISTIL;
                return DRMDematActualysCst.TypeMouvement.Distillation;
            }
            else if (DematerialisationActualysRules.EstEntreeTravailAFaconHorsEmbouDistil(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.TRAVAIL_A_FACON;
                return DRMDematActualysCst.TypeMouvement.Travail;
            }
            else if (DematerialisationActualysRules.EstReintegrationAvecCompensation(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CHANGEMENT_CATEGORIE_FISCALE;
                return DRMDematActualysCst.TypeMouvement.CRD;
            }
            else if (MvtComptaMatNatureRules.EstInventaireDouane(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.EXCEDENTS_INVENTAIRE;
                return DRMDematIntersudCst.TypeMouvement.Excedent;
            }
            else
            {
                // No rule matched: the iteration is marked Inconnu and the movement type is empty.
                iteration.CodeBalise = CodeBaliseEnum.Inconnu;
                return string.Empty;
            }
        }

        /// <summary>
        /// Est un achat ou un mouvement en entrée non saisi dans le menu divers et assimilé à un achat
        /// </summary>
        /// <param name="iteration">Iteration de la Balance</param>
        /// <returns>True si l'itération est un achat, un dévinage, ou un mouvement divers assimilé à un achat ou
        /// un mouvement en entrée non saisi dans le menu divers et assimilé à un achat</returns>
        private static bool EstAchat(DRMBalanceIterationBALAN iteration)
        {
            // True for a plain purchase, a Devinage movement, or a reintegration that has no
            // compensation and is not a relocation.
            return MvtComptaMatNatureRules.EstAchat(iteration)
                   || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Devinage), StringComparison.OrdinalIgnoreCase)
                   || (MvtComptaMatNatureRules.EstReintegration(iteration)
                       && !iteration.AvecCompensation
                       && !MvtComptaMatNatureRules.EstRelogement(iteration));
        }

        /// <summary>
        /// Est une manipulation ou un mouvement non saisi dans le menu divers et assimilé à une manipulation
        /// </summary>
        /// <param name="iteration">Iteration de la Balance</param>
        /// <returns>True si l'itération est une mise en bouteille 750cl, une décondi ou un mouvement non saisi dans le
        /// menu divers et assimilé à une manipulation</returns>
        private static bool EstManipulation(DRMBalanceIterationBALAN iteration)
        {
            // True for a commercial handling or bottle deconditioning nature, a bottling or
            // deconditioning of alcohol, or a miscellaneous movement classed as handling.
            return string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ManipulationCommerciale), StringComparison.OrdinalIgnoreCase)
                   || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DeconditionnementBouteille), StringComparison.OrdinalIgnoreCase)
                   || DematerialisationRules.EstMiseBtDecondiBtAlcool(iteration)
                   || MvtComptaMatNatureRules.EstMouvementDiversManipulation(iteration.NatureMvt);
        }

        /// <summary>
        /// Est un Liqueur ou un mouvement non saisi dans le menu divers et assimilé à un Liqueur
        /// </summary>
        /// <param name="iteration">Iteration de la Balance du VinAlc</param>
        /// <returns>True si l'itération est un Liqueur</returns>
        private static bool EstLiqueur(DRMBalanceIterationBALAN iteration)
        {
            // Only iterations with interprofession code VDL or VDL2 can be liqueurs, and even then
            // not when they count as a purchase or a reintegration with compensation.
            if (string.Equals(iteration.CodeInterprof, DRMDematIntersudCst.CodeInterprofession.VDL, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.CodeInterprof, DRMDematIntersudCst.CodeInterprofession.VDL2, StringComparison.OrdinalIgnoreCase))
            {
                return !EstAchat(iteration)
                       && !DematerialisationActualysRules.EstReintegrationAvecCompensation(iteration);
            }
            return false;
        }

        /// <summary>
        /// Donnerle type de mouvement pour une sortie en suspension de droit du VinAlc
        /// </summary>
        /// <param name="iteration">Itération de la Balance</param>
        /// <returns>Le type de mouvement</returns>
        private static string DonnerTypeMvtSortieSuspVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // Bulk sale wins first, except when the exit was entered with a movement document or
            // is a liqueur manufacture-and-sale; those go on to the later rules.
            if (EstSortieVrac(iteration) && !DematerialisationRules.EstSortieSaisieMetierAvecTitreMvt(iteration) &&
                !string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.LiqueurFabricationVente), StringComparison.OrdinalIgnoreCase))
            {
                iteration.CodeBalise = CodeBaliseEnum.VENTE_VRAC;
                return DRMDematActualysCst.TypeMouvement.VenteVrac;
            }
            else if (EstSortieVracParticulier(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.VENTE_VRAC_PARTICULIER;
                return DRMDematIntersudCst.TypeMouvement.VracPart;
            }
            else if (EstSortieVracDCA(iteration) && !DematerialisationRules.EstSortieSaisieMetierAvecTitreMvt(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.VENTE_VRAC_DCA;
                return DRMDematIntersudCst.TypeMouvement.VracDCA;
            }
            else if (EstVenteExport(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.VENTE_EXPORT;
                return DRMDematActualysCst.TypeMouvement.Export;
            }
            else if (EstVenteFacture(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.VENTE_ETIQUETEE;
                return DRMDematActualysCst.TypeMouvement.Factures;
            }
            else if (EstVenteFranceCRD(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.VENTE_ETIQUETEE_CRD;
                return DRMDematActualysCst.TypeMouvement.CRD;
            }
            else if (MvtComptaMatNatureRules.EstDegustation(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.DEGUSTATION;
                return DRMDematIntersudCst.TypeMouvement.Degustation;
            }
            else if (MvtComptaMatNatureRules.EstConsoFamiliale(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CONSOMMATION;
                return DRMDematActualysCst.TypeMouvement.Consommation;
            }
            else if (MvtComptaMatNatureRules.EstInventairePerteDouane(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.PERTES;
                return DRMDematActualysCst.TypeMouvement.Pertes;
            }
            else if (MvtComptaMatNatureRules.EstDeclassement(iteration) || MvtComptaMatNatureRules.EstPerteLies(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.DECLASSEMENT_SORTIE;
                return DRMDematActualysCst.TypeMouvement.Declassement;
            }
            else if (DematerialisationActualysRules.EstRepliChgtCompte(iteration))
            {
                if (EstMouvementReserveOC(iteration))
                {
                    iteration.CodeBalise = CodeBaliseEnum.RESERVE_OC_SORTIE;
                    return DRMDematActualysCst.TypeMouvement.ReserveOc;
                }
                else
                {
                    iteration.CodeBalise = CodeBaliseEnum.REPLI_SORTIE;
                    return DRMDematActualysCst.TypeMouvement.Repli;
                }
            }
            else if (EstSortieMutage(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.MUTAGE;
                return DRMDematActualysCst.TypeMouvement.Mutage;
            }
            else if (MvtComptaMatNatureRules.EstSortieMouvementVCI(iteration))
            {
                if (MvtComptaMatNatureRules.EstDestructionVCI(iteration))
                {
                    iteration.CodeBalise = CodeBaliseEnum.DESTRUCTION;
                    return DRMDematActualysCst.TypeMouvement.Autres;
                }
                else
                {
                    iteration.CodeBalise = CodeBaliseEnum.VCI_SORTIE;
                    return DRMDematActualysCst.TypeMouvement.VCI;
                }
            }
            else if (MvtComptaMatNatureRules.EstRelogement(iteration)
                     || MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RELOGEMENT_SORTIE;
                return DRMDematActualysCst.TypeMouvement.Mouvement;
            }
            else if (MvtComptaMatNatureRules.EstSortieTravailAFaconDistil(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.TRAVAIL_A_FACON_DISTIL_SORTIE;
                return DRMDematActualysCst.TypeMouvement.Distillation;
            }
            else if (MvtComptaMatNatureRules.EstSortieTravailAFaconEmbou(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.TRAVAIL_A_FACON_EMBOU_SORTIE;
                return DRMDematActualysCst.TypeMouvement.Embouteillage;
            }
            else if (DematerialisationActualysRules.EstSortieTravailAFaconHorsEmbouDistil(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.TRAVAIL_A_FACON_SORTIE;
                return DRMDematActualysCst.TypeMouvement.Travail;
            }
            else if (EstDestruction(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.DESTRUCTION;
                return DRMDematActualysCst.TypeMouvement.Autres;
            }
            else if (DematerialisationRules.EstMiseBtDecondiBtAlcool(iteration) ||
                     MvtComptaMatNatureRules.EstMouvementDiversManipulation(iteration.NatureMvt))
            {
                iteration.CodeBalise = CodeBaliseEnum.AUTRES_INTERNES;
                return DRMDematActualysCst.TypeMouvement.AutresInterne;
            }
            else
            {
                iteration.CodeBalise = CodeBaliseEnum.Inconnu;
                return string.Empty;
            }
        }

        /// <summary>
        /// Est-ce que le VinAlc a été vendu par l'entrepositaire du compte C au destinaire du mouvement
        /// </summary>
        /// <param name="iteration">Iteration de la Balance</param>
        /// <returns>True si l'itération est une vente de vrac autre que divers vente de vrac ou assimilable à une
        /// vente de vrac</returns>
        private static bool EstSortieVrac(DRMBalanceIterationBALAN iteration)
        {
            // Only the Vrac circulation mode qualifies. Within it, the taxation country must be
            // blank or France, and relocations and destructions are excluded so that their own
            // rules can tag them later.
            if (Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.Vrac))
            {
                return (StringHelperGc.IsNullOrEmptyWithTrim(iteration.PaysTaxation) || PaysRules.EstCodeIsoFrance(iteration.PaysTaxation)) &&
                       !MvtComptaMatNatureRules.EstRelogement(iteration) &&
                       !EstDestruction(iteration);
            }

            return false;
        }

        /// <summary>
        /// Est-ce que le VinAlc a été vendu par l'entrepositaire à un particulier
        /// </summary>
        /// <param name="iteration">Iteration de la Balance</param>
        /// <returns>True si l'itération est une vente particulier ou assimilable à une vente vrac particulier</returns>
        private static bool EstSortieVracParticulier(DRMBalanceIterationBALAN iteration)
        {
            // Requires all four conditions at once: taxable exit, private-consumption mode, a
            // fiscal state other than SousCRD, and a bulk container type.
            return string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) && Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.ConsommationParticulier)
                   && !string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase)
                   && string.Equals(iteration.TypeContenant, EnumHelper.GetDataValue(ParametreCst.TypeContenant.Vrac), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Est-ce que le VinAlc a été vendu en mode DCA ou de vrac en mode non taxable
        /// </summary>
        /// <param name="iteration">Iteration de la Balance</param>
        /// <returns>True si l'itération est une vente DCA ou en vrac en sortie non taxable</returns>
        private static bool EstSortieVracDCA(DRMBalanceIterationBALAN iteration)
        {
            // DCA mode combined with a non-taxable exit; the fiscal state and container are not
            // checked.
            return Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.Dca) &&
                   string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Es-ce que le VinAlc a été vendu à dans le cadre d'une vente vers l'export
        /// </summary>
        /// <param name="iteration">Iteration de la Balance</param>
        /// <returns>True si l'itération est une vente de vrac vers un pays d'export, en comportant la balise BALAN.PaysTaxation</returns>
        private static bool EstVenteExport(DRMBalanceIterationBALAN iteration)
        {
            // Bulk mode, a non-blank taxation country that is not France, a non-taxable exit, and
            // neither a relocation nor a destruction. A taxable foreign bulk exit therefore is not
            // an export and falls through to the later rules.
            return Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.Vrac) &&
                   !StringHelperGc.IsNullOrEmptyWithTrim(iteration.PaysTaxation) && !PaysRules.EstCodeIsoFrance(iteration.PaysTaxation) &&
                   string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase) &&
                   !MvtComptaMatNatureRules.EstRelogement(iteration) &&
                   !EstDestruction(iteration) &&
                   !StringHelperGc.IsNullOrEmptyWithTrim(iteration.PaysTaxation);
        }

        /// <summary>
        /// Est-ce que le VinAlc a été vendu en mode facture, en mode vrac particulier, en mode DCA non taxable et l'état fiscal du lot est SOUS CRD, ou en mode enlèvement douanier
        /// </summary>
        /// <param name="iteration">Iteration de la Balance</param>
        /// <returns>True si l'itération est une vente facture ou assimilable à une vente facture</returns>
        private static bool EstVenteFacture(DRMBalanceIterationBALAN iteration)
        {
            // Private-consumption or invoice mode, taxable, outside SousCRD, and not already a
            // private bulk sale. For example, a taxable private sale in bottles qualifies, while
            // the same sale in bulk containers is tagged VENTE_VRAC_PARTICULIER.
            if (Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.ConsommationParticulier)
                || Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.Facture))
            {
                return string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase)
                       && !string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase) && !EstSortieVracParticulier(iteration);
            }

            return false;
        }

        /// <summary>
        /// Est-ce que le VinAlc a été vendu en mode facture non taxable et avec CRD et/ou en mode vrac non taxable avec l'état fiscal SOUS CRD et une capsule sur le bordereau
        /// </summary>
        /// <param name="iteration">Iteration de la Balance</param>
        /// <returns>True si l'itération est une vente France avec ou sans CRD</returns>
        private static bool EstVenteFranceCRD(DRMBalanceIterationBALAN iteration)
        {
            // && binds tighter than ||, so the expression is true in two cases: CRD or invoice
            // mode with a taxable SousCRD exit, or, in any circulation mode, a non-taxable SousCRD
            // exit that carries a capsule.
            return (Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.CRD)
                    || Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.Facture))
                   && (string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase)
                       && string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                   || (string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase)
                       && string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase)
                       && Equals(iteration.TypeCapsule, ParametreCst.TypeCapsuleEnum.CAPSULE));
        }

        /// <summary>
        /// Est-ce que le VinAlc a du être mutagé
        /// </summary>
        /// <param name="iteration">Iteration de la Balance</param>
        /// <returns>True si la nature du mouvement est le mutage</returns>
        private static bool EstSortieMutage(DRMBalanceIterationBALAN iteration)
        {
            // Case-insensitive match on the Mutage nature only.
            return string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Mutage), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Controle si un mouvement est une destruction ou pas
        /// </summary>
        /// <param name="iteration">DRMBalanceIterationBALAN</param>
        /// <returns>True si le mouvement est une destruction, False sinon</returns>
        private static bool EstDestruction(DRMBalanceIterationBALAN iteration)
        {
            // && binds tighter than ||, so the result is true for a distillation, for bulk mode
            // combined with Distillerie set to yes, or for any iteration whose ProduitDerive is
            // not null.
            return MvtComptaMatNatureRules.EstDistillation(iteration) || Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.Vrac)
                   && string.Equals(iteration.Distillerie, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) || iteration.ProduitDerive != null;
        }

        /// <summary>
        /// Est ce que le mouvement est un mouvement de réserve OC ou non
        /// </summary>
        /// <param name="iteration">DRMBalanceIterationBALAN</param>
        /// <returns>True si le mouvement est un mouvement de réserve OC, False sinon</returns>
        private static bool EstMouvementReserveOC(DRMBalanceIterationBALAN iteration)
        {
            // Both conditions are needed: an account change alone is a plain fold-back (REPLI) for
            // the callers.
            return MvtComptaMatNatureRules.EstChangementCompte(iteration) && iteration.InaoAppellationCode ==
                   480;
        }

        /// <summary>
        /// Donner le type de mouvement pour une entrée en acquitée du VinAlc
        /// </summary>
        /// <param name="iteration">Itération de la Balance</param>
        /// <returns>Le type de mouvement</returns>
        private static string DonnerTypeMvtEntreeAcqVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // Duty-paid entries: only a purchase gets its own tag.
            if (MvtComptaMatNatureRules.EstAchat(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.ACHAT_ACQUITTE;
                return DRMDematActualysCst.TypeMouvement.Achat;
            }
            else if (MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                // A relocation entered among the miscellaneous movements is left untagged, with an
                // Inconnu tag and an empty type, instead of being reported as a duty-paid
                // relocation.
                iteration.CodeBalise = CodeBaliseEnum.Inconnu;
                return string.Empty;
            }
            else
            {
                // Every other duty-paid entry is reported as a duty-paid relocation with the
                // Autres type.
                iteration.CodeBalise = CodeBaliseEnum.RELOGEMENT_ACQUITTE_NON_SUSP;
                return DRMDematActualysCst.TypeMouvement.Autres;
            }
        }

        /// <summary>
        /// Donner le type de mouvement pour une sortie en accquitée du VinAlc
        /// </summary>
        /// <param name="iteration">Itération de la Balance</param>
        /// <returns>Le type de mouvement</returns>
        private static string DonnerTypeMvtSortieAcqVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // Duty-paid exits: a sale is tagged CRD_COMPTES and a reintegration REPLACEMENT,
            // checked in that order.
            if (MvtComptaMatNatureRules.EstVente(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.CRD_COMPTES;
                return DRMDematActualysCst.TypeMouvement.CRD;
            }
            else if (MvtComptaMatNatureRules.EstReintegration(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.REPLACEMENT;
                return DRMDematActualysCst.TypeMouvement.Replacement;
            }
            else if (MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                // As for entries, a relocation entered among the miscellaneous movements gets an
                // Inconnu tag and an empty type.
                iteration.CodeBalise = CodeBaliseEnum.Inconnu;
                return string.Empty;
            }
            else
            {
                // Every remaining duty-paid exit is reported as a duty-paid relocation exit with
                // the Autres type.
                iteration.CodeBalise = CodeBaliseEnum.RELOGEMENT_ACQUITTE_NON_SUSP_SORTIE;
                return DRMDematActualysCst.TypeMouvement.Autres;
            }
        }

        #endregion
    }
}
