/*
 * Supplies the report engine with sorted rows, one at a time, and with labels for those rows.
 * NeedIteration is called once per occurrence of a named iteration. On the first occurrence it
 * fills the base info and sorts the provider's list for that iteration. On every occurrence it
 * exposes the matching element in a per-iteration "current" field. The comparers read the sort
 * criteria cached in DRMBalanceDataProvider, in list order. The label helpers resolve the wine or
 * derived-product label of the current row through parameter services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.BilanMatiere;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.Reporting;
using Lanlavik.Reporting.Rendering;
using Lanlavik.Reporting.Rendering.NativeInterop;

namespace Lanlavik.GC.ComptaMat.Declarations.Impression
{
    public partial class DRMBalanceRG : ImpressionComptaMatRGBase
    {


        /// <summary>
        /// Orders document numbers so that values starting with a digit compare as equal-width
        /// strings. Both sides are trimmed, then a value starting with a digit is left-padded with
        /// spaces to 15 characters. "9" and "10" are then compared as 14 spaces + "9" against 13
        /// spaces + "10", so the shorter number no longer wins on its first character.
        /// </summary>
        private int ComparerNrDocument(string element1, string element2)
        {
            // Null and empty values skip trimming and padding and go to CompareNullable unchanged.
            // A whitespace-only value trims to empty and is then not padded.
            if (!string.IsNullOrEmpty(element1))
            {
                element1 = element1.Trim();
            }

            if (!string.IsNullOrEmpty(element2))
            {
                element2 = element2.Trim();
            }

            //Si on a des chiffres, on les padde pour avoir l'ordre (sinon, les chiffres sont avant la lettre)
            if (!string.IsNullOrEmpty(element1) && element1.Length > 0 && element1[0] >= '0' && element1[0] <= '9')
            {
                // PadLeft leaves a value of 15 characters or more untouched, so such long numbers
                // keep plain string order among themselves.
                element1 = element1.PadLeft(15, ' ');
            }

            if (!string.IsNullOrEmpty(element2) && element2.Length > 0 && element2[0] >= '0' && element2[0] <= '9')
            {
                element2 = element2.PadLeft(15, ' ');
            }

            return StringHelperGc.CompareNullable(element1, element2);
        }

        /// <summary>
        /// Applies the cached contract criteria in order, and the first criterion giving a nonzero
        /// result decides. With an empty criteria list, all criteria equal, or only unknown field
        /// names, it returns 0. Example: criteria [NRCONTRATACHAT, ORDRETRI], equal contract
        /// numbers, OrdreTri 2 against 5: the result is negative, and it becomes positive if
        /// ORDRETRI is marked descending.
        /// </summary>
        private int ComparerCONTRAT(DRMBalanceIterationCONTRAT element1, DRMBalanceIterationCONTRAT element2)
        {
            int resultat = 0;

            for (int i = 0; i < DRMBalanceDataProvider.CritereTriEnCacheContrat.Count; i++)
            {
                switch (DRMBalanceDataProvider.CritereTriEnCacheContrat[i].NomChamp)
                {
                    case "CONTRAT_DT":
                        resultat = element1.Dt.CompareTo(element2.Dt);
                        break;

                    case "CONTRAT_DEMATINAOCODE":
                        // If either contract lacks a VinAlcId, this criterion leaves resultat at 0
                        // and the loop moves on to the next criterion.
                        if (GuidHelper.IsNullOrEmpty(element1.VinAlcId) || GuidHelper.IsNullOrEmpty(element2.VinAlcId))
                        {
                            break;
                        }
                        BusinessResult status;
                        // Both wines are fetched through the service on every pairwise comparison
                        // that reaches this criterion, so a sort repeats these lookups many times.
                        // The status output is not examined, and the second call overwrites it.
                        var vinAlcElement1 = InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement(element1.VinAlcId, out status);
                        var vinAlcElement2 = InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement(element2.VinAlcId, out status);
                        resultat = StringHelperGc.CompareNullable(vinAlcElement1.DematCodeINAO, vinAlcElement2.DematCodeINAO);

                        break;

                    case "CONTRAT_ORDRETRI":
                        resultat = element1.OrdreTri.CompareTo(element2.OrdreTri);
                        break;

                    case "CONTRAT_MILLESIME":
                        resultat = StringHelperGc.CompareNullable(element1.Millesime, element2.Millesime);
                        break;

                    case "CONTRAT_CODEINTERPROF":
                        resultat = StringHelperGc.CompareNullable(element1.CodeInterprof, element2.CodeInterprof);
                        break;

                    case "CONTRAT_COULEUR":
                        resultat = StringHelperGc.CompareNullable(element1.Couleur, element2.Couleur);
                        break;

                    case "CONTRAT_NRCONTRATACHAT":
                        resultat = ComparerNrDocument(element1.NrContratAchat, element2.NrContratAchat);
                        break;

                    case "CONTRAT_NRBORDRETIR":
                        resultat = ComparerNrDocument(element1.NrBordRetir, element2.NrBordRetir);
                        break;

                    case "CONTRAT_LIBELLECIEL":
                        resultat = ComparerNrDocument(element1.LibelleCiel, element2.LibelleCiel);
                        break;

                    default:
                        break;
                }
                if (resultat != 0)
                {
                    // Only the deciding criterion's sign is flipped for descending order, and the
                    // break stops later criteria from being evaluated.
                    if (DRMBalanceDataProvider.CritereTriEnCacheContrat[i].TriDecroissant)
                    {
                        resultat = -resultat;
                    }
                    break;
                }
            }
            return resultat;
        }

        /// <summary>
        /// List.Sort with a Comparison sorts the provider's list in place and is not stable.
        /// Contracts equal on every criterion may therefore come out in any relative order.
        /// </summary>
        protected void TrierCONTRAT()
        {
            DRMBalanceDataProvider.BalanceIterationContrat.Sort(ComparerCONTRAT);
        }

        /// <summary>
        /// Default criteria used by NeedIteration for CONTRAT when sorting is applied: purchase
        /// contract number (compared via ComparerNrDocument), then sort order, then date. None of
        /// them sets TriDecroissant.
        /// </summary>
        protected static List<CritereTriIterationRG> TriParDefautCONTRAT()
        {
            return new List<CritereTriIterationRG> 
            {
                new CritereTriIterationRG{NomChamp = "CONTRAT_NRCONTRATACHAT"}, 
                new CritereTriIterationRG{NomChamp = "CONTRAT_ORDRETRI"}, 
                new CritereTriIterationRG{NomChamp = "CONTRAT_DT"}
            };
        }

        /// <summary>
        /// Same first-nonzero-wins scheme as ComparerCONTRAT, over the cached VINBQ criteria, with
        /// sort order, vintage and blocking type as the recognised fields.
        /// </summary>
        private int ComparerVINBQ(DRMBalanceIterationVINBQ element1, DRMBalanceIterationVINBQ element2)
        {
            int resultat = 0;

            for (int i = 0; i < DRMBalanceDataProvider.CritereTriEnCacheVinBq.Count; i++)
            {
                switch (DRMBalanceDataProvider.CritereTriEnCacheVinBq[i].NomChamp)
                {
                    case "VINBQ_ORDRETRI":
                        resultat = element1.OrdreTri.CompareTo(element2.OrdreTri);
                        break;

                    case "VINBQ_MILLESIME":
                        resultat = StringHelperGc.CompareNullable(element1.Millesime, element2.Millesime);
                        break;

                    case "VINBQ_NATUREBLOCAGE":
                        resultat = StringHelperGc.CompareNullable(element1.TypeBlocage, element2.TypeBlocage);
                        break;

                    default:
                        break;
                }
                if (resultat != 0)
                {
                    if (DRMBalanceDataProvider.CritereTriEnCacheVinBq[i].TriDecroissant)
                    {
                        resultat = -resultat;
                    }
                    break;
                }
            }
            return resultat;
        }

        protected void TrierVINBQ()
        {
            // Sorts BalanceIterationVinBq in place. NeedIteration calls it through
            // AppliquerTriIteration on the first VINBQ occurrence.
            DRMBalanceDataProvider.BalanceIterationVinBq.Sort(ComparerVINBQ);
        }

        protected static List<CritereTriIterationRG> TriParDefautVINBQ()
        {
            return new List<CritereTriIterationRG> 
            {
                new CritereTriIterationRG{NomChamp = "VINBQ_ORDRETRI"}, 
                new CritereTriIterationRG{NomChamp = "VINBQ_NATUREBLOCAGE"}
            };
        }

        /// <summary>
        /// First-nonzero-wins comparer over the cached movement-title criteria. The removal date
        /// uses DateTime.Compare, the sort order uses CompareTo, and the remaining text fields use
        /// CompareNullable. Unrecognised field names contribute 0.
        /// </summary>
        private int ComparerListeTITREMVT(DRMListeTitreIterationTITREMVT element1, DRMListeTitreIterationTITREMVT element2)
        {
            int resultat = 0;

            for (int i = 0; i < DRMBalanceDataProvider.CritereTriEnCacheListeTitreMvt.Count; i++)
            {
                switch (DRMBalanceDataProvider.CritereTriEnCacheListeTitreMvt[i].NomChamp)
                {
                    case "DEST_PAYS":
                        resultat = StringHelperGc.CompareNullable(element1.DestPays, element2.DestPays);
                        break;

                    case "VINALC_NOMUE":
                        resultat = StringHelperGc.CompareNullable(element1.VinAlcNomUE, element2.VinAlcNomUE);
                        break;

                    case "TITRE_NUM":
                        resultat = StringHelperGc.CompareNullable(element1.TitreNum, element2.TitreNum);
                        break;

                    case "TITRE_DTENLEV":
                        resultat = DateTime.Compare(element1.TitreDtEnlev, element2.TitreDtEnlev);
                        break;

                    case "TITRE_TYPE":
                        resultat = StringHelperGc.CompareNullable(element1.TitreType, element2.TitreType);
                        break;

                    case "VINALC_ORDRETRI":
                        resultat = element1.VinAlc_OrdreTri.CompareTo(element2.VinAlc_OrdreTri);
                        break;

                    case "VINALC_DESCCIAL":
                        resultat = StringHelperGc.CompareNullable(element1.VinAlcDescCial, element2.VinAlcDescCial);
                        break;

                    case "TITRE_PIECEREFERENCE":
                        resultat = StringHelperGc.CompareNullable(element1.PieceReference, element2.PieceReference);
                        break;

                    default:
                        break;
                }

                if (resultat != 0)
                {
                    if (DRMBalanceDataProvider.CritereTriEnCacheListeTitreMvt[i].TriDecroissant)
                    {
                        resultat = -resultat;
                    }
                    break;
                }
            }
            return resultat;
        }

        /// <summary>
        /// Sorts ListeTitreIterationTitreMvt in place, so the element read at occurrence N depends
        /// on this having run at occurrence 1.
        /// </summary>
        protected void TrierListeTITREMVT()
        {
            DRMBalanceDataProvider.ListeTitreIterationTitreMvt.Sort(ComparerListeTITREMVT);
        }

        /// <summary>
        /// Maps the engine's 1-based OccurrenceNumber to list index OccurrenceNumber - 1. It
        /// returns true and sets the iteration's current field while an element exists. Past the
        /// end it sets the field to null and returns false. Example: a list of 3 yields elements 0,
        /// 1 and 2 for occurrences 1 to 3. Occurrence 4 returns false.
        /// </summary>
        protected override bool NeedIteration(NeedIterationCommandArgs args)
        {
            Requires.NotNull(args, "args");

            // Base info is refreshed whenever any iteration starts again at occurrence 1, not only
            // once per report.
            if (args.OccurrenceNumber == 1)
            {
                RenseignerInfoBase(this.ChampUnique.InfoBase);
            }

            // The flag is set before the switch, even for unknown iteration names. The boolean
            // return value is what reports whether a current element was found.
            args.IsOccurrenceExist = true;

            switch (args.Iteration.Name)
            {
                case "BALAN":
                    // BALAN reads one of two lists, chosen by ImpressionDRMImpotEspagneEnCours,
                    // but both lists feed the same IterationBalanEnCours field.
                    if (!DRMBalanceDataProvider.ImpressionDRMImpotEspagneEnCours)
                    {
                        // In this branch the count is taken before ChargementDRMImpotEspagne runs,
                        // so loading and sorting happen only if the list already holds at least
                        // one row.
                        if (DRMBalanceDataProvider.BalanceIterationBalan.Count >= args.OccurrenceNumber)
                        {
                            if (args.OccurrenceNumber == 1)
                            {
                                // Only BALAN empties its criteria cache before sorting, and only
                                // in this branch. The Spanish-tax criteria cache is not cleared.
                                DRMBalanceDataProvider.CritereTriEnCacheBalan.Clear();
                                DRMBalanceDataProvider.ChargementDRMImpotEspagne();
                                AppliquerTriIteration(args.GeneratingInterface, args.Iteration, DRMBalanceDataProvider.CritereTriEnCacheBalan, TrierBALAN, TriParDefautBALAN);
                            }
                            // ElementAt on the list picks the element by position in the already
                            // sorted list.
                            IterationBalanEnCours = DRMBalanceDataProvider.BalanceIterationBalan.ElementAt(args.OccurrenceNumber - 1);
                        }
                        else
                        {
                            IterationBalanEnCours = null;
                        }
                        return IterationBalanEnCours != null;
                    }
                    else
                    {
                        if (args.OccurrenceNumber == 1)
                        {
                            // In the Spanish-tax branch the load runs before the count check, so
                            // the list is measured after loading.
                            DRMBalanceDataProvider.ChargementDRMImpotEspagne();
                        }
                        if (DRMBalanceDataProvider.BalanceIterationBalanImpotEspagne.Count >= args.OccurrenceNumber)
                        {
                            if (args.OccurrenceNumber == 1)
                            {
                                // The Spanish-tax rows use the same TrierBALAN and default
                                // criteria as the normal branch, but their own criteria cache.
                                AppliquerTriIteration(args.GeneratingInterface, args.Iteration, DRMBalanceDataProvider.CritereTriEnCacheBalanImpotEspagne, TrierBALAN, TriParDefautBALAN);
                            }
                            IterationBalanEnCours = DRMBalanceDataProvider.BalanceIterationBalanImpotEspagne.ElementAt(args.OccurrenceNumber - 1);
                        }
                        else
                        {
                            IterationBalanEnCours = null;
                        }
                        return IterationBalanEnCours != null;
                    }
                case "CAPSU":
                    if (DRMBalanceDataProvider.BalanceIterationCapsu.Count >= args.OccurrenceNumber)
                    {
                        if (args.OccurrenceNumber == 1)
                        {
                            // CAPSU passes null instead of a default-criteria factory.
                            AppliquerTriIteration(args.GeneratingInterface, args.Iteration, DRMBalanceDataProvider.CritereTriEnCacheCapsu, TrierCAPSU, null);
                        }
                        IterationCapsuEnCours = DRMBalanceDataProvider.BalanceIterationCapsu.ElementAt(args.OccurrenceNumber - 1);
                    }
                    else
                    {
                        IterationCapsuEnCours = null;
                    }
                    return IterationCapsuEnCours != null;

                case "CAPSUDEMAT":
                    if (DRMBalanceDataProvider.BalanceIterationCapsuDemat.Count >= args.OccurrenceNumber)
                    {
                        if (args.OccurrenceNumber == 1)
                        {
                            // CAPSUDEMAT likewise passes null as the default-criteria factory.
                            AppliquerTriIteration(args.GeneratingInterface, args.Iteration, DRMBalanceDataProvider.CritereTriEnCacheCapsuDemat, TrierCAPSUDEMAT, null);
                        }
                        IterationCapsuDematEnCours = DRMBalanceDataProvider.BalanceIterationCapsuDemat.ElementAt(args.OccurrenceNumber - 1);
                    }
                    else
                    {
                        IterationCapsuDematEnCours = null;
                    }
                    return IterationCapsuDematEnCours != null;

                case "LIQUID":
                    // LIQUID rows are returned in the provider's list order, since no sorting is
                    // applied.
                    if (DRMBalanceDataProvider.BalanceIterationLiquid.Count >= args.OccurrenceNumber)
                    {
                        //TRI : Aucun tri
                        IterationLiquidEnCours = DRMBalanceDataProvider.BalanceIterationLiquid.ElementAt(args.OccurrenceNumber - 1);
                    }
                    else
                    {
                        IterationLiquidEnCours = null;
                    }
                    return IterationLiquidEnCours != null;

                case "CONTRAT":
                    if (DRMBalanceDataProvider.BalanceIterationContrat.Count >= args.OccurrenceNumber)
                    {
                        if (args.OccurrenceNumber == 1)
                        {
                            // CONTRAT is the only iteration here that passes TriParDefautCONTRAT,
                            // so contracts get the contract-number, sort-order and date order as
                            // the default.
                            AppliquerTriIteration(args.GeneratingInterface, args.Iteration, DRMBalanceDataProvider.CritereTriEnCacheContrat, TrierCONTRAT, TriParDefautCONTRAT);
                        }
                        IterationContratEnCours = DRMBalanceDataProvider.BalanceIterationContrat.ElementAt(args.OccurrenceNumber - 1);
                    }
                    else
                    {
                        IterationContratEnCours = null;
                    }
                    return IterationContratEnCours != null;

                case "VINBQ":
                    if (DRMBalanceDataProvider.BalanceIterationVinBq.Count >= args.OccurrenceNumber)
                    {
                        if (args.OccurrenceNumber == 1)
                        {
                            // VINBQ passes null as the default-criteria factory.
                            AppliquerTriIteration(args.GeneratingInterface, args.Iteration, DRMBalanceDataProvider.CritereTriEnCacheVinBq, TrierVINBQ, null);
                        }
                        IterationVinBqEnCours = DRMBalanceDataProvider.BalanceIterationVinBq.ElementAt(args.OccurrenceNumber - 1);
                    }
                    else
                    {
                        IterationVinBqEnCours = null;
                    }
                    return IterationVinBqEnCours != null;

                case "NONAPUR":
                    // NONAPUR rows are exposed unsorted, in the provider's list order.
                    if (DRMBalanceDataProvider.BalanceIterationNapur.Count >= args.OccurrenceNumber)
                    {
                        //TRI : Aucun tri
                        IterationNapurEnCours = DRMBalanceDataProvider.BalanceIterationNapur.ElementAt(args.OccurrenceNumber - 1);
                    }
                    else
                    {
                        IterationNapurEnCours = null;
                    }
                    return IterationNapurEnCours != null;

                case "TITREMVT":
                    if (DRMBalanceDataProvider.ListeTitreIterationTitreMvt.Count >= args.OccurrenceNumber)
                    {
                        if (args.OccurrenceNumber == 1)
                        {
                            // TITREMVT sorts through ComparerListeTITREMVT, using
                            // TriParDefautListeTITREMVT as the default factory.
                            AppliquerTriIteration(args.GeneratingInterface, args.Iteration, DRMBalanceDataProvider.CritereTriEnCacheListeTitreMvt, TrierListeTITREMVT, TriParDefautListeTITREMVT);
                        }
                        IterationListeTitreMvtEnCours = DRMBalanceDataProvider.ListeTitreIterationTitreMvt.ElementAt(args.OccurrenceNumber - 1);
                    }
                    else
                    {
                        IterationListeTitreMvtEnCours = null;
                    }
                    return IterationListeTitreMvtEnCours != null;
                case "ANIVIN":
                    // ANIVIN reads DeclarationANIVIN rather than a BalanceIteration list, and
                    // applies no sort.
                    if (DRMBalanceDataProvider.DeclarationANIVIN.Count >= args.OccurrenceNumber)
                    {
                        //TRI : Aucun tri
                        IterationAnivinEnCours = DRMBalanceDataProvider.DeclarationANIVIN.ElementAt(args.OccurrenceNumber - 1);
                    }
                    else
                    {
                        IterationAnivinEnCours = null;
                    }
                    return IterationAnivinEnCours != null;

                case "MAJLIBCIEL":
                    // MAJLIBCIEL rows are exposed in list order, with no call to
                    // AppliquerTriIteration.
                    if (DRMBalanceDataProvider.BalanceIterationMAJLIBCIEL.Count >= args.OccurrenceNumber)
                    {
                        iterationMajLibCIELEnCours = DRMBalanceDataProvider.BalanceIterationMAJLIBCIEL.ElementAt(args.OccurrenceNumber - 1);
                    }
                    else
                    {
                        iterationMajLibCIELEnCours = null;
                    }
                    return iterationMajLibCIELEnCours != null;

                // An unknown iteration name returns false, so the engine gets no occurrence for
                // it.
                default:
                    return false;
            }
        }
        /// <summary>
        /// Resolves the fiscal label of the current BALAN row in two lookups. The first fetches the
        /// wine by VinAlcId, and the second fetches the fiscal label by the wine's
        /// DematLibelleFiscal code. It returns an empty string when there is no id, no wine, no
        /// code, or a failed or empty second lookup. It reads IterationBalanEnCours, so it needs a
        /// current BALAN row.
        /// </summary>
        public string DonnerBalanVinAlcLibFiscal()
        {
            string vinAlcLibFiscalResultat = string.Empty;
            // Impression libellé fiscal
            if (!GuidHelper.IsNullOrEmpty(IterationBalanEnCours.VinAlcId))
            {
                BusinessResult status;
                // VinAlcId is nullable. The GuidHelper check above guards the .Value access, and
                // the status from this lookup is not examined.
                var vinalc = InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(IterationBalanEnCours.VinAlcId.Value,
                                                                                out status);

                if (vinalc != null && vinalc.DematLibelleFiscal != null)
                {
                    var dematLibelleFiscal = InstanceFor<DRMDematLibelleFiscalUIService>(DRMDematLibelleFiscalUIService.DefaultDescription).DonnerElement(vinalc.DematLibelleFiscal);
                    // The second service returns a result object, so both IsSuccess and a non-null
                    // Value are required before Libelle is read.
                    if (dematLibelleFiscal.IsSuccess && dematLibelleFiscal.Value != null)
                    {
                        vinAlcLibFiscalResultat = dematLibelleFiscal.Value.Libelle;
                    }
                }
            }
            return vinAlcLibFiscalResultat;
        }

        /// <summary>
        /// Returns the wine label of the current BALAN row. When TriVinAlcLibOptimise is set, it
        /// uses the label already carried by the row and skips the service. Otherwise it looks the
        /// wine up by id. It returns null, not an empty string, when there is no id or no wine.
        /// </summary>
        private string DonnerBalan_VinAlcLib()
        {
            if (TriVinAlcLibOptimise)
            {
                return IterationBalanEnCours.VinAlcLib;
            }

            if(!GuidHelper.IsNullOrEmpty(IterationBalanEnCours.VinAlcId))
            {
                BusinessResult status;
                var vinalc = InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(IterationBalanEnCours.VinAlcId.Value,
                                                                                out status);

                if (vinalc != null)
                {
                    return vinalc.Libelle;
                }
            }

            return null;
        }

        /// <summary>
        /// Looks up a derived product by code and returns its label. It returns null for a null or
        /// empty code or when no product is found, and the status is not examined.
        /// </summary>
        private string DonnerProduitDeriveLib(string produitDeriveCode)
        {
            if (!String.IsNullOrEmpty(produitDeriveCode))
            {
                BusinessResult status;
                var produitDerive = InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).ProduitDeriveUIService.DonnerElement(produitDeriveCode, out status);
                return produitDerive != null ? produitDerive.Libelle : null;
            }

            return null;
        }
    }
}
