/*
 * Turns a fiscal label code, a colour code and a country into a label identifier through two
 * levels of dispatch. DonnerLibelleCielId, the public entry, first looks the label up in a table
 * of still, sparkling and foreign wine labels. Those handlers branch on the colour, then on
 * whether the country counts as France, is accepted by PaysRules.EstPaysUE, or neither. Labels
 * missing from that table are looked up in a table of beer and other alcohol labels, whose
 * handlers ignore colour and country and return a label code. Each lookup table is built anew on
 * every call and nothing is kept between calls. Unknown labels, and foreign-wine labels paired
 * with France or a null country, yield null.
 */
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Static and stateless: the only outside input apart from the arguments is DateTime.Now, which
    /// the wine helpers hand to PaysRules.EstPaysUE.
    /// </summary>
    public static class LibelleCielRules
    {
        /// <summary>
        /// A null pays counts as France. So a caller that has no country gets the French codes from
        /// the wine helpers and null from the foreign-wine helpers, and never reaches
        /// PaysRules.EstPaysUE with null.
        /// </summary>
        private static bool EstPaysFrance(Pays pays)
        {
            // The Id comparison ignores letter case. A pays whose Id is null is not France,
            // because the static string.Equals returns false on null instead of throwing.
            return pays == null || string.Equals(pays.Id, CommonCst.Pays.France, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Colour dispatch for still AOP wine. The switch compares exactly and is case-sensitive,
        /// so "rouge", "Rouge", an empty string or a null colour all fall to the default branch and
        /// get an AUTRES code rather than an error. Every wine category below repeats this four-way
        /// colour split.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleAOP(string couleurId, Pays pays)
        {
            switch (couleurId)
            {
                case "ROUGE":
                    return DonnerLibelleCielIdPourVinTranquilleAOPRouge(pays);
                case "ROSE":
                    return DonnerLibelleCielIdPourVinTranquilleAOPRose(pays);
                case "BLANC":
                    return DonnerLibelleCielIdPourVinTranquilleAOPBlanc(pays);
                default:
                    return DonnerLibelleCielIdPourVinTranquilleAOPAutres(pays);
            }
        }

        /// <summary>
        /// Only the French result keeps the AOP marker. A non-French pays gets VT_UE_AUTRES or
        /// VT_HUE_AUTRES, the same codes the IGP and both sans-IG categories give for an unlisted
        /// colour.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleAOPAutres(Pays pays)
        {
            // France is tested before the EU check, and that order matters: a null pays returns
            // here and is never passed to PaysRules.EstPaysUE.
            if (EstPaysFrance(pays)) { return "VT_FR_AOP_AUTRES"; }
            // Only non-French countries reach this check. It receives the current clock time, so
            // if the EU test depends on the date, the same pays can map to a different code
            // depending on when the call is made.
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_AUTRES"; }
            // A pays that is neither French nor accepted by PaysRules.EstPaysUE gets the HUE code.
            return "VT_HUE_AUTRES";
        }

        /// <summary>
        /// For a French or null pays this gives VT_FR_AOP_BLANC. A non-French pays accepted by
        /// PaysRules.EstPaysUE gives VT_UE_BLANC, the same code the IGP and sans-IG still-wine
        /// categories produce for white.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleAOPBlanc(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VT_FR_AOP_BLANC"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_BLANC"; }
            return "VT_HUE_BLANC";
        }

        /// <summary>
        /// Same three-tier order as the other colour helpers: French AOP code first, then the
        /// shared UE rosé code, then the shared HUE rosé code.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleAOPRose(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VT_FR_AOP_ROSE"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_ROSE"; }
            return "VT_HUE_ROSE";
        }

        /// <summary>
        /// Same three-tier order; only VT_FR_AOP_ROUGE is specific to the AOP category.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleAOPRouge(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VT_FR_AOP_ROUGE"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_ROUGE"; }
            return "VT_HUE_ROUGE";
        }

        /// <summary>
        /// IGP counterpart of the AOP colour dispatch with the same exact-case rules. Only the
        /// French results differ, using FR_IGP instead of FR_AOP.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleIGP(string couleurId, Pays pays)
        {
            switch (couleurId)
            {
                case "ROUGE":
                    return DonnerLibelleCielIdPourVinTranquilleIGPRouge(pays);
                case "ROSE":
                    return DonnerLibelleCielIdPourVinTranquilleIGPRose(pays);
                case "BLANC":
                    return DonnerLibelleCielIdPourVinTranquilleIGPBlanc(pays);
                default:
                    return DonnerLibelleCielIdPourVinTranquilleIGPAutres(pays);
            }
        }

        /// <summary>
        /// Example: a null pays with an unlisted colour returns VT_FR_IGP_AUTRES, because null
        /// counts as France.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleIGPAutres(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VT_FR_IGP_AUTRES"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_AUTRES"; }
            return "VT_HUE_AUTRES";
        }

        /// <summary>
        /// Three-tier country order as in every wine colour helper.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleIGPBlanc(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VT_FR_IGP_BLANC"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_BLANC"; }
            return "VT_HUE_BLANC";
        }

        /// <summary>
        /// Three-tier country order; the UE and HUE results are shared with the other still
        /// categories.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleIGPRose(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VT_FR_IGP_ROSE"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_ROSE"; }
            return "VT_HUE_ROSE";
        }

        /// <summary>
        /// Three-tier country order; VT_FR_IGP_ROUGE is the only IGP-specific result.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleIGPRouge(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VT_FR_IGP_ROUGE"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_ROUGE"; }
            return "VT_HUE_ROUGE";
        }

        /// <summary>
        /// Colour dispatch for the sans-IG cépage still category. The white branch calls the helper
        /// spelled DonnerLibelleCieldIdPourVinTranquilleSansIGCepageBlanc, so a rename must update
        /// both places.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleSansIGCepage(string couleurId, Pays pays)
        {
            switch (couleurId)
            {
                case "ROUGE":
                    return DonnerLibelleCielIdPourVinTranquilleSansIGCepageRouge(pays);
                case "ROSE":
                    return DonnerLibelleCielIdPourVinTranquilleSansIGCepageRose(pays);
                case "BLANC":
                    return DonnerLibelleCieldIdPourVinTranquilleSansIGCepageBlanc(pays);
                default:
                    return DonnerLibelleCielIdPourVinTranquilleSansIGCepageAutres(pays);
            }
        }

        /// <summary>
        /// The French sans-IG cépage codes end in _CEP, e.g. VT_FR_SANS_IG_AUTRES_CEP. That suffix
        /// is the only thing separating them from the codes returned by
        /// DonnerLibelleCielIdPourVinTranquilleSansIGAutresCouleurs.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleSansIGCepageAutres(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VT_FR_SANS_IG_AUTRES_CEP"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_AUTRES"; }
            return "VT_HUE_AUTRES";
        }

        /// <summary>
        /// For a French or null pays this returns VT_FR_SANS_IG_BLANC_CEP. Otherwise it returns the
        /// shared UE or HUE white code.
        /// </summary>
        private static string DonnerLibelleCieldIdPourVinTranquilleSansIGCepageBlanc(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VT_FR_SANS_IG_BLANC_CEP"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_BLANC"; }
            return "VT_HUE_BLANC";
        }

        /// <summary>
        /// Same three-tier order; only the French code carries the _CEP suffix.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleSansIGCepageRose(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VT_FR_SANS_IG_ROSE_CEP"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_ROSE"; }
            return "VT_HUE_ROSE";
        }

        /// <summary>
        /// Same three-tier order; the non-French results are identical to the AOP and IGP red
        /// codes.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleSansIGCepageRouge(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VT_FR_SANS_IG_ROUGE_CEP"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_ROUGE"; }
            return "VT_HUE_ROUGE";
        }

        /// <summary>
        /// Colour dispatch for the sans-IG autres still category. Its default helper is named
        /// DonnerLibelleCielIdPourVinTranquilleSansIGAutresCouleurs, not ...Autres, because
        /// "Autres" already belongs to the category name.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleSansIGAutres(string couleurId, Pays pays)
        {
            switch (couleurId)
            {
                case "ROUGE":
                    return DonnerLibelleCielIdPourVinTranquilleSansIGAutresRouge(pays);
                case "ROSE":
                    return DonnerLibelleCielIdPourVinTranquilleSansIGAutresRose(pays);
                case "BLANC":
                    return DonnerLibelleCielIdPourVinTranquilleSansIGAutresBlanc(pays);
                default:
                    return DonnerLibelleCielIdPourVinTranquilleSansIGAutresCouleurs(pays);
            }
        }

        /// <summary>
        /// French codes here have no _CEP suffix, which keeps them distinct from the sans-IG cépage
        /// codes.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleSansIGAutresCouleurs(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VT_FR_SANS_IG_AUTRES"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_AUTRES"; }
            return "VT_HUE_AUTRES";
        }

        /// <summary>
        /// Three-tier country order with VT_FR_SANS_IG_BLANC for a French or null pays.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleSansIGAutresBlanc(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VT_FR_SANS_IG_BLANC"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_BLANC"; }
            return "VT_HUE_BLANC";
        }

        /// <summary>
        /// Three-tier country order with VT_FR_SANS_IG_ROSE for a French or null pays.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleSansIGAutresRose(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VT_FR_SANS_IG_ROSE"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_ROSE"; }
            return "VT_HUE_ROSE";
        }

        /// <summary>
        /// Three-tier country order with VT_FR_SANS_IG_ROUGE for a French or null pays.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleSansIGAutresRouge(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VT_FR_SANS_IG_ROUGE"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_ROUGE"; }
            return "VT_HUE_ROUGE";
        }

        /// <summary>
        /// Second-level dispatch for still wines: the label picks one of four colour handlers.
        /// DonnerLibelleCielId sends only the four VT category keys here, and this table holds the
        /// same four, so on that path the lookup always succeeds and the null return covers only
        /// direct calls with other labels.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquille(string dematLibelleFiscal, string couleurId, Pays pays)
        {
            Func<string, Pays, string> lambdaCalculLibelleCiel;
            // The lookup uses the dictionary's default, case-sensitive comparer, unlike the
            // OrdinalIgnoreCase comparisons in the sparkling and foreign branches. A null label
            // would throw ArgumentNullException here, but DonnerLibelleCielId throws for it first.
            if (DonnerDictionnaireRepartitionVinTranquille().TryGetValue(dematLibelleFiscal, out lambdaCalculLibelleCiel))
            {
                // Colour and pays are passed through unchanged. The label is not forwarded because
                // each handler in this table serves exactly one label.
                return lambdaCalculLibelleCiel(couleurId, pays);
            }
            return null;
        }

        /// <summary>
        /// A new dictionary is built on every call, so each still-wine lookup allocates it again.
        /// The collection initializer calls Add, so the four constants must have distinct values or
        /// construction throws ArgumentException. A new still category needs an entry both here and
        /// in DonnerDictionnaireRepartitionVins, or DonnerLibelleCielId never reaches it.
        /// </summary>
        private static Dictionary<string, Func<string, Pays, string>> DonnerDictionnaireRepartitionVinTranquille() =>
            new Dictionary<string, Func<string, Pays, string>>
            {
                { VinAlcLibelleFiscauxCst.VTIGAOP, DonnerLibelleCielIdPourVinTranquilleAOP },
                { VinAlcLibelleFiscauxCst.VTIGIGP, DonnerLibelleCielIdPourVinTranquilleIGP },
                { VinAlcLibelleFiscauxCst.VTSANSIGCEPAGE, DonnerLibelleCielIdPourVinTranquilleSansIGCepage },
                { VinAlcLibelleFiscauxCst.VTSANSIGAUTRES, DonnerLibelleCielIdPourVinTranquilleSansIGAutres },
            };

        /// <summary>
        /// Sparkling AOP colour dispatch. Same exact-case switch and per-colour helpers as the
        /// still AOP branch, but with VM_ codes.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinMousseuxAOP(string couleurId, Pays pays)
        {
            switch (couleurId)
            {
                case "ROUGE":
                    return DonnerLibelleCielIdPourVinMousseuxAOPRouge(pays);
                case "ROSE":
                    return DonnerLibelleCielIdPourVinMousseuxAOPRose(pays);
                case "BLANC":
                    return DonnerLibelleCielIdPourVinMousseuxAOPBlanc(pays);
                default:
                    return DonnerLibelleCielIdPourVinMousseuxAOPAutres(pays);
            }
        }

        /// <summary>
        /// Three-tier country order: French AOP code, then the shared VM_UE_AUTRES, then
        /// VM_HUE_AUTRES.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinMousseuxAOPAutres(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VM_FR_AOP_AUTRES"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_AUTRES"; }
            return "VM_HUE_AUTRES";
        }

        /// <summary>
        /// For a French or null pays this returns VM_FR_AOP_BLANC. Otherwise it returns the VM
        /// white code shared by all sparkling categories.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinMousseuxAOPBlanc(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VM_FR_AOP_BLANC"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_BLANC"; }
            return "VM_HUE_BLANC";
        }

        /// <summary>
        /// Same three-tier order for rosé sparkling AOP.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinMousseuxAOPRose(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VM_FR_AOP_ROSE"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_ROSE"; }
            return "VM_HUE_ROSE";
        }

        /// <summary>
        /// Same three-tier order for red sparkling AOP.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinMousseuxAOPRouge(Pays pays)
        {
            if (EstPaysFrance(pays)) { return "VM_FR_AOP_ROUGE"; }
            if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_ROUGE"; }
            return "VM_HUE_ROUGE";
        }

        /// <summary>
        /// Sparkling IGP writes the country check inline in each case instead of calling per-colour
        /// helpers; the results follow the same three tiers. Example: "ROSE" with a null pays
        /// returns VM_FR_IGP_ROSE, because null counts as France.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinMousseuxIGP(string couleurId, Pays pays)
        {
            switch (couleurId)
            {
                case "ROUGE":
                    // Each case returns on every path, so no branch needs a break and none can run
                    // into the next.
                    if (EstPaysFrance(pays)) { return "VM_FR_IGP_ROUGE"; }
                    if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_ROUGE"; }
                    return "VM_HUE_ROUGE";
                case "ROSE":
                    if (EstPaysFrance(pays)) { return "VM_FR_IGP_ROSE"; }
                    if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_ROSE"; }
                    return "VM_HUE_ROSE";
                case "BLANC":
                    if (EstPaysFrance(pays)) { return "VM_FR_IGP_BLANC"; }
                    if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_BLANC"; }
                    return "VM_HUE_BLANC";
                default:
                    // Default branch: any colour other than the three exact codes, null included,
                    // lands here.
                    if (EstPaysFrance(pays)) { return "VM_FR_IGP_AUTRES"; }
                    if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_AUTRES"; }
                    return "VM_HUE_AUTRES";
            }
        }

        /// <summary>
        /// Sparkling sans-IG cépage, inline like IGP. French codes end in _CEP and non-French codes
        /// are the shared VM_UE_ and VM_HUE_ ones. For example, "BLANC" with a non-French pays
        /// rejected by PaysRules.EstPaysUE gives VM_HUE_BLANC.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinMousseuxSansIGCepage(string couleurId, Pays pays)
        {
            switch (couleurId)
            {
                case "ROUGE":
                    if (EstPaysFrance(pays)) { return "VM_FR_SANS_IG_ROUGE_CEP"; }
                    if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_ROUGE"; }
                    return "VM_HUE_ROUGE";
                case "ROSE":
                    if (EstPaysFrance(pays)) { return "VM_FR_SANS_IG_ROSE_CEP"; }
                    if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_ROSE"; }
                    return "VM_HUE_ROSE";
                case "BLANC":
                    if (EstPaysFrance(pays)) { return "VM_FR_SANS_IG_BLANC_CEP"; }
                    if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_BLANC"; }
                    return "VM_HUE_BLANC";
                default:
                    if (EstPaysFrance(pays)) { return "VM_FR_SANS_IG_AUTRES_CEP"; }
                    if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_AUTRES"; }
                    return "VM_HUE_AUTRES";
            }
        }

        /// <summary>
        /// Sparkling sans-IG autres, inline like IGP. Its French codes have no _CEP suffix, which
        /// separates them from the cépage category.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinMousseuxSansIGAutres(string couleurId, Pays pays)
        {
            switch (couleurId)
            {
                case "ROUGE":
                    if (EstPaysFrance(pays)) { return "VM_FR_SANS_IG_ROUGE"; }
                    if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_ROUGE"; }
                    return "VM_HUE_ROUGE";
                case "ROSE":
                    if (EstPaysFrance(pays)) { return "VM_FR_SANS_IG_ROSE"; }
                    if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_ROSE"; }
                    return "VM_HUE_ROSE";
                case "BLANC":
                    if (EstPaysFrance(pays)) { return "VM_FR_SANS_IG_BLANC"; }
                    if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_BLANC"; }
                    return "VM_HUE_BLANC";
                default:
                    if (EstPaysFrance(pays)) { return "VM_FR_SANS_IG_AUTRES"; }
                    if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_AUTRES"; }
                    return "VM_HUE_AUTRES";
            }
        }

        /// <summary>
        /// Unlike the still-wine branch, this one picks the category with an if chain of
        /// OrdinalIgnoreCase comparisons, so letter case is tolerated on direct use. Through
        /// DonnerLibelleCielId the label has already matched a key exactly. A null label matches
        /// nothing and returns null without throwing.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinMousseux(string dematLibelleFiscal, string couleurId, Pays pays)
        {
            if (string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VMIGAOP, StringComparison.OrdinalIgnoreCase))
            {
                return DonnerLibelleCielIdPourVinMousseuxAOP(couleurId, pays);
            }
            else if (string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VMIGIGP, StringComparison.OrdinalIgnoreCase))
            {
                return DonnerLibelleCielIdPourVinMousseuxIGP(couleurId, pays);
            }
            else if (string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VMSANSIGCEPAGE, StringComparison.OrdinalIgnoreCase))
            {
                return DonnerLibelleCielIdPourVinMousseuxSansIGCepage(couleurId, pays);
            }
            else if (string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VMSANSIGAUTRES, StringComparison.OrdinalIgnoreCase))
            {
                return DonnerLibelleCielIdPourVinMousseuxSansIGAutres(couleurId, pays);
            }
            // Reached only for a label that is none of the four VM category codes, which
            // DonnerLibelleCielId never sends here.
            return null;
        }

        /// <summary>
        /// Foreign still wine returns only UE or HUE codes, never FR ones, because a French or null
        /// pays is filtered out before the colour switch.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinTranquilleEtranger(string couleurId, Pays pays)
        {
            // France ne peut pas importer
            if (!EstPaysFrance(pays))
            {
                // Exact-case colour switch as in the other branches. For example, "BLANC" with a
                // pays accepted by PaysRules.EstPaysUE gives VT_UE_BLANC, otherwise VT_HUE_BLANC.
                switch (couleurId)
                {
                    case "ROUGE":
                        if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_ROUGE"; }
                        return "VT_HUE_ROUGE";
                    case "ROSE":
                        if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_ROSE"; }
                        return "VT_HUE_ROSE";
                    case "BLANC":
                        if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_BLANC"; }
                        return "VT_HUE_BLANC";
                    default:
                        if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VT_UE_AUTRES"; }
                        return "VT_HUE_AUTRES";
                }
            }
            // A French or null pays ends here with null, and DonnerLibelleCielId returns that null
            // to its caller unchanged.
            return null;
        }

        /// <summary>
        /// Sparkling counterpart of the foreign still-wine helper, returning VM_UE_ or VM_HUE_
        /// codes and null for a French or null pays.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinMousseuxEtranger(string couleurId, Pays pays)
        {
            // France ne peut pas importer
            if (!EstPaysFrance(pays))
            {
                // Unlisted colours, null included, fall to the AUTRES codes.
                switch (couleurId)
                {
                    case "ROUGE":
                        if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_ROUGE"; }
                        return "VM_HUE_ROUGE";
                    case "ROSE":
                        if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_ROSE"; }
                        return "VM_HUE_ROSE";
                    case "BLANC":
                        if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_BLANC"; }
                        return "VM_HUE_BLANC";
                    default:
                        if (PaysRules.EstPaysUE(pays, DateTime.Now)) { return "VM_UE_AUTRES"; }
                        return "VM_HUE_AUTRES";
                }
            }
            // Null for a French or null pays, as in the still-wine version.
            return null;
        }

        /// <summary>
        /// VTETRANGERS and VMETRANGERS both map to this method in
        /// DonnerDictionnaireRepartitionVins, so the label is compared again to pick the still or
        /// sparkling helper. Comparisons ignore case, and any other label returns null.
        /// </summary>
        private static string DonnerLibelleCielIdPourVinEtranger(string dematLibelleFiscal, string couleurId, Pays pays)
        {
            if (string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VTETRANGERS, StringComparison.OrdinalIgnoreCase))
            {
                return DonnerLibelleCielIdPourVinTranquilleEtranger(couleurId, pays);
            }
            else if (string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VMETRANGERS, StringComparison.OrdinalIgnoreCase))
            {
                return DonnerLibelleCielIdPourVinMousseuxEtranger(couleurId, pays);
            }
            return null;
        }

        /// <summary>
        /// Returns the label itself when it is one of the listed codes, so colour and country play
        /// no part. The list matches the keys mapped to this method in
        /// DonnerDictionnaireRepartitionBieresEtAutres; a key added there but not here would come
        /// back as null. Premix wine codes such as VT_SANS_IG_CEPAGE_PREMIX are in this list, so
        /// they bypass the colour and country rules of the wine branches.
        /// </summary>
        private static string DonnerLibelleCielIdPourAutreAlcool(string dematLibelleFiscal)
        {
            // These comparisons ignore case, but through DonnerLibelleCielId the label already
            // equals a key exactly, so on that path one of them always matches.
            if (string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.BOISSONS_FERMENTEES_AUTRES, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.BOISSONS_FERMENTEES_AUTRES_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.CIDRES_INF_8_5, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.POIRES_INF_8_5, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.HYDROMELS_INF_8_5, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.HYDROMELS_INF_8_5_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.HYDROMELS_INF_8_5_PREMIX_DOM, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.PETILLANTS_INF_8_5, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.PETILLANTS_INF_8_5_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.PETILLANTS_INF_8_5_PREMIX_DOM, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VDNVDLAOPSUP18, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VDNVDLAOPINF18, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.AUTRES_PI_SUP_18, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.AUTRES_PI_INF_18, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.AUTRES_PI_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.RHUM_TRADITIONNEL_DOM_CONTINGENT_FISCAL, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.RHUM_TRADITIONNEL_DOM_HORS_CONTINGENT_FISCAL, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.RHUM_TIERS_ET_AUTRES, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_SUP_18, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_INF_18, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.RHUM_GUADELOUPE, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.RHUM_MARTINIQUE, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.RHUM_GUYANE, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.RHUM_REUNION, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUADELOUPE_SUP_18, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUADELOUPE_INF_18, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUADELOUPE_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_MARTINIQUE_SUP_18, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_MARTINIQUE_INF_18, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_MARTINIQUE_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUYANE_SUP_18, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUYANE_INF_18, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUYANE_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_REUNION_SUP_18, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_REUNION_INF_18, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_REUNION_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_SUP_18, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_INF_18, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VT_SANS_IG_CEPAGE_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VT_SANS_IG_AUTRES_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VM_SANS_IG_CEPAGE_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VM_SANS_IG_AUTRES_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VT_ETRANGERS_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VM_ETRANGERS_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VT_SANS_IG_CEPAGE_PREMIX_DOM, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VT_SANS_IG_AUTRES_PREMIX_DOM, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VM_SANS_IG_CEPAGE_PREMIX_DOM, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VM_SANS_IG_AUTRES_PREMIX_DOM, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VT_ETRANGERS_PREMIX_DOM, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.VM_ETRANGERS_PREMIX_DOM, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_SUP_18_HORS_CSS, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_SUP_18_HORS_CSS, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.AUTRES_PI_SUP_18_HORS_CSS, StringComparison.OrdinalIgnoreCase))
            {
                // Returns the argument rather than the constant. On the dispatcher path the two
                // are identical because the dictionary match was exact.
                return dematLibelleFiscal;
            }
            // Only a direct call with an unlisted or null label gets here.
            return null;
        }

        /// <summary>
        /// The wine table is consulted first and the beer and other table second; a label in
        /// neither returns null. A null label makes the first TryGetValue throw
        /// ArgumentNullException, since Dictionary rejects null keys. Example: VMIGIGP, "ROUGE" and
        /// a null pays go to DonnerLibelleCielIdPourVinMousseux, then to
        /// DonnerLibelleCielIdPourVinMousseuxIGP, and return VM_FR_IGP_ROUGE.
        /// </summary>
        public static string DonnerLibelleCielId(string dematLibelleFiscal, string couleurId, Pays pays)
        {
            Func<string, string, Pays, string> lambdaCalculLibelleCiel;
            // The label is passed to the handler again because several keys share one handler, and
            // the handler uses it to pick the category.
            if (DonnerDictionnaireRepartitionVins().TryGetValue(dematLibelleFiscal, out lambdaCalculLibelleCiel))
            {
                return lambdaCalculLibelleCiel(dematLibelleFiscal, couleurId, pays);
            }
            Func<string, string> lambdaCalculLibelleCielBieresEtAutres;
            // Reached only for labels absent from the wine table. These handlers take the label
            // alone, so colour and pays are dropped.
            if (DonnerDictionnaireRepartitionBieresEtAutres().TryGetValue(dematLibelleFiscal, out lambdaCalculLibelleCielBieresEtAutres))
            {
                return lambdaCalculLibelleCielBieresEtAutres(dematLibelleFiscal);
            }
            // An unknown label yields null rather than an exception, so callers must check for
            // null.
            return null;
        }

        /// <summary>
        /// Ten keys, three handlers: four still categories share
        /// DonnerLibelleCielIdPourVinTranquille, four sparkling share
        /// DonnerLibelleCielIdPourVinMousseux, and two foreign share
        /// DonnerLibelleCielIdPourVinEtranger. The table is rebuilt on every call. Because this
        /// table is checked first, a key placed in both tables would only ever be handled here.
        /// </summary>
        private static Dictionary<string, Func<string, string, Pays, string>> DonnerDictionnaireRepartitionVins() =>
            new Dictionary<string, Func<string, string, Pays, string>>
            {
                { VinAlcLibelleFiscauxCst.VTIGAOP, DonnerLibelleCielIdPourVinTranquille },
                { VinAlcLibelleFiscauxCst.VTIGIGP, DonnerLibelleCielIdPourVinTranquille },
                { VinAlcLibelleFiscauxCst.VTSANSIGCEPAGE, DonnerLibelleCielIdPourVinTranquille },
                { VinAlcLibelleFiscauxCst.VTSANSIGAUTRES, DonnerLibelleCielIdPourVinTranquille },
                { VinAlcLibelleFiscauxCst.VMIGAOP, DonnerLibelleCielIdPourVinMousseux },
                { VinAlcLibelleFiscauxCst.VMIGIGP, DonnerLibelleCielIdPourVinMousseux },
                { VinAlcLibelleFiscauxCst.VMSANSIGCEPAGE, DonnerLibelleCielIdPourVinMousseux },
                { VinAlcLibelleFiscauxCst.VMSANSIGAUTRES, DonnerLibelleCielIdPourVinMousseux },
                { VinAlcLibelleFiscauxCst.VTETRANGERS, DonnerLibelleCielIdPourVinEtranger },
                { VinAlcLibelleFiscauxCst.VMETRANGERS, DonnerLibelleCielIdPourVinEtranger },
            };

        /// <summary>
        /// The nine beer keys go to DonnerLibelleCielIdBieres, which folds several of them into one
        /// code. All other keys go to DonnerLibelleCielIdPourAutreAlcool, which returns the key
        /// itself. Construction throws on a duplicate key value, and the table is rebuilt on every
        /// call.
        /// </summary>
        private static Dictionary<string, Func<string, string>> DonnerDictionnaireRepartitionBieresEtAutres() =>
            new Dictionary<string, Func<string, string>>
            {
                { VinAlcLibelleFiscauxCst.BIERE_INF_2_8, DonnerLibelleCielIdBieres },
                { VinAlcLibelleFiscauxCst.BIERE_INF_2_8_PREMIX, DonnerLibelleCielIdBieres },
                { VinAlcLibelleFiscauxCst.BIERE_SUP_18_BRASSERIE_TAUX_NORMAL, DonnerLibelleCielIdBieres },
                { VinAlcLibelleFiscauxCst.BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL, DonnerLibelleCielIdBieres },
                { VinAlcLibelleFiscauxCst.BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL_PREMIX, DonnerLibelleCielIdBieres },
                { VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_18, DonnerLibelleCielIdBieres },
                { VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_2_8, DonnerLibelleCielIdBieres },
                { VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_2_8_PREMIX, DonnerLibelleCielIdBieres },
                { VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_2_8_PREMIX_DOM, DonnerLibelleCielIdBieres },

                { VinAlcLibelleFiscauxCst.BOISSONS_FERMENTEES_AUTRES, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.BOISSONS_FERMENTEES_AUTRES_PREMIX, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.CIDRES_INF_8_5, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.POIRES_INF_8_5, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.HYDROMELS_INF_8_5, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.HYDROMELS_INF_8_5_PREMIX, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.HYDROMELS_INF_8_5_PREMIX_DOM, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.PETILLANTS_INF_8_5, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.PETILLANTS_INF_8_5_PREMIX, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.PETILLANTS_INF_8_5_PREMIX_DOM, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.VDNVDLAOPSUP18, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.VDNVDLAOPINF18, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.AUTRES_PI_SUP_18, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.AUTRES_PI_INF_18, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.AUTRES_PI_INF_18_PREMIX, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.RHUM_TRADITIONNEL_DOM_CONTINGENT_FISCAL, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.RHUM_TRADITIONNEL_DOM_HORS_CONTINGENT_FISCAL, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.RHUM_TIERS_ET_AUTRES, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_SUP_18, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_INF_18, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_INF_18_PREMIX, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.RHUM_GUADELOUPE, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.RHUM_MARTINIQUE, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.RHUM_GUYANE, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.RHUM_REUNION, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.SPIRITUEUX_GUADELOUPE_SUP_18, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.SPIRITUEUX_GUADELOUPE_INF_18, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.SPIRITUEUX_GUADELOUPE_INF_18_PREMIX, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.SPIRITUEUX_MARTINIQUE_SUP_18, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.SPIRITUEUX_MARTINIQUE_INF_18, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.SPIRITUEUX_MARTINIQUE_INF_18_PREMIX, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.SPIRITUEUX_GUYANE_SUP_18, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.SPIRITUEUX_GUYANE_INF_18, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.SPIRITUEUX_GUYANE_INF_18_PREMIX, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.SPIRITUEUX_REUNION_SUP_18, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.SPIRITUEUX_REUNION_INF_18, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.SPIRITUEUX_REUNION_INF_18_PREMIX, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_SUP_18, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_INF_18, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_INF_18_PREMIX, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.VT_SANS_IG_CEPAGE_PREMIX, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.VT_SANS_IG_AUTRES_PREMIX, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.VM_SANS_IG_CEPAGE_PREMIX, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.VM_SANS_IG_AUTRES_PREMIX, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.VT_ETRANGERS_PREMIX, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.VM_ETRANGERS_PREMIX, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.VT_SANS_IG_CEPAGE_PREMIX_DOM, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.VT_SANS_IG_AUTRES_PREMIX_DOM, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.VM_SANS_IG_CEPAGE_PREMIX_DOM, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.VM_SANS_IG_AUTRES_PREMIX_DOM, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.VT_ETRANGERS_PREMIX_DOM, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.VM_ETRANGERS_PREMIX_DOM, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_SUP_18_HORS_CSS, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_SUP_18_HORS_CSS, DonnerLibelleCielIdPourAutreAlcool },
                { VinAlcLibelleFiscauxCst.AUTRES_PI_SUP_18_HORS_CSS, DonnerLibelleCielIdPourAutreAlcool },
        };

        /// <summary>
        /// Public, so it can also be called directly. Its comparisons ignore case and it returns
        /// the constant's own spelling. It folds small-brewery codes onto standard-rate codes:
        /// BIERE_PETITE_BRASSERIE_SUP_18 returns BIERE_SUP_18_BRASSERIE_TAUX_NORMAL, and the three
        /// SUP_2_8 premix variants return BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL_PREMIX. Checks run in
        /// order and the first match wins.
        /// </summary>
        public static string DonnerLibelleCielIdBieres(string dematLibelleFiscal)
        {
            if (string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.BIERE_INF_2_8, StringComparison.OrdinalIgnoreCase))
            {
                // Returns the constant, not the argument, so a direct call with different casing
                // still gets the constant's spelling.
                return VinAlcLibelleFiscauxCst.BIERE_INF_2_8;
            }

            if (string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.BIERE_INF_2_8_PREMIX, StringComparison.OrdinalIgnoreCase))
            {
                return VinAlcLibelleFiscauxCst.BIERE_INF_2_8_PREMIX;
            }

            // Standard-rate and small-brewery SUP_18 both map to the standard-rate code.
            if (string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.BIERE_SUP_18_BRASSERIE_TAUX_NORMAL, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_18, StringComparison.OrdinalIgnoreCase))
            {
                return VinAlcLibelleFiscauxCst.BIERE_SUP_18_BRASSERIE_TAUX_NORMAL;
            }

            // Standard-rate and small-brewery SUP_2_8 without premix both map to the standard-rate
            // SUP_2_8 code.
            if (string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_2_8, StringComparison.OrdinalIgnoreCase))
            {
                return VinAlcLibelleFiscauxCst.BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL;
            }

            // All three SUP_2_8 premix codes, the DOM one included, collapse into one
            // standard-rate premix code.
            if (string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_2_8_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(dematLibelleFiscal, VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_2_8_PREMIX_DOM, StringComparison.OrdinalIgnoreCase))
            {
                return VinAlcLibelleFiscauxCst.BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL_PREMIX;
            }
            // Any other label, null included, returns null. Through the dispatcher only the nine
            // beer keys arrive, and each of them is matched above.
            return null;
        }
    }
}
