// Missing from the first commit, written from its callers (part 014's ImpressionDRMService.ChargerDRMIterations, for part
// 005's DRM print, and ImpressionRegistreStreamingService, for the register print) and from the first commit's rules that
// read what it gives:
// - the excise movement lines (GCComptaMat.MvtComptaMatDetail of the non-cancelled movements) are the register's lines;
//   a period's opening stock is one line of nature ParametreCst.STOCK ("ST") per product kept apart (the register print
//   sorts the "ST" lines first and leaves them out of its numbered register; DematerialisationRules turns an "ST" line into
//   a stock line), its volume the signed sum of the lines dated before the period (entries "E" added, exits "S" taken off,
//   as MvtComptaMatDAL sums the stock), its degree their volume-weighted mean;
// - a DRM's balance lines are those lines converted by the first commit's DematerialisationRules
//   .ConvertirAideDRMDematDetailEnDRMBalanceIteration (volumes, pure alcohol = degree x volume, movement and product fields),
//   the stock lines of nature StkVin (their opening stock in VolEffEntree, as every e-declaration manager reads it) and the
//   month's movement lines of nature MvtVin, added through DRMRules.AjouterIterationBalanAListeIterationBalan (ANIVIN
//   register lines left out, end-of-campaign lines split); the closing stock is what the readers work out
//   (DematerialisationRules.MettreAJourStockFin: opening + entries - exits). The capsule lines are converted by
//   DematerialisationRules.ConvertirAideDRMDematDetailEnDRMBalanceCAPSUDemat; the ANIVIN lines gathered by
//   DRMRules.EstEcritureCompatibleAnivin/AlimenterListeIterationsAnivin; the sort order and selection by
//   DRMRules.RenumeroterOrdreTriIterationsBalance and TrierProduitsDerivesEtAffectationAuxIterationsBALAN.
// Chosen where no file shows it: a stock line is kept per movement type, wine/alcohol, vintage, derived product, duty
// status, and for the capsules per capsule type, colour, taxable category and size; a stock line is dated the period's
// first day.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public static class DRMBalanceCalculRules
    {
        private static readonly string SensEntree = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
        private static readonly string SensSortie = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();
        private static readonly string TypeVinAlc = ParametreCst.MvtComptaMatType.VinAlc.GetDataValue();
        private static readonly string TypeProduitDerive = ParametreCst.MvtComptaMatType.ProduitDerive.GetDataValue();
        private static readonly string TypeCapsule = ParametreCst.MvtComptaMatType.Capsule.GetDataValue();

        /// <summary>Whether the line is a period's opening-stock line (nature "ST").</summary>
        public static bool EstLigneStock(MvtComptaMatDetail ligne)
        {
            Requires.NotNull(ligne, "ligne");
            return string.Equals(ligne.MvtComptaMatNatureId, ParametreCst.STOCK, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The line's volume signed by its direction: an exit taken off, anything else added.</summary>
        public static decimal VolumeSigne(MvtComptaMatDetail ligne)
        {
            Requires.NotNull(ligne, "ligne");
            return string.Equals(ligne.MvtComptaMatSensId, SensSortie, StringComparison.OrdinalIgnoreCase) ? -ligne.Volume : ligne.Volume;
        }

        /// <summary>
        /// The lines of a period [dtDebut, dtFin]: first one opening-stock line ("ST", entry) per product kept apart, of the
        /// lines dated before dtDebut, then the lines of the period in date order. A product whose opening stock is nil gives
        /// no stock line; nor does one without a line in the period unless avecStocksSansMouvement.
        /// </summary>
        public static List<AideDRMDematDetail> ConstruireLignesPeriode(IEnumerable<MvtComptaMatDetail> lignes, DateTime dtDebut, DateTime dtFin, bool avecStocksSansMouvement)
        {
            return ConstruireLignesPeriode<AideDRMDematDetail>(lignes, dtDebut, dtFin, avecStocksSansMouvement);
        }

        /// <summary>The same lines as ConstruireLignesPeriode, as register lines (what the register print reads).</summary>
        public static List<Registres.ImpressionMvtComptaMatDetail> ConstruireLignesRegistrePeriode(IEnumerable<MvtComptaMatDetail> lignes, DateTime dtDebut, DateTime dtFin, bool avecStocksSansMouvement)
        {
            return ConstruireLignesPeriode<Registres.ImpressionMvtComptaMatDetail>(lignes, dtDebut, dtFin, avecStocksSansMouvement);
        }

        /// <summary>The same lines as ConstruireLignesPeriode, as lines of type T.</summary>
        public static List<T> ConstruireLignesPeriode<T>(IEnumerable<MvtComptaMatDetail> lignes, DateTime dtDebut, DateTime dtFin, bool avecStocksSansMouvement)
            where T : Registres.ImpressionMvtComptaMatDetail, new()
        {
            Requires.NotNull(lignes, "lignes");
            List<MvtComptaMatDetail> toutes = lignes.Where(l => l != null && l.Dt.Date <= dtFin.Date).ToList();
            List<MvtComptaMatDetail> periode = toutes.Where(l => l.Dt.Date >= dtDebut.Date).OrderBy(l => l.Dt).ThenBy(l => l.OrdreTri).ToList();
            var clesPeriode = new HashSet<string>(periode.Select(CleStock));

            var resultat = new List<T>();
            foreach (IGrouping<string, MvtComptaMatDetail> groupe in toutes.Where(l => l.Dt.Date < dtDebut.Date).GroupBy(CleStock))
            {
                decimal volume = groupe.Sum(l => VolumeSigne(l));
                if (volume == 0 || (!avecStocksSansMouvement && !clesPeriode.Contains(groupe.Key)))
                {
                    continue;
                }
                MvtComptaMatDetail modele = groupe.OrderBy(l => l.Dt).Last();
                double quantite = groupe.Sum(l => string.Equals(l.MvtComptaMatSensId, SensSortie, StringComparison.OrdinalIgnoreCase) ? -l.Quantite : l.Quantite);
                decimal alcool = groupe.Sum(l => VolumeSigne(l) * Convert.ToDecimal(l.Degre));
                resultat.Add(new T
                {
                    Id = Guid.Empty,
                    EntrFiscId = modele.EntrFiscId,
                    TypeMvtId = modele.TypeMvtId,
                    MvtComptaMatNatureId = ParametreCst.STOCK,
                    MvtComptaMatSensId = SensEntree,
                    VinAlcId = modele.VinAlcId,
                    MillesimeId = modele.MillesimeId,
                    ProduitDeriveId = modele.ProduitDeriveId,
                    DetentionDroitId = modele.DetentionDroitId,
                    TypeCapsuleId = modele.TypeCapsuleId,
                    CouleurCapsuleId = modele.CouleurCapsuleId,
                    CategPdtImposableId = modele.CategPdtImposableId,
                    Centilisation = EstCapsule(modele) ? modele.Centilisation : 0,
                    TypeConditionnementId = modele.TypeConditionnementId,
                    EtatFiscalLogeId = modele.EtatFiscalLogeId,
                    TypeContenantId = modele.TypeContenantId,
                    ProduitId = modele.ProduitId,
                    Dt = dtDebut.Date,
                    Volume = volume,
                    Quantite = quantite,
                    Degre = Convert.ToDouble(alcool / volume),
                });
            }
            resultat.AddRange(periode.Select(CopierLigne<T>));
            return resultat;
        }

        /// <summary>
        /// The DRM balance lines of the period's lines (ConstruireLignesPeriode): wine/alcohol and derived-product lines, stock
        /// lines as StkVin and movements as MvtVin, sorted by product order then date; with selectionAvanceeVinAlc only the
        /// selected wines/alcohols. The ANIVIN lines of the month's wine exits come in iterationsANIVIN.
        /// </summary>
        public static BusinessResult<List<DRMBalanceIterationBALAN>> CalculerIterationsBALAN(List<AideDRMDematDetail> lignesPeriode, List<VinAlc> listeVinAlc, EntrFisc entrFisc,
            IDematerialisationProvider fournisseur, bool selectionAvanceeVinAlc, List<Guid> listeSelectionVinAlc, List<DRMAnivinIterationANIVIN> iterationsANIVIN)
        {
            Requires.NotNull(lignesPeriode, "lignesPeriode");
            Requires.NotNull(listeVinAlc, "listeVinAlc");
            Requires.NotNull(entrFisc, "entrFisc");
            Requires.NotNull(iterationsANIVIN, "iterationsANIVIN");
            var resultat = new BusinessResult<List<DRMBalanceIterationBALAN>> { Value = new List<DRMBalanceIterationBALAN>() };
            List<Guid> selection = listeSelectionVinAlc ?? new List<Guid>();

            foreach (AideDRMDematDetail ligne in lignesPeriode)
            {
                bool estVinAlc = string.Equals(ligne.TypeMvtId, TypeVinAlc, StringComparison.OrdinalIgnoreCase);
                if (!estVinAlc && !string.Equals(ligne.TypeMvtId, TypeProduitDerive, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (estVinAlc && selectionAvanceeVinAlc && selection.Count > 0 && (!ligne.VinAlcId.HasValue || !selection.Contains(ligne.VinAlcId.Value)))
                {
                    continue;
                }
                BusinessResult<DRMBalanceIterationBALAN> brIteration = DematerialisationRules.ConvertirAideDRMDematDetailEnDRMBalanceIteration(ligne, listeVinAlc, entrFisc, fournisseur);
                resultat.Merge(brIteration);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }
                DRMBalanceIterationBALAN iteration = brIteration.Value;
                VinAlc vinAlc = listeVinAlc.Find(v => GuidHelper.IsEqual(v.Id, ligne.VinAlcId));
                if (vinAlc != null)
                {
                    iteration.OrdreTri = vinAlc.OrdreTri;
                    iteration.VinAlcCode = iteration.VinAlcCode ?? vinAlc.Code;
                    iteration.VinAlcLib = iteration.VinAlcLib ?? vinAlc.Libelle;
                    iteration.LibFiscal = iteration.LibFiscal ?? vinAlc.DematLibelleFiscal;
                    iteration.LibelleCIEL = iteration.LibelleCIEL ?? vinAlc.DematLibelleCiel;
                }
                iteration.VentilationDMRCorse = DRMRules.DonnerVentilationDMRCorse(iteration, ligne.MvtComptaMat != null && ligne.MvtComptaMat.EstTrfDepotEntreEF);
                if (EstLigneStock(ligne))
                {
                    iteration.NatureLigne = DeclarationCst.NatureLigneDRMBalance.StkVin;
                    resultat.Value.Add(iteration);
                    continue;
                }
                iteration.NatureLigne = DeclarationCst.NatureLigneDRMBalance.MvtVin;
                if (DRMRules.EstEcritureCompatibleAnivin(iteration, entrFisc, vinAlc != null ? vinAlc.QualiteAlcId : null))
                {
                    DRMRules.AlimenterListeIterationsAnivin(iterationsANIVIN, iteration);
                }
                DRMRules.AjouterIterationBalanAListeIterationBalan(iteration, resultat.Value);
            }

            int vinAlcOrdreTriMaxi = listeVinAlc.Count == 0 ? 0 : listeVinAlc.Max(v => v.OrdreTri);
            DRMRules.RenumeroterOrdreTriIterationsBalance(selectionAvanceeVinAlc, new List<Guid>(), false, listeVinAlc, selection, ref vinAlcOrdreTriMaxi, resultat.Value);
            var produitsDerives = new List<ParametreCst.ProduitDerive>();
            foreach (string produitDeriveId in resultat.Value.Where(i => string.Equals(i.TypeMvtProduit, TypeProduitDerive, StringComparison.OrdinalIgnoreCase)).Select(i => i.ProduitDerive).Distinct())
            {
                ParametreCst.ProduitDerive produitDerive;
                if (EnumHelper.Parse(produitDeriveId, out produitDerive) && !produitsDerives.Contains(produitDerive))
                {
                    produitsDerives.Add(produitDerive);
                }
            }
            DRMRules.TrierProduitsDerivesEtAffectationAuxIterationsBALAN(produitsDerives, resultat.Value, vinAlcOrdreTriMaxi);
            resultat.Value = resultat.Value.Select((iteration, rang) => new { iteration, rang })
                .OrderBy(x => x.iteration.OrdreTri).ThenBy(x => x.iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.StkVin ? 0 : 1)
                .ThenBy(x => x.iteration.Dt).ThenBy(x => x.rang).Select(x => x.iteration).ToList();
            return resultat;
        }

        /// <summary>
        /// The DRM's purchase contracts (CONTRAT): the month's balance movement lines that carry a purchase contract number (the
        /// number the first commit's e-declaration rules read on the same lines), each with its removal number, volume moved
        /// (its exit, else its entry), document and wine.
        /// </summary>
        public static List<DRMBalanceIterationCONTRAT> CalculerIterationsCONTRAT(List<DRMBalanceIterationBALAN> iterationsBALAN)
        {
            Requires.NotNull(iterationsBALAN, "iterationsBALAN");
            return iterationsBALAN.Where(i => i.NatureLigne == DeclarationCst.NatureLigneDRMBalance.MvtVin && !string.IsNullOrWhiteSpace(i.NrContratAchat))
                .Select(i => new DRMBalanceIterationCONTRAT
                {
                    OrdreTri = i.OrdreTri,
                    Dt = i.Dt,
                    NrContratAchat = i.NrContratAchat,
                    NrBordRetir = i.NrBordRetir,
                    VolEff = i.VolEffSortie != 0 ? i.VolEffSortie : i.VolEffEntree,
                    RefTitre = i.RefTitre,
                    TypeContenant = i.TypeContenant,
                    VinAlcId = i.VinAlcId ?? Guid.Empty,
                    VinAlcLib = i.VinAlcLib,
                    VinAlc = i.VinAlcCode,
                    Couleur = i.Couleur,
                    Millesime = i.Millesime,
                    CVI = i.CVI,
                    CodeInterprof = i.CodeInterprof,
                    TypeAlcool = i.TypeAlcool,
                    LibelleCiel = i.LibelleCIEL,
                    MvtComptaMatDetailId = i.MvtComptaMatDetailId,
                }).ToList();
        }

        /// <summary>The DRM capsule lines (stock and movements) of the period's capsule lines.</summary>
        public static BusinessResult<List<DRMBalanceIterationCAPSUDemat>> CalculerIterationsCAPSUDemat(List<AideDRMDematDetail> lignesPeriode, EntrFisc entrFisc)
        {
            Requires.NotNull(lignesPeriode, "lignesPeriode");
            var resultat = new BusinessResult<List<DRMBalanceIterationCAPSUDemat>> { Value = new List<DRMBalanceIterationCAPSUDemat>() };
            foreach (AideDRMDematDetail ligne in lignesPeriode.Where(EstCapsule))
            {
                BusinessResult<DRMBalanceIterationCAPSUDemat> brIteration = DematerialisationRules.ConvertirAideDRMDematDetailEnDRMBalanceCAPSUDemat(ligne, entrFisc);
                resultat.Merge(brIteration);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }
                resultat.Value.Add(brIteration.Value);
            }
            return resultat;
        }

        /// <summary>
        /// The printed capsule account (CAPSU): per capsule type, colour (taxable category as the e-declaration reads it from the
        /// colour), packaging and size, the opening stock (the period's "ST" lines), the entries (reintegrations, nature REINT,
        /// apart), the exits (destructions, nature CAPDE, apart; the volume of the other exits), and among entries and exits those
        /// made under a movement title (a line with a title line). Chosen where no file shows it: that split by nature and title.
        /// </summary>
        public static List<DRMBalanceIterationCAPSU> CalculerIterationsCAPSU(List<AideDRMDematDetail> lignesPeriode)
        {
            Requires.NotNull(lignesPeriode, "lignesPeriode");
            string reintegration = ParametreCst.MvtComptaMatNature.Reintegration.GetDataValue();
            string destruction = ParametreCst.MvtComptaMatNature.CapsuleDestruction.GetDataValue();
            var iterations = new List<DRMBalanceIterationCAPSU>();
            foreach (AideDRMDematDetail ligne in lignesPeriode.Where(EstCapsule))
            {
                TypeConditionnementEnum conditionnement = ligne.TypeConditionnementId ?? TypeConditionnementEnum.Bouteille;
                DRMBalanceIterationCAPSU iteration = iterations.Find(i => string.Equals(i.Type, ligne.TypeCapsuleId, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(i.Couleur, ligne.CouleurCapsuleId, StringComparison.OrdinalIgnoreCase)
                    && i.TypeConditionnementId == conditionnement && i.Centilisation == ligne.Centilisation);
                if (iteration == null)
                {
                    iteration = new DRMBalanceIterationCAPSU
                    {
                        Type = ligne.TypeCapsuleId,
                        Couleur = ligne.CouleurCapsuleId,
                        CategPdt = MvtComptaMatRules.RenvoyerCategPdtImposableCapsule(ligne.CouleurCapsuleId),
                        TypeConditionnementId = conditionnement,
                        Centilisation = ligne.Centilisation,
                    };
                    iterations.Add(iteration);
                }
                bool sortie = string.Equals(ligne.MvtComptaMatSensId, SensSortie, StringComparison.OrdinalIgnoreCase);
                if (EstLigneStock(ligne))
                {
                    iteration.QtStock += sortie ? -ligne.Quantite : ligne.Quantite;
                }
                else if (sortie)
                {
                    if (string.Equals(ligne.MvtComptaMatNatureId, destruction, StringComparison.OrdinalIgnoreCase))
                    {
                        iteration.QtSortieDetruite += ligne.Quantite;
                    }
                    else
                    {
                        iteration.QtSortie += ligne.Quantite;
                        iteration.VolSortie += (double)ligne.Volume;
                    }
                    if (ligne.TitreMvtDetailId.HasValue)
                    {
                        iteration.QtSortieTitre += ligne.Quantite;
                    }
                }
                else
                {
                    if (string.Equals(ligne.MvtComptaMatNatureId, reintegration, StringComparison.OrdinalIgnoreCase))
                    {
                        iteration.QtReintregre += ligne.Quantite;
                    }
                    else
                    {
                        iteration.QtEntree += ligne.Quantite;
                    }
                    if (ligne.TitreMvtDetailId.HasValue)
                    {
                        iteration.QtEntreeTitre += ligne.Quantite;
                    }
                }
            }
            return iterations;
        }

        /// <summary>
        /// The duties of the month (the liquidation): the first commit's DRMRules.CalculMtTaxe run on each of the balance's
        /// taxable exits (a movement line's exit whose balance line is a taxable exit, SortieTaxable "O", or whose movement line is
        /// forced taxable or marked taxable, ForcerTaxable / EstTaxable "O" or "1", as the stock transformations mark them), with its
        /// wine's duties and their rates in force (VinAlc.DroitsTaxes, one rate each), its volume and pure alcohol; the amount of
        /// each liquidation line is its rate times its taxed volume, rounded to the cent (chosen: no file shows the rounding).
        /// </summary>
        public static BusinessResult<List<DRMLiquidation>> CalculerLiquidation(List<DRMBalanceIterationBALAN> iterationsBALAN, List<AideDRMDematDetail> lignesPeriode, List<VinAlc> listeVinAlc)
        {
            Requires.NotNull(iterationsBALAN, "iterationsBALAN");
            Requires.NotNull(lignesPeriode, "lignesPeriode");
            Requires.NotNull(listeVinAlc, "listeVinAlc");
            var resultat = new BusinessResult<List<DRMLiquidation>> { Value = new List<DRMLiquidation>() };
            foreach (DRMBalanceIterationBALAN iteration in iterationsBALAN.Where(i => i.NatureLigne == DeclarationCst.NatureLigneDRMBalance.MvtVin && i.VolEffSortie != 0))
            {
                VinAlc vinAlc = listeVinAlc.Find(v => GuidHelper.IsEqual(v.Id, iteration.VinAlcId));
                if (vinAlc == null || !EstSortieTaxable(iteration, lignesPeriode))
                {
                    continue;
                }
                resultat.Merge(DRMRules.CalculMtTaxe(vinAlc, resultat.Value, iteration.VolEffSortie, iteration.VolAPSortie));
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }
            }
            foreach (DRMLiquidation liquidation in resultat.Value)
            {
                liquidation.Montant = System.Math.Round(liquidation.Taux * liquidation.Volume, 2, MidpointRounding.AwayFromZero);
            }
            return resultat;
        }

        /// <summary>The printed duties (LIQUID): one line per liquidation line, with the customs code of its duty among the wines' duties.</summary>
        public static List<DRMBalanceIterationLIQUID> CalculerIterationsLIQUID(List<DRMLiquidation> liquidation, List<VinAlc> listeVinAlc)
        {
            Requires.NotNull(liquidation, "liquidation");
            Requires.NotNull(listeVinAlc, "listeVinAlc");
            return liquidation.Select(l => new DRMBalanceIterationLIQUID
            {
                TaxeCode = listeVinAlc.SelectMany(v => v.DroitsTaxes)
                    .Where(d => string.Equals(d.DroitsTaxesDouaneTypeId, l.TypeDroitId, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(d.CategPdtImposableId, l.CategPdtImposableId, StringComparison.OrdinalIgnoreCase))
                    .Select(d => d.CodeDouane).FirstOrDefault(),
                Taux = l.Taux,
                BaseTaux = l.DroitTaxeDouaneBaseId,
                TypeDroit = l.TypeDroitId,
                CategPdtImposable = l.CategPdtImposableId,
                VolumeTaxe = l.Volume,
                MtDroit = l.Montant,
            }).ToList();
        }

        private static bool EstSortieTaxable(DRMBalanceIterationBALAN iteration, List<AideDRMDematDetail> lignesPeriode)
        {
            if (string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            AideDRMDematDetail ligne = lignesPeriode.Find(l => GuidHelper.IsEqual(l.Id, iteration.MvtComptaMatDetailId));
            return ligne != null && (ligne.ForcerTaxable == true || string.Equals(ligne.EstTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase)
                || string.Equals(ligne.EstTaxable, "1", StringComparison.Ordinal));
        }

        /// <summary>
        /// The ranges of the month's movement titles by the warehouse's title validation system, as the first commit's
        /// e-declaration rules group them (AjouterDocAccompagnement): under a stamping machine (or direct charging, or creation)
        /// every title is an imprint; with pre-validated forms (or reception) the DAA titles make the DAA range and the DSA, DSA-DSAC,
        /// internal and untyped titles the DSA range; the titles issued under the GAMMA fallback procedure make their own range.
        /// A range reads "first - last" (chosen), numbers ordered by length then text; null when the month has no title.
        /// </summary>
        public static DRMPlageTitreMouvement CalculerPlageTitres(List<DRMListeTitreIterationTITREMVT> iterationsTITREMVT, IEnumerable<string> numerosSecours, EntrFisc entrFisc)
        {
            Requires.NotNull(iterationsTITREMVT, "iterationsTITREMVT");
            Requires.NotNull(entrFisc, "entrFisc");
            List<string> secours = Numeros(numerosSecours ?? Enumerable.Empty<string>());
            List<string> titres = Numeros(iterationsTITREMVT.Select(t => t.TitreNum));
            if (titres.Count == 0 && secours.Count == 0)
            {
                return null;
            }
            var plage = new DRMPlageTitreMouvement { GammaSecours = Plage(secours) };
            switch (entrFisc.SystemeValidationTitre)
            {
                case ParametreCst.SystValidationTitreEnum.MachineATimbrer:
                case ParametreCst.SystValidationTitreEnum.ImputationDirecte:
                case ParametreCst.SystValidationTitreEnum.Creation:
                    plage.Empreintes = Plage(titres);
                    plage.NbEmpreintes = titres.Count;
                    break;
                case ParametreCst.SystValidationTitreEnum.PreValide:
                case ParametreCst.SystValidationTitreEnum.Reception:
                    List<string> daa = Numeros(iterationsTITREMVT.Where(t => t.TitreType.IsDataValueEqual(ParametreCst.TypeTitreMvtEnum.DAA)).Select(t => t.TitreNum));
                    List<string> dsa = Numeros(iterationsTITREMVT.Where(t => !t.TitreType.IsDataValueEqual(ParametreCst.TypeTitreMvtEnum.DAA)).Select(t => t.TitreNum));
                    plage.DAAPrevalides = Plage(daa);
                    plage.NbDAAPrevalides = daa.Count;
                    plage.DSAPrevalides = Plage(dsa);
                    plage.NbDSAPrevalides = dsa.Count;
                    break;
            }
            return plage;
        }

        private static List<string> Numeros(IEnumerable<string> numeros)
        {
            return numeros.Where(n => !string.IsNullOrWhiteSpace(n)).Select(n => n.Trim()).Distinct(StringComparer.Ordinal)
                .OrderBy(n => n.Length).ThenBy(n => n, StringComparer.Ordinal).ToList();
        }

        private static string Plage(List<string> numeros)
        {
            return numeros.Count == 0 ? null : numeros.First() + " - " + numeros.Last();
        }

        private static bool EstCapsule(MvtComptaMatDetail ligne)
        {
            return string.Equals(ligne.TypeMvtId, TypeCapsule, StringComparison.OrdinalIgnoreCase);
        }

        private static string CleStock(MvtComptaMatDetail ligne)
        {
            bool capsule = EstCapsule(ligne);
            return string.Join("|", new[]
            {
                (ligne.TypeMvtId ?? string.Empty).ToUpperInvariant(), ligne.VinAlcId.ToString(), ligne.MillesimeId.ToString(), ligne.ProduitDeriveId ?? string.Empty,
                ligne.DetentionDroitId ?? string.Empty, capsule ? ligne.TypeCapsuleId ?? string.Empty : string.Empty,
                capsule ? ligne.CouleurCapsuleId ?? string.Empty : string.Empty, capsule ? ligne.CategPdtImposableId ?? string.Empty : string.Empty,
                capsule ? ligne.Centilisation.ToString(System.Globalization.CultureInfo.InvariantCulture) : string.Empty,
            });
        }

        private static T CopierLigne<T>(MvtComptaMatDetail ligne) where T : Registres.ImpressionMvtComptaMatDetail, new()
        {
            return new T
            {
                Id = ligne.Id,
                MvtComptaMatDetailId = ligne.Id,
                MvtComptaMatId = ligne.MvtComptaMatId,
                MvtComptaMat = ligne.MvtComptaMat,
                EntrFiscId = ligne.EntrFiscId,
                CampagneId = ligne.CampagneId,
                DRMId = ligne.DRMId,
                RegistreId = ligne.RegistreId,
                TypeMvtId = ligne.TypeMvtId,
                MvtComptaMatNatureId = ligne.MvtComptaMatNatureId,
                NrBordRetiraison = ligne.NrBordRetiraison,
                Reference = ligne.Reference,
                NrContratAchat = ligne.NrContratAchat,
                VinAlcId = ligne.VinAlcId,
                ProduitDeriveId = ligne.ProduitDeriveId,
                ProduitId = ligne.ProduitId,
                Quantite = ligne.Quantite,
                MvtComptaMatSensId = ligne.MvtComptaMatSensId,
                Centilisation = ligne.Centilisation,
                TypeContenantId = ligne.TypeContenantId,
                Degre = ligne.Degre,
                MillesimeId = ligne.MillesimeId,
                TypeCapsuleId = ligne.TypeCapsuleId,
                CouleurCapsuleId = ligne.CouleurCapsuleId,
                NrLot = ligne.NrLot,
                PrixVente = ligne.PrixVente,
                PaysId = ligne.PaysId,
                EtatFiscalLogeId = ligne.EtatFiscalLogeId,
                DetentionDroitId = ligne.DetentionDroitId,
                ReferencePieceAnnexe = ligne.ReferencePieceAnnexe,
                CompteurDouane = ligne.CompteurDouane,
                ForcerTaxable = ligne.ForcerTaxable,
                TitreMvtDetailId = ligne.TitreMvtDetailId,
                TitreMvtRegistre = ligne.TitreMvtRegistre,
                CategPdtImposableId = ligne.CategPdtImposableId,
                Dt = ligne.Dt,
                Volume = ligne.Volume,
                FinCampagne = ligne.FinCampagne,
                TypeTitreMvtId = ligne.TypeTitreMvtId,
                TypeConditionnementId = ligne.TypeConditionnementId,
                EstTaxable = ligne.EstTaxable,
                OrdreTri = ligne.OrdreTri,
                EstRetourRelogement = ligne.EstRetourRelogement,
                MoisDeclaration = ligne.MoisDeclaration,
                EstCRDTiers = ligne.EstCRDTiers,
                TypeCommercialisation = ligne.TypeCommercialisation,
            };
        }
    }
}
