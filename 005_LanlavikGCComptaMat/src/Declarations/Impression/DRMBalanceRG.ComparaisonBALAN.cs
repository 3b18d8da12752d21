/*
 * Orders the BALAN iteration rows of the general register balance DRM print, following the sort
 * criteria cached in the DRM balance data provider. ComparerBALAN walks those criteria in list
 * order, maps each field name to a comparison, and stops at the first non-zero result, which it
 * negates when that criterion is descending. Composite criteria chain many keys and may look up
 * country and wine/alcohol labels through the UI services. The VinAlc label criterion writes
 * VinAlcLib onto every row of the provider's BalanceIterationBalan once, then relies on the
 * TriVinAlcLibOptimise flag to skip that work. Static helpers handle the champagne demat ordering:
 * detention right, register type rank, harvest rows first, champagne sub-order, then the remaining
 * products.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Contracts;
using Lanlavik.GC.ComptaMat.Impression;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.GC.ComptaMat.UIEntities;
using Lanlavik.GC.Common;
using Lanlavik.Reporting;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Declarations.Impression
{
    /// <summary>
    /// Classe de l'interface de l'impression de la DRM du registre général (balance)
    /// </summary>
    public partial class DRMBalanceRG : ImpressionComptaMatRGBase
    {
        #region Methodes privées

        /// <summary>
        /// Compare deux instances de DRMBalanceIterationBALAN suivant les paramètres
        /// de tri ajoutés au Cache de datas du Data Provider
        /// </summary>
        /// <param name="element1">Premier élement à comparer</param>
        /// <param name="element2">Second élement à comparer</param>
        /// <returns>Resultat de la comparaison (1,-1,0)</returns>
        private int ComparerBALAN(DRMBalanceIterationBALAN element1, DRMBalanceIterationBALAN element2)
        {
            // retour is 0 on entry to each criterion, because any earlier non-zero result has
            // already ended the loop. An empty criteria list, or all criteria tying, returns 0.
            int retour = 0;
            // Criteria are applied lexicographically: a criterion only matters when every earlier
            // one ties. For example, with OrdreTri then Dt, two rows with the same OrdreTri are
            // ordered by date.
            for (int i = 0; i < this.DRMBalanceDataProvider.CritereTriEnCacheBalan.Count; i++)
            {
                string triBalan;
                triBalan = this.DRMBalanceDataProvider.CritereTriEnCacheBalan[i].NomChamp;
                // A field name not matched by any case leaves retour at 0, so it has no effect and
                // the next criterion decides.
                switch (triBalan)
                {
                    case "BALAN_ORDRETRI":
                        retour = element1.OrdreTri.CompareTo(element2.OrdreTri);
                        break;

                    case "BALAN_NATURELIGNE":
                        retour = element1.NatureLigne.CompareTo(element2.NatureLigne);
                        break;

                    case "BALAN_TYPEMVTPRODUIT":
                        // CompareNullable is used for string keys that may be null; the same
                        // helper handles every nullable string key below.
                        retour = StringHelperGc.CompareNullable(element1.TypeMvtProduit, element2.TypeMvtProduit);
                        break;

                    case "BALAN_VINALC":
                        retour = StringHelperGc.CompareNullable(element1.VinAlcCode, element2.VinAlcCode);
                        break;

                    case "BALAN_VINALCLIB":
                        // On the first comparison that reaches this criterion, the label is filled
                        // in for every row of the provider's list, not just the two being
                        // compared. Rows whose VinAlcId is null or empty keep their current
                        // VinAlcLib. The lookup result goes through ExceptionHelper.CheckNullRef,
                        // with the localized VinAlc message, before its Libelle is read.
                        if (!this.TriVinAlcLibOptimise)
                        {
                            foreach (DRMBalanceIterationBALAN iteration in this.DRMBalanceDataProvider.BalanceIterationBalan)
                            {
                                if (!iteration.VinAlcId.IsNullOrEmpty())
                                {
                                    BusinessResult resultat;
                                    iteration.VinAlcLib = ExceptionHelper.CheckNullRef(base.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement(iteration.VinAlcId.Value, out resultat), ApplicationResources.Instance.GetStringByLanguage(BusinessErrorResCommon.ExceptionHelper.VinAlc)).Libelle;
                                }
                            }
                            // Setting the flag here makes the label loop run once while the flag
                            // stays set, instead of once for every pair the sort compares.
                            this.TriVinAlcLibOptimise = true;
                        }

                        retour = StringHelperGc.CompareNullable(element1.VinAlcLib, element2.VinAlcLib);
                        break;

                    case "BALAN_MODECIRCU":
                        retour = element1.ModeCircu.CompareTo(element2.ModeCircu);
                        break;

                    case "BALAN_DT":
                        retour = DateTime.Compare(element1.Dt, element2.Dt);
                        break;

                    case "BALAN_CENTILISATION":
                        retour = element1.Centilisation.CompareTo(element2.Centilisation);
                        break;

                    case "BALAN_PRODUITDERIVELIB":
                        // The derived product labels are computed again through
                        // DonnerProduitDeriveLib for both rows on every comparison.
                        retour = StringHelperGc.CompareNullable(this.DonnerProduitDeriveLib(element1.ProduitDerive), this.DonnerProduitDeriveLib(element2.ProduitDerive));
                        break;

                    case "BALAN_DETENTIONDROIT":
                        retour = StringHelperGc.CompareNullable(element1.DetentionDroit, element2.DetentionDroit);
                        break;

                    case "BALAN_NATUREMVT":
                        retour = StringHelperGc.CompareNullable(element1.NatureMvt, element2.NatureMvt);
                        break;

                    case "BALAN_MILLESIME":
                        retour = StringHelperGc.CompareNullable(element1.Millesime, element2.Millesime);
                        break;

                    case "BALAN_REFTITRE":
                        retour = StringHelperGc.CompareNullable(element1.RefTitre, element2.RefTitre);
                        break;

                    case "BALAN_NRCONTRATACHAT":
                        // Contract and withdrawal slip numbers go through ComparerNrDocument
                        // rather than a plain string comparison.
                        retour = this.ComparerNrDocument(element1.NrContratAchat, element2.NrContratAchat);
                        break;

                    case "BALAN_NRBORDRETIR":
                        retour = this.ComparerNrDocument(element1.NrBordRetir, element2.NrBordRetir);
                        break;

                    // Composite key: OrdreTri, then ReferencePiece, Dt, ModeCircu and
                    // Centilisation. Each step runs only while all earlier steps tie.
                    case "BALAN_TRIDRMCHAMPAGNE":
                        retour =
                            element1.OrdreTri.CompareTo(element2.OrdreTri);
                        if (retour == 0)
                        {
                            retour = StringHelperGc.CompareNullable(element1.ReferencePiece, element2.ReferencePiece);
                        }

                        if (retour == 0)
                        {
                            retour =
                                DateTime.Compare(element1.Dt, element2.Dt);
                        }

                        if (retour == 0)
                        {
                            retour =
                                element1.ModeCircu.CompareTo(element2.ModeCircu);
                        }

                        if (retour == 0)
                        {
                            retour =
                                element1.Centilisation.CompareTo(element2.Centilisation);
                        }

                        break;

                    ////Cas DRM de type VAL DE LOIRE
                    case "BALAN_TRIDRMVALDELOIRE":
                        retour = 0;
                        // DetentionDroit is the first key only for negociant or recoltant
                        // declarants. For any other status, ordering starts at OrdreTri.
                        if (this.EntrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Negociant ||
                                this.EntrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Recoltant)
                        {
                            retour = StringHelperGc.CompareNullable(
                                    element1.DetentionDroit,
                                    element2.DetentionDroit);
                        }

                        if (retour == 0)
                        {
                            retour = element1.OrdreTri.CompareTo(element2.OrdreTri);
                        }

                        if (retour == 0)
                        {
                            retour =
                                element1.NatureLigne.CompareTo(
                                    element2.NatureLigne);
                        }

                        if (retour == 0)
                        {
                            // The document-level movement nature is compared before the plain
                            // movement nature. Both use the shared helper methods.
                            retour = this.ComparerNatureMvtDocument(element1, element2);
                        }

                        if (retour == 0)
                        {
                            retour = this.ComparerNatureMvt(element1, element2);
                        }

                        if (retour == 0)
                        {
                            // Stock rows map to 0 and all others to 1, so stock movements come
                            // first. For example, Stock against any other nature gives
                            // 0.CompareTo(1) = -1.
                            var element1Stock = string.Equals(element1.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Stock), StringComparison.Ordinal) ? 0 : 1;
                            var element2Stock = string.Equals(element2.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Stock), StringComparison.Ordinal) ? 0 : 1;
                            retour = element1Stock.CompareTo(element2Stock);
                        }

                        if (retour == 0)
                        {
                            retour = StringHelperGc.CompareNullable(element1.TitreMvtEtCRD, element2.TitreMvtEtCRD);
                        }

                        if (retour == 0)
                        {
                            retour = element1.ModeCircu.CompareTo(element2.ModeCircu);
                        }

                        // This block is reached only when every earlier key tied, NatureLigne
                        // included, so both rows are Expedition lines when element1 is.
                        if (retour == 0 && element1.NatureLigne == DeclarationCst.NatureLigneDRMBalance.Expedition)
                        {
                            // A taxation country equal to the declarant's postal country is
                            // replaced by an empty string, so every domestic row ties with every
                            // other domestic row.
                            string pays1 =
                                StringHelperGc.CompareNullable(element1.PaysTaxation, this.EntrFisc.AdressePostale.Pays) == 0
                                    ? string.Empty
                                    : element1.PaysTaxation;
                            string pays2 =
                                StringHelperGc.CompareNullable(element2.PaysTaxation, this.EntrFisc.AdressePostale.Pays) == 0
                                    ? string.Empty
                                    : element2.PaysTaxation;
                            retour = StringHelperGc.CompareNullable(pays1, pays2);
                            // When the normalized codes differ, the final order comes from the
                            // country labels returned by PaysUIService, not from the codes. An
                            // empty code, or a failed lookup, gives a null label. If both labels
                            // come out equal, retour returns to 0 and the later keys decide.
                            if (retour != 0)
                            {
                                BusinessResult resultat;
                                Pays paysGC1 = string.IsNullOrEmpty(pays1)
                                    ? null
                                    : this.InstanceFor<CommonDataProvider>().PaysUIService.DonnerElement(
                                        pays1, out resultat);
                                Pays paysGC2 = string.IsNullOrEmpty(pays2)
                                    ? null
                                    : this.InstanceFor<CommonDataProvider>().PaysUIService.DonnerElement(
                                        pays2, out resultat);
                                retour = StringHelperGc.CompareNullable(
                                    paysGC1 == null ? null : paysGC1.Libelle, paysGC2 == null ? null : paysGC2.Libelle);
                            }

                            // The postcode step runs only when the countries tie and element1's
                            // raw code equals the first entry of CommonCst.Pays.Pays_France.
                            if (retour == 0 && element1.PaysTaxation == CommonCst.Pays.Pays_France[0])
                            {
                                // Only the first three characters of CPVente are kept, and only
                                // when they match one of the four listed prefixes. Any other
                                // postcode, or one shorter than three characters, becomes empty.
                                // For example, "97200" gives "972" and "75001" gives "".
                                string paysCp1 = string.Empty;
                                string paysCp2 = string.Empty;
                                if (!string.IsNullOrEmpty(element1.CPVente) &&
                                    element1.CPVente.Length >= 3)
                                {
                                    paysCp1 = element1.CPVente.Substring(0, 3);
                                }

                                if (!string.Equals(paysCp1, "971", StringComparison.Ordinal) &&
                                    !string.Equals(paysCp1, "972", StringComparison.Ordinal) &&
                                    !string.Equals(paysCp1, "973", StringComparison.Ordinal) &&
                                    !string.Equals(paysCp1, "974", StringComparison.Ordinal))
                                {
                                    paysCp1 = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(element2.CPVente) &&
                                    element2.CPVente.Length >= 3)
                                {
                                    paysCp2 = element2.CPVente.Substring(0, 3);
                                }

                                if (!string.Equals(paysCp2, "971", StringComparison.Ordinal) &&
                                    !string.Equals(paysCp2, "972", StringComparison.Ordinal) &&
                                    !string.Equals(paysCp2, "973", StringComparison.Ordinal) &&
                                    !string.Equals(paysCp2, "974", StringComparison.Ordinal))
                                {
                                    paysCp2 = string.Empty;
                                }

                                retour = StringHelperGc.CompareNullable(paysCp1, paysCp2);
                            }
                        }

                        // The purchase contract number comes next, and the company name of the
                        // document's third party is the last tie-breaker.
                        if (retour == 0)
                        {
                            retour = this.ComparerNrDocument(element1.NrContratAchat, element2.NrContratAchat);
                        }

                        if (retour != 0)
                        {
                            // This break leaves only the switch. The descending-order check after
                            // the switch still applies to this result.
                            break;
                        }

                        retour = StringHelperGc.CompareNullable(
                                element1.RaisonSocialeTiersDoc,
                                element2.RaisonSocialeTiersDoc);
                        break;

                    case "BALAN_NATUREMVTDOCUMENT":
                        retour = this.ComparerNatureMvtDocument(element1, element2);
                        break;

                    case "BALAN_TRI1DRM":
                    case "BALAN_TRIDRMJUSTIF":
                    case "BALAN_TRIDRMNEGOCECOULEUR":
                    case "BALAN_TRIDRMCORSE":
                    case "BALAN_TRILIBPERSOCIEL":
                    case "BALAN_LIBFISCAL":
                    case "BALAN_TRI1DRM_DETENTION":
                        // All seven names share this path, and these flags switch on the steps
                        // that are specific to each variant.
                        bool triLibPerso = string.Equals(triBalan, "BALAN_TRILIBPERSOCIEL", StringComparison.Ordinal);
                        bool triLibFiscal = string.Equals(triBalan, "BALAN_LIBFISCAL", StringComparison.Ordinal);
                        bool triDetention = string.Equals(triBalan, "BALAN_TRI1DRM_DETENTION", StringComparison.Ordinal);
                        bool triJustif = string.Equals(triBalan, "BALAN_TRIDRMJUSTIF", StringComparison.Ordinal);

                        retour = 0;
                        // DetentionDroit comes first for negociant and recoltant declarants. It
                        // also comes first for the LibPerso, LibFiscal, Detention and Justif
                        // variants, whatever the declarant status.
                        if (this.EntrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Negociant ||
                            this.EntrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Recoltant ||
                            triLibPerso || triLibFiscal || triDetention || triJustif)
                        {
                            retour = StringHelperGc.CompareNullable(element1.DetentionDroit, element2.DetentionDroit);
                        }

                        // The LibPerso and Detention variants use OrdreTriDemat. LibFiscal uses
                        // LibFiscal, then DegreDemat. Every other variant in the group uses
                        // OrdreTri.
                        if (triLibPerso || triLibFiscal || triDetention)
                        {
                            if ((triLibPerso || triDetention) && retour == 0)
                            {
                                retour = element1.OrdreTriDemat.CompareTo(element2.OrdreTriDemat);
                            }

                            if (triLibFiscal)
                            {
                                // Each LibFiscal step runs only when both rows carry a value. If
                                // either is null or lacks a value, that step leaves a tie.
                                if (retour == 0 && element1.LibFiscal != null && element2.LibFiscal != null)
                                {
                                    retour = element1.LibFiscal.CompareTo(element2.LibFiscal);
                                }

                                if (retour == 0 && element1.DegreDemat.HasValue && element2.DegreDemat.HasValue)
                                {
                                    retour = element1.DegreDemat.Value.CompareTo(element2.DegreDemat.Value);
                                }
                            }
                        }
                        else if (retour == 0)
                        {
                            retour = element1.OrdreTri.CompareTo(element2.OrdreTri);
                        }

                        // The Justif variant places ProduitCode before NatureLigne.
                        if (retour == 0 && triJustif)
                        {
                            retour = StringHelperGc.CompareNullable(element1.ProduitCode, element2.ProduitCode);
                        }

                        if (retour == 0)
                        {
                            retour = element1.NatureLigne.CompareTo(element2.NatureLigne);
                        }

                        if (retour == 0)
                        {
                            retour = this.ComparerNatureMvtDocument(element1, element2);
                        }

                        // The Corse variant adds VentilationDMRCorse between the document-level
                        // nature and the movement nature.
                        if (retour == 0 && string.Equals(triBalan, "BALAN_TRIDRMCORSE", StringComparison.Ordinal))
                        {
                            retour = element1.VentilationDMRCorse.CompareTo(element2.VentilationDMRCorse);
                        }

                        if (retour == 0)
                        {
                            retour = this.ComparerNatureMvt(element1, element2);
                        }

                        break;

                    case "BALAN_TITREMVTETCRD":
                        retour = StringHelperGc.CompareNullable(element1.TitreMvtEtCRD, element2.TitreMvtEtCRD);
                        break;

                    case "BALAN_PRODUITCODE":
                        retour = StringHelperGc.CompareNullable(element1.ProduitCode, element2.ProduitCode);
                        break;

                    case "BALAN_SORTIETAXABLE":
                        // Multiplying by -1 reverses this key on its own. A descending criterion
                        // negates it again, which restores the CompareNullable order.
                        retour = -1 * StringHelperGc.CompareNullable(element1.SortieTaxable, element2.SortieTaxable);
                        break;

                    case "BALAN_TRIDRMDETAIL_ES":
                        retour = StringHelperGc.CompareNullable(element1.DetentionDroit, element2.DetentionDroit);
                        if (retour == 0)
                        {
                            retour = element1.OrdreTri.CompareTo(element2.OrdreTri);
                        }

                        if (retour == 0)
                        {
                            retour = -1 * StringHelperGc.CompareNullable(element1.SortieTaxable, element2.SortieTaxable);
                        }

                        if (retour == 0)
                        {
                            retour = element1.NatureLigne.CompareTo(element2.NatureLigne);
                        }

                        break;

                    case "BALAN_VENTEDMRCORSE":
                        retour = element1.VentilationDMRCorse.CompareTo(element2.VentilationDMRCorse);
                        break;

                    case "BALAN_TRIDRMCHAMPAGNENEGOCE":
                        // The TitreMvtEtCRD key comes first, then an EU-membership flag, then a
                        // home-country flag. A row with an empty PaysTaxation keeps string.Empty
                        // for both flags, which differs from both CODE_OUI and CODE_NON.
                        retour = StringHelperGc.CompareNullable(
                            element1.TitreMvtEtCRD,
                            element2.TitreMvtEtCRD);
                        if (retour == 0)
                        {
                            var pays1IsUE = string.Empty;
                            var pays2IsUE = string.Empty;
                            if (!string.IsNullOrEmpty(element1.PaysTaxation))
                            {
                                BusinessResult resultat1;
                                Pays paysGC1 = this.InstanceFor<CommonDataProvider>().PaysUIService.DonnerElement(
                                    element1.PaysTaxation,
                                    out resultat1);
                                // EU membership is checked at the row's own date Dt. A lookup that
                                // returns null gives CODE_NON.
                                pays1IsUE = (paysGC1 != null) && PaysRules.EstPaysUE(paysGC1, element1.Dt)
                                    ? CommonCst.CODE_OUI
                                    : CommonCst.CODE_NON;
                            }

                            if (!string.IsNullOrEmpty(element2.PaysTaxation))
                            {
                                BusinessResult resultat2;
                                Pays paysGC2 =
                                    this.InstanceFor<CommonDataProvider>().PaysUIService.DonnerElement(
                                        element2.PaysTaxation,
                                        out resultat2);
                                pays2IsUE = (paysGC2 != null) && PaysRules.EstPaysUE(paysGC2, element2.Dt)
                                    ? CommonCst.CODE_OUI
                                    : CommonCst.CODE_NON;
                            }

                            retour = StringHelperGc.CompareNullable(pays1IsUE, pays2IsUE);
                        }

                        // As in the other composite criteria, this break exits only the switch, so
                        // the descending-order check still runs.
                        if (retour != 0)
                        {
                            break;
                        }

                        var pays1IsFrance = string.Empty;
                        var pays2IsFrance = string.Empty;
                        if (!string.IsNullOrEmpty(element1.PaysTaxation))
                        {
                            // The home country is the Pays of the company's registered office,
                            // upper-cased with the current culture. When Societe is null, any
                            // non-empty code gives CODE_NON.
                            pays1IsFrance =
                                this.Societe != null &&
                                StringHelperGc.CompareNullable(
                                    element1.PaysTaxation,
                                    this.Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays.ToUpper(System.Globalization.CultureInfo.CurrentCulture)) == 0 ?
                                CommonCst.CODE_OUI : CommonCst.CODE_NON;
                        }

                        if (!string.IsNullOrEmpty(element2.PaysTaxation))
                        {
                            pays2IsFrance =
                                this.Societe != null &&
                                StringHelperGc.CompareNullable(
                                    element2.PaysTaxation,
                                    this.Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays.ToUpper(System.Globalization.CultureInfo.CurrentCulture)) == 0 ?
                                CommonCst.CODE_OUI : CommonCst.CODE_NON;
                        }

                        retour = StringHelperGc.CompareNullable(pays1IsFrance, pays2IsFrance);
                        break;

                    case "BALAN_TRI_CHAMPAGNEDEMAT":
                        // This criterion delegates to the static champagne demat chain, which uses
                        // no instance state.
                        retour = ComparerBalanTriChampagneDemat(
                            element1,
                            element2);
                        break;

                    case "BALAN_TRIPAYSTAXATION":
                        // Both rows are compared by the label that DonnerLibellePaysTaxationBALAN
                        // returns, so an empty code is ordered by the declarant's postal country
                        // value.
                        retour = StringHelperGc.CompareNullable(this.DonnerLibellePaysTaxationBALAN(element1.PaysTaxation), this.DonnerLibellePaysTaxationBALAN(element2.PaysTaxation));
                        break;
                }

                // The first non-zero criterion decides the result. Its TriDecroissant flag
                // reverses only that criterion. For example, -1 on a descending criterion returns
                // 1.
                if (retour != 0)
                {
                    if (this.DRMBalanceDataProvider.CritereTriEnCacheBalan[i].TriDecroissant)
                    {
                        retour = -retour;
                    }

                    break;
                }
            }

            return retour;
        }

        /// <summary>
        /// Maps a taxation country code to its PaysUIService label, or to string.Empty when the
        /// lookup returns null. A null or empty code returns the declarant's postal Pays as stored.
        /// </summary>
        private string DonnerLibellePaysTaxationBALAN(string codePaysTaxation)
        {
            string retour = string.Empty;
            if (!string.IsNullOrEmpty(codePaysTaxation))
            {
                BusinessResult resultat;
                Pays paysGC = this.InstanceFor<CommonDataProvider>().PaysUIService.DonnerElement(codePaysTaxation, out resultat);
                if (paysGC != null)
                {
                    retour = paysGC.Libelle;
                }
            }
            else
            {
                retour = this.EntrFisc.AdressePostale.Pays;
            }

            return retour;
        }

        //// Champagne et DEMAT
        private static int ComparerBalanTriChampagneDemat(DRMBalanceIterationBALAN element1, DRMBalanceIterationBALAN element2)
        {
            // The chain is: detention right, register type rank, harvest rows before all others,
            // champagne sub-order when both rows are harvest rows, then ComparerAutreProduits for
            // any remaining tie.
            int retour = StringHelperGc.CompareNullable(
                        element1.DetentionDroit,
                        element2.DetentionDroit);

            if (retour == 0)
            {
                retour = TrierTypeRegistre(element1, element2);
            }

            if (retour == 0)
            {
                // The match ignores case. Harvest rows map to 0 and others to 1, so harvest
                // movements come first.
                int element1IsRecolte = string.Equals(element1.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Recolte), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
                int element2IsRecolte = string.Equals(element2.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Recolte), StringComparison.OrdinalIgnoreCase) ? 0 : 1;

                retour = element1IsRecolte.CompareTo(element2IsRecolte);
            }

            // When only one row is a harvest row, the previous step has already decided.
            // ComparerChampagne therefore runs only when both rows are harvest rows.
            if (retour == 0 && string.Equals(element1.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Recolte), StringComparison.OrdinalIgnoreCase) && string.Equals(element2.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Recolte), StringComparison.OrdinalIgnoreCase))
            {
                retour = ComparerChampagne(element1, element2);
            }

            if (retour == 0)
            {
                // This step also breaks ties between harvest rows that ComparerChampagne left
                // equal.
                retour = ComparerAutreProduits(element1, element2);
            }

            return retour;
        }

        /// <summary>
        /// A null register type comes before a non-null one, and two nulls tie. Two non-null types
        /// compare by their AttribuerOrdre rank. For example, EntreeDestine (1) against
        /// SortieExpedition (4) gives -1.
        /// </summary>
        private static int TrierTypeRegistre(
            DRMBalanceIterationBALAN element1,
            DRMBalanceIterationBALAN element2)
        {
            int retour = 0;

            if (element1.TypeRegistreESChampagne == null &&
                element2.TypeRegistreESChampagne != null)
            {
                retour = -1;
            }
            else if (element1.TypeRegistreESChampagne
                        != null &&
                    element2.TypeRegistreESChampagne
                        == null)
            {
                retour = 1;
            }
            else if (element1.TypeRegistreESChampagne
                        != null &&
                    element2.TypeRegistreESChampagne
                        != null)
            {
                int element1Ordre = AttribuerOrdre(
                    element1.TypeRegistreESChampagne);
                int element2Ordre = AttribuerOrdre(
                    element2.TypeRegistreESChampagne);

                if (element1Ordre < element2Ordre)
                {
                    retour = -1;
                }
                else if (element1Ordre > element2Ordre)
                {
                    retour = 1;
                }
            }

            return retour;
        }

        ////Gestion des catégories du registre
        private static int AttribuerOrdre(string typeRegistreESChampagne)
        {
            // Ranks 1 to 9 follow the order of the checks below. Any other value gets 0, which
            // places it before all listed types but still after a null type.
            int retour = 0;

            if (string.Equals(typeRegistreESChampagne, EnumHelper.GetDataValue(RegistreCst.TypeRegistreES.EntreeDestine), StringComparison.Ordinal))
            {
                retour = 1;
            }
            else if (string.Equals(typeRegistreESChampagne, EnumHelper.GetDataValue(RegistreCst.TypeRegistreES.EntreeAttente), StringComparison.Ordinal))
            {
                retour = 2;
            }
            else if (string.Equals(typeRegistreESChampagne, EnumHelper.GetDataValue(RegistreCst.TypeRegistreES.EntreeAttenteDegustNego), StringComparison.Ordinal))
            {
                retour = 3;
            }
            else if (string.Equals(typeRegistreESChampagne, EnumHelper.GetDataValue(RegistreCst.TypeRegistreES.SortieExpedition), StringComparison.Ordinal))
            {
                retour = 4;
            }
            else if (string.Equals(typeRegistreESChampagne, EnumHelper.GetDataValue(RegistreCst.TypeRegistreES.SortieElaboration), StringComparison.Ordinal))
            {
                retour = 5;
            }
            else if (string.Equals(typeRegistreESChampagne, EnumHelper.GetDataValue(RegistreCst.TypeRegistreES.SortieAnnulBon), StringComparison.Ordinal))
            {
                retour = 6;
            }
            else if (string.Equals(typeRegistreESChampagne, EnumHelper.GetDataValue(RegistreCst.TypeRegistreES.SortieDissolut), StringComparison.Ordinal))
            {
                retour = 7;
            }
            else if (string.Equals(typeRegistreESChampagne, EnumHelper.GetDataValue(RegistreCst.TypeRegistreES.SortieElabartvigne1), StringComparison.Ordinal))
            {
                retour = 8;
            }
            else if (string.Equals(typeRegistreESChampagne, EnumHelper.GetDataValue(RegistreCst.TypeRegistreES.Manquant), StringComparison.Ordinal))
            {
                retour = 9;
            }

            return retour;
        }

        private static int ComparerChampagne(
            DRMBalanceIterationBALAN element1,
            DRMBalanceIterationBALAN element2)
        {
            // CompareTo on bool puts false before true, so multiplying by -1 puts champagne, or
            // wine for champagne making, first. For example, true against false gives 1 * -1 = -1.
            bool element1Champagne = VinAlcRules.EstChampagneOuPourElaborationChampagne(element1.InaoAppellationCode);
            bool element2Champagne = VinAlcRules.EstChampagneOuPourElaborationChampagne(element2.InaoAppellationCode);
            int retour = element1Champagne.CompareTo(element2Champagne) * -1;

            if (retour == 0 && element1Champagne)
            {
                // Within the champagne group, wines destined for champagne making come before the
                // others.
                retour = VinAlcRules.EstVinDestineElaborationChampagne(element1.InaoAppellationCode).CompareTo(VinAlcRules.EstVinDestineElaborationChampagne(element2.InaoAppellationCode)) * -1;

                if (retour == 0 && VinAlcRules.EstVinDestineElaborationChampagne(element1.InaoAppellationCode))
                {
                    // EstReserve is compared as a bool, so false comes before true. Couleur is
                    // then compared ordinally, then OrdreTri.
                    retour = element1.EstReserve.CompareTo(element2.EstReserve);
                    if (retour == 0)
                    {
                        retour = string.CompareOrdinal(element1.Couleur, element2.Couleur);
                    }

                    if (retour == 0)
                    {
                        retour = element1.OrdreTri.CompareTo(element2.OrdreTri);
                    }
                }
                else if (retour == 0 && VinAlcRules.EstChampagne(element1.InaoAppellationCode))
                {
                    // This branch tests EstChampagne on element1 and orders by Couleur,
                    // Centilisation, then OrdreTri. Rows that match neither branch return 0, and
                    // the caller falls through to ComparerAutreProduits.
                    if (retour == 0)
                    {
                        retour = string.CompareOrdinal(element1.Couleur, element2.Couleur);
                    }

                    if (retour == 0)
                    {
                        retour = element1.Centilisation.CompareTo(element2.Centilisation);
                    }

                    if (retour == 0)
                    {
                        retour = element1.OrdreTri.CompareTo(element2.OrdreTri);
                    }
                }
            }

            return retour;
        }
        #endregion
    }
}
