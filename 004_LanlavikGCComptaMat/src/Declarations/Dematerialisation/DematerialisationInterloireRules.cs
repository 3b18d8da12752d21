/*
 * Builds the Interloire declaration exchange for one tax warehouse and one declaration date from
 * balance lines, capsule lines and non-discharge lines. ConstruireDematInterloire fills the period
 * and the identification, then indexes the harvest and repli movement ids. It then walks every
 * balance line with IterationBALANCourante as a shared cursor, adding each line to a
 * suspended-duty or duty-paid product keyed by its label and to one movement bucket, and tagging
 * the line with a CodeBalise. Two helper rule objects supply the capsule and non-discharge
 * sections. A final pass rounds every bucket, recomputes each product's end stock and appends a
 * gap line when it disagrees with the real one; it also nets inventory excess against destruction,
 * checks for negative stocks, clears the nil-declaration flag when anything is declared and drops
 * empty products. Data-loading results accumulate in GestionErreurs, and per-product problems go
 * to the shared error report.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Interloire;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using MvtComptaMatNature = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature;
using ProduitDerive = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ProduitDerive;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    internal sealed class DematerialisationInterloireRules
    {
        #region "Constants"

        /// <summary>
        /// Fixed software identifier that InitialiserEchangeInterloire writes into the exchange.
        /// </summary>
        private const string IdentificationLogiciel = "ISAVIGNE";

        #endregion

        #region "Attributs"

        /// <summary>
        /// Source of the warehouse, the company, the label lists, the VinAlc list, the Interloire
        /// referential and the grape varieties. The result of each call is merged into
        /// GestionErreurs.
        /// </summary>
        private readonly IDematerialisationManagerDataProvider _fournisseurDonnees;

        private readonly EntrFisc _entrepotFiscal;

        /// <summary>
        /// Passed on to the helpers and to the report calls. When true, a negative stock also
        /// raises a warning in GestionErreurs. It is negated when handed to ControlerStock and to
        /// the product-not-taken-up report.
        /// </summary>
        private readonly bool _activationDematerialisation;

        /// <summary>
        /// The caller's own list of balance lines. It is read by the pre-pass and by the fill pass,
        /// and gap lines built during the final pass are appended to it, so the caller's list
        /// grows.
        /// </summary>
        private readonly List<DRMBalanceIterationBALAN> _iterationBALAN;

        /// <summary>
        /// The same report instance is handed to the CRD and non-discharge helpers, so their
        /// entries sit alongside the ones this class adds.
        /// </summary>
        private readonly RapportErreurDematerialisation _rapportErreur;

        private readonly DateTime _dateDeclaration;

        /// <summary>
        /// Decimal places used when formatting the TAV of a new product.
        /// </summary>
        private readonly int _nbDecimalesTAV;

        /// <summary>
        /// Built in the constructor from the capsule lines. It yields the CRD accounts and
        /// consolidates each capsule's inventory movements.
        /// </summary>
        private readonly DematerialisationInterloireCRDRules _dematerialisationInterloireCRDRules;

        /// <summary>
        /// Built in the constructor from the non-discharge lines. It yields the documents appended
        /// to ReleveDeNonApurement.
        /// </summary>
        private readonly DematerialisationInterloireNonApurementRules _dematerialisationNonApurementRules;

        /// <summary>
        /// Derived-product codes already reported as not handled, so each code is reported at most
        /// once per run.
        /// </summary>
        private readonly List<string> _listeProduitDeriveNonGere;

        /// <summary>
        /// VinAlc codes already reported as missing from the Interloire referential, so each code
        /// is reported at most once per run.
        /// </summary>
        private readonly List<string> _listeVinAlcRejete;

        private readonly EchangeInterloire _echangeInterloire;

        /// <summary>
        /// Decimal places passed to FormaterVolumes for every stock and movement volume in the
        /// final pass.
        /// </summary>
        private readonly int _nbDecimales;

        /// <summary>
        /// Lazily loaded cache of every VinAlc. Its DematCodeINAO values are rewritten in place by
        /// TraiterRemplacementINAO and RecupererLibellePersonnalise, so every later reader sees the
        /// rewritten codes.
        /// </summary>
        private List<VinAlc> vinAlcs;

        /// <summary>
        /// Set by ControlerStockNegatif when any product or capsule fails the stock control.
        /// TraitementStockNegatif reads it once at the end.
        /// </summary>
        private bool existeStockNegatif;

        #endregion

        #region "Properties"

        /// <summary>
        /// Cursor on the line being processed. The VinAlc property and every routing helper read
        /// it, so it must be set before any of them is called. GenererMvtEcartsArrondis repoints it
        /// to the gap line it builds and leaves it there.
        /// </summary>
        private DRMBalanceIterationBALAN IterationBALANCourante { get; set; }

        /// <summary>
        /// Ids of movements that have at least one harvest line. EstMouvementRecoltePD uses them to
        /// treat a lees loss that belongs to a harvest as production.
        /// </summary>
        private HashSet<Guid> ListeMouvementsRecolte { get; set; }

        /// <summary>
        /// Ids of repli movements in which at least one line's VinAlc has a non-empty INAO code
        /// that does not begin with "4". EstMouvementTransfert keeps these movements out of
        /// transfers.
        /// </summary>
        private HashSet<Guid> ListeMouvementsRepliDifferentSansIG { get; set; }

        internal EchangeInterloire EchangeInterloire
        {
            get
            {
                return _echangeInterloire;
            }
        }

        /// <summary>
        /// Collects every data-provider result and the results of the period and identification
        /// fills. RenseignerDematInterloire stops when it holds an error, and
        /// TraitementStockNegatif adds its warning here.
        /// </summary>
        internal BusinessResult GestionErreurs { get; private set; }

        #endregion

        #region "Constructor"

        /// <summary>
        /// The exchange is created first. GestionErreurs and _fournisseurDonnees must be set before
        /// DeterminerEntrepotFiscalCourant runs, because that method calls the provider and merges
        /// into the result.
        /// </summary>
        internal DematerialisationInterloireRules(IDematerialisationManagerDataProvider fournisseurDonnees, Guid entrFiscId, bool activationDematerialisation, List<DRMBalanceIterationBALAN> iterationBALAN, List<DRMBalanceIterationCAPSUDemat> iterationCAPSU, List<DRMBalanceIterationNAPUR> iterationNAPUR, RapportErreurDematerialisation rapportErreur, DateTime dateDeclaration, int nbDecimalesTAV, int nbDecimales)
        {
            _echangeInterloire = InitialiserEchangeInterloire();

            _fournisseurDonnees = fournisseurDonnees;
            _activationDematerialisation = activationDematerialisation;

            GestionErreurs = new BusinessResult();

            _entrepotFiscal = DeterminerEntrepotFiscalCourant(entrFiscId);
            _iterationBALAN = iterationBALAN;
            _rapportErreur = rapportErreur;
            _dateDeclaration = dateDeclaration;
            // The helpers receive the same report and the same activation flag, so their errors
            // follow the same rules as this class's.
            _dematerialisationInterloireCRDRules = new DematerialisationInterloireCRDRules(iterationCAPSU, _rapportErreur, _dateDeclaration, _activationDematerialisation);
            _dematerialisationNonApurementRules = new DematerialisationInterloireNonApurementRules(iterationNAPUR, _rapportErreur, _activationDematerialisation);
            _listeProduitDeriveNonGere = new List<string>();
            _listeVinAlcRejete = new List<string>();
            _nbDecimalesTAV = nbDecimalesTAV;
            _nbDecimales = nbDecimales;
            existeStockNegatif = false;
        }

        /// <summary>
        /// Loads the warehouse by id, then the invoicing company from the warehouse's SocieteId,
        /// and attaches the company to the warehouse as Societe. RenseignerIdentification can then
        /// read both from one object. Both results are merged into GestionErreurs.
        /// </summary>
        private EntrFisc DeterminerEntrepotFiscalCourant(Guid entrFiscId)
        {
            var entrepotFiscalResult = _fournisseurDonnees.DonnerEntrFisc(entrFiscId);
            GestionErreurs.Merge(entrepotFiscalResult);

            var entrepriseFacturanteResult = _fournisseurDonnees.DonnerEntrepriseFacturante(entrepotFiscalResult.Value.SocieteId);
            GestionErreurs.Merge(entrepriseFacturanteResult);

            entrepotFiscalResult.Value.Societe = entrepriseFacturanteResult.Value;

            return entrepotFiscalResult.Value;
        }

        #endregion

        /// <summary>
        /// Entry point, and the order matters. The pre-pass must build the harvest and repli id
        /// sets before RenseignerDematInterloire routes the lines, and the final pass needs every
        /// product and capsule filled. Callers read the outcome through EchangeInterloire and
        /// GestionErreurs.
        /// </summary>
        internal void ConstruireDematInterloire()
        {
            RenseignerPeriode();

            RenseignerIdentification();

            TraitementPreCompletion();

            RenseignerDematInterloire();

            TraitementApresCompletion();
        }

        #region "Méthodes privées"

        #region "Traitements de génération du fichier"

        /// <summary>
        /// Pre-pass over all balance lines that fills the two movement-id sets used during routing.
        /// It moves the cursor because VinAlc resolves from it. This is also where the VinAlc cache
        /// is first loaded, so the replacements from CodeInaoRemplacement already apply when the
        /// "4" prefix is tested here. The no-IG substitution done later in
        /// RecupererLibellePersonnalise has not happened yet.
        /// </summary>
        private void TraitementPreCompletion()
        {
            ListeMouvementsRecolte = new HashSet<Guid>();
            ListeMouvementsRepliDifferentSansIG = new HashSet<Guid>();

            foreach(var iteration in _iterationBALAN)
            {
                IterationBALANCourante = iteration;

                // A harvest line without a movement id is skipped, since the set is keyed by that
                // id.
                if(MvtComptaMatNatureRules.EstRecolte(iteration.NatureMvt) && !GuidHelper.IsNullOrEmpty(iteration.MvtComptaMatId))
                {
                    ListeMouvementsRecolte.Add(iteration.MvtComptaMatId.Value);
                }

                // Example: a repli line whose VinAlc code is non-empty and does not begin with "4"
                // adds its movement id. A repli line whose code begins with "4", or is empty, adds
                // nothing, so its movement can still count as a transfer.
                if(MvtComptaMatNatureRules.EstRepli(iteration) && !EnumerableHelper.IsNullOrEmpty(VinAlc.DematCodeINAO) && !VinAlc.DematCodeINAO.StartsWith("4", StringComparison.OrdinalIgnoreCase))
                {
                    ListeMouvementsRepliDifferentSansIG.Add(iteration.MvtComptaMatId.Value);
                }
            }
        }

        /// <summary>
        /// The suspended and duty-paid loops may append gap lines and call ControlerStockNegatif,
        /// and the capsule loop also checks stocks, so TraitementStockNegatif must come after all
        /// three. TraitementProduitAZero runs last, so products that end up removed have still gone
        /// through the stock control and the nil test.
        /// </summary>
        private void TraitementApresCompletion()
        {
            TraitementApresCompletionSuspendus();

            TraitementApresCompletionAcquittes();

            TraitementApresCompletionCapsules();

            TraitementApresCompletionNonApurement();

            TraitementStockNegatif();

            TraitementProduitAZero();
        }

        /// <summary>
        /// Removes products whose start and end stocks are both zero and that have no centilisation
        /// entry. A product that received any calculation line keeps its entry, because
        /// AjouterMouvementVinAlc* always creates one, even when its volumes net to zero.
        /// </summary>
        private void TraitementProduitAZero()
        {
            _echangeInterloire.DroitsSuspendus.RemoveAll(x => (x.StockDebutPeriode == 0) && (x.StockFinPeriode == 0) && EnumerableHelper.IsNullOrEmpty(x.ProduitSuspendus));
            _echangeInterloire.DroitsAcquittes.RemoveAll(x => (x.StockDebutPeriode == 0) && (x.StockFinPeriode == 0) && EnumerableHelper.IsNullOrEmpty(x.ProduitAcquittes));
        }

        /// <summary>
        /// Adds at most one warning, however many stocks failed, and only when dematerialisation is
        /// active.
        /// </summary>
        private void TraitementStockNegatif()
        {
            if(existeStockNegatif && _activationDematerialisation)
            {
                GestionErreurs.AddWarning(BusinessErrorKindsComptaMat.DRMDematerialisee.CtrlStockNegatif, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.Erreur.DRMDematerialisee.StockNegatifEtInventaire"));
            }
        }

        #endregion

        #region "InitialisationEchange"

        /// <summary>
        /// DeclarationNeant starts true. PasserEtatDeclarationNeantAFaux clears it as soon as a
        /// stock, a movement block, a capsule or a non-discharge document is found.
        /// </summary>
        private static EchangeInterloire InitialiserEchangeInterloire()
        {
            var echangeInterloire = new EchangeInterloire
            {
                IdentificationDeclarant = new EchangeInterloireIdentification(),
                Periode = new EchangeInterloirePeriode(),
                IdentificationLogiciel = IdentificationLogiciel,
                DeclarationNeant = true
            };

            return echangeInterloire;
        }

        #endregion

        #region "RenseignerPériode"

        private void RenseignerPeriode()
        {
            // The shared rules derive the period from the declaration date. Their result is merged
            // so that a failure stops the fill pass.
            GestionErreurs.Merge(DematerialisationFranceLinkRules.RenseignerPeriode(_echangeInterloire.Periode, _dateDeclaration));
        }

        #endregion

        #region "RenseignerIdentification"

        private void RenseignerIdentification()
        {
            // Uses the warehouse loaded in the constructor, with its company already attached.
            GestionErreurs.Merge(DematerialisationFranceLinkRules.RenseignerIdentification(_echangeInterloire.IdentificationDeclarant, _entrepotFiscal, _activationDematerialisation));
        }

        #endregion

        #region "RenseignerDematInterloire"

        /// <summary>
        /// Fill pass. It loads the CIEL label list once, then routes each balance line by product
        /// type: wine/alcohol lines or derived-product lines. Lines of any other type are ignored.
        /// Capsule accounts and the non-discharge record are appended after all lines.
        /// </summary>
        private void RenseignerDematInterloire()
        {
            var listeLibellesCielResult = _fournisseurDonnees.DonnerListeLibelleCiel();
            GestionErreurs.Merge(listeLibellesCielResult);

            // IsSuccess covers everything merged earlier, not only the label load. A failed
            // warehouse, period or identification step therefore also stops the pass before any
            // product is built.
            if(!GestionErreurs.IsSuccess)
            {
                return;
            }

            foreach(var iteration in _iterationBALAN)
            {
                // The cursor must move before the Traiter* call, because those methods and VinAlc
                // read only IterationBALANCourante.
                IterationBALANCourante = iteration;

                if(string.Equals(iteration.TypeMvtProduit, MvtComptaMatType.VinAlcoolise.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    TraiterVinAlc(listeLibellesCielResult.Value);
                }
                else if(string.Equals(iteration.TypeMvtProduit, MvtComptaMatType.GestionProduitDerive.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    TraiterProduitsDerives();
                }
            }

            TraiterCapsules();

            TraiterReleveNonApurement();
        }

        #region "Traitements des VinAlcs"

        /// <summary>
        /// Resolves the VinAlc of the current line from the cache, loading the full list and
        /// applying the code replacements on first access. It returns null when no VinAlc carries
        /// the line's VinAlcId. An empty list counts as not loaded, so it is fetched again on every
        /// access.
        /// </summary>
        private VinAlc VinAlc
        {
            get
            {
                if(EnumerableHelper.IsNullOrEmpty(vinAlcs))
                {
                    var vinAlcsResult = _fournisseurDonnees.DonnerListeVinAlc();
                    GestionErreurs.Merge(vinAlcsResult);

                    vinAlcs = vinAlcsResult.Value.ToList();

                    // Replacements run right after the load, so every code read afterwards is
                    // already replaced.
                    TraiterRemplacementINAO();
                }

                // The match is on Id against the current line's VinAlcId. The result changes
                // whenever the cursor moves.
                return vinAlcs.FirstOrDefault(v => object.Equals(v.Id, IterationBALANCourante.VinAlcId));
            }
        }

        /// <summary>
        /// Rewrites DematCodeINAO in place for each cached VinAlc whose code is a key of
        /// CodeInaoRemplacement. Codes not listed stay unchanged. Empty or null codes are skipped
        /// before the lookup, since a null key would make TryGetValue throw.
        /// </summary>
        private void TraiterRemplacementINAO()
        {
            foreach(var vinAlc in vinAlcs)
            {
                if(string.IsNullOrEmpty(vinAlc.DematCodeINAO))
                    continue;

                string codeInaoRemplacement;

                if(CodeInaoRemplacement.TryGetValue(vinAlc.DematCodeINAO, out codeInaoRemplacement))
                {
                    vinAlc.DematCodeINAO = codeInaoRemplacement;
                }
            }
        }

        /// <summary>
        /// Fixed mapping from a stored code to the code used in the exchange. A new dictionary is
        /// built on each access. Keys match exactly and case-sensitively, because the default
        /// string comparer is used.
        /// </summary>
        private static Dictionary<string, string> CodeInaoRemplacement
        {
            get
            {
                return new Dictionary<string, string>()
                {
                    {"1B200M", "1B200M 1"},
                    {"1B205M", "1B205M 1"},
                    {"1B226M", "1B226M 1"},
                    {"1B226P", "1B226P 1"},
                    {"1B235M", "1B235M 1"},
                    {"1S200M", "1S200M 1"},
                    {"1S205M", "1S205M 1"},
                    {"1S235M", "1S235M 1"},
                    {"1B215M01", "1B215M"},
                    {"1S215M01", "1S215M"},
                };
            }
        }

        #endregion

        /// <summary>
        /// Handles one wine/alcohol line. Without a usable label the line is left out of the
        /// exchange entirely. Otherwise the shared rules fill the CIEL and fiscal labels. The line
        /// then goes to the suspended branch when DetentionDroit equals the suspended code,
        /// compared case-insensitively, and to the duty-paid branch in every other case.
        /// </summary>
        private void TraiterVinAlc(IEnumerable<DRMDematLibelleCiel> listeLibellesCiel)
        {
            var libellePerso = RecupererLibellePersonnalise();

            if(StringHelperGc.IsNullOrEmptyWithTrim(libellePerso))
            {
                return;
            }

            // AjouterVinAlc* groups products by the line's LibelleCIEL as it stands after this
            // call.
            DematerialisationRules.RenseignerLibelleCielEtLibelleFiscal(libellePerso, IterationBALANCourante, VinAlc, listeLibellesCiel, string.Empty);

            if(string.Equals(IterationBALANCourante.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                AjouterVinAlcSuspendus();
            }
            else
            {
                AjouterVinAlcAcquittes();
            }
        }

        /// <summary>
        /// Finds or creates the suspended product keyed by the line's LibelleCIEL, compared
        /// case-insensitively, so lines of different VinAlcs with the same label merge into one
        /// product. The INAO code, VinAlcId and TAV come from the line that creates the product;
        /// later lines only add volumes. Stock lines raise the start stock, calculation lines go to
        /// a movement bucket, and the end stock is then updated.
        /// </summary>
        private void AjouterVinAlcSuspendus()
        {
            var vinsAlcSuspendus = _echangeInterloire.DroitsSuspendus.FirstOrDefault(x => string.Equals(x.LibellePersonnalise, IterationBALANCourante.LibelleCIEL, StringComparison.OrdinalIgnoreCase));

            if(vinsAlcSuspendus == null)
            {
                vinsAlcSuspendus = new EchangeInterloireSuspProduit { LibellePersonnalise = IterationBALANCourante.LibelleCIEL, CodeINAO = DonnerCodeINAO(), VinAlcId = VinAlc == null ? (Guid?)null : VinAlc.Id };

                // Without an INAO code the product is described by its fiscal label. It is flagged
                // as premix when that label contains "PREMIX"; this test is case-sensitive.
                if(StringHelperGc.IsNullOrEmptyWithTrim(vinsAlcSuspendus.CodeINAO))
                {
                    vinsAlcSuspendus.LibelleFiscal = IterationBALANCourante.LibFiscal;

                    if(IterationBALANCourante.LibFiscal.Contains("PREMIX"))
                    {
                        vinsAlcSuspendus.Premix = true;
                    }
                }

                // The TAV is formatted to _nbDecimalesTAV places, converted to decimal, and its
                // Specified flag marks it as set.
                if(IterationBALANCourante.DegreDemat.HasValue)
                {
                    vinsAlcSuspendus.TAV = Convert.ToDecimal(DematerialisationRules.FormaterTAV(IterationBALANCourante.DegreDemat.Value, _nbDecimalesTAV));
                    vinsAlcSuspendus.TAVSpecified = true;
                }

                _echangeInterloire.DroitsSuspendus.Add(vinsAlcSuspendus);
            }

            // Only calculation-result lines reach the movement buckets and receive a routing
            // CodeBalise.
            if(object.Equals(IterationBALANCourante.NatureLigne, DeclarationCst.NatureLigneDRMBalance.ResultatCalcul))
            {
                AjouterMouvementVinAlcSuspendus(vinsAlcSuspendus);
            }

            if(object.Equals(IterationBALANCourante.NatureLigne, DeclarationCst.NatureLigneDRMBalance.Stock))
            {
                // Volumes from several stock lines with the same label add up into one start
                // stock.
                vinsAlcSuspendus.StockDebutPeriode += DematerialisationRules.DonnerVolumeEntree(IterationBALANCourante, VinAlc);

                // Tagging the stock line keeps it off Inconnu, so the guarded end-stock update
                // below also applies to it.
                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_StkInitial;
            }

            // Lines that routing left on CodeBaliseEnum.Inconnu do not move the suspended end stock.
            // The duty-paid branch updates it unconditionally.
            if(IterationBALANCourante.CodeBalise != CodeBaliseEnum.Inconnu)
            {
                vinsAlcSuspendus.StockFinPeriode = DematerialisationRules.MettreAJourStockFin(IterationBALANCourante, vinsAlcSuspendus.StockFinPeriode, VinAlc);
            }
        }

        /// <summary>
        /// Duty-paid counterpart of AjouterVinAlcSuspendus, with the same grouping and creation
        /// rules. The only difference is that here the end stock is updated for every line,
        /// whatever its CodeBalise.
        /// </summary>
        private void AjouterVinAlcAcquittes()
        {
            var vinsAlcAcquittes = _echangeInterloire.DroitsAcquittes.FirstOrDefault(x => string.Equals(x.LibellePersonnalise, IterationBALANCourante.LibelleCIEL, StringComparison.OrdinalIgnoreCase));

            if(vinsAlcAcquittes == null)
            {
                vinsAlcAcquittes = new EchangeInterloireAcqProduit { LibellePersonnalise = IterationBALANCourante.LibelleCIEL, CodeINAO = DonnerCodeINAO(), VinAlcId = VinAlc == null ? (Guid?)null : VinAlc.Id };

                if(StringHelperGc.IsNullOrEmptyWithTrim(vinsAlcAcquittes.CodeINAO))
                {
                    vinsAlcAcquittes.LibelleFiscal = IterationBALANCourante.LibFiscal;

                    if(IterationBALANCourante.LibFiscal.Contains("PREMIX"))
                    {
                        vinsAlcAcquittes.Premix = true;
                    }
                }

                if(IterationBALANCourante.DegreDemat.HasValue)
                {
                    vinsAlcAcquittes.TAV = Convert.ToDecimal(DematerialisationRules.FormaterTAV(IterationBALANCourante.DegreDemat.Value, _nbDecimalesTAV));
                }

                _echangeInterloire.DroitsAcquittes.Add(vinsAlcAcquittes);
            }

            if(object.Equals(IterationBALANCourante.NatureLigne, DeclarationCst.NatureLigneDRMBalance.ResultatCalcul))
            {
                AjouterMouvementVinAlcAcquittes(vinsAlcAcquittes);
            }

            if(object.Equals(IterationBALANCourante.NatureLigne, DeclarationCst.NatureLigneDRMBalance.Stock))
            {
                vinsAlcAcquittes.StockDebutPeriode += DematerialisationRules.DonnerVolumeEntree(IterationBALANCourante, VinAlc);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_AcqStkInitial;
            }

            // Applied to stock lines and calculation lines alike, after the routing above has
            // tagged them.
            vinsAlcAcquittes.StockFinPeriode = DematerialisationRules.MettreAJourStockFin(IterationBALANCourante, vinsAlcAcquittes.StockFinPeriode, VinAlc);
        }

        /// <summary>
        /// Routes a calculation line into the first centilisation entry of a suspended product,
        /// creating that entry on first use; no later entry ever receives movements. Exits are
        /// tested before entries. A line that is neither changes no bucket, but it is still passed
        /// on with its current CodeBalise.
        /// </summary>
        private void AjouterMouvementVinAlcSuspendus(EchangeInterloireSuspProduit echangeInterloireSuspProduit)
        {
            if(EnumerableHelper.IsNullOrEmpty(echangeInterloireSuspProduit.ProduitSuspendus))
            {
                echangeInterloireSuspProduit.ProduitSuspendus.Add(new EchangeInterloireSuspProduitCentilisation());
            }

            var echangeInterloireSuspProduitCentilisation = echangeInterloireSuspProduit.ProduitSuspendus.FirstOrDefault();

            if(DematerialisationRules.EstSortie(IterationBALANCourante))
            {
                if(echangeInterloireSuspProduitCentilisation.SortiesVinSuspendus == null)
                {
                    echangeInterloireSuspProduitCentilisation.SortiesVinSuspendus = new EchangeInterloireSuspSorties();
                }

                // In each direction, wine/alcohol lines and derived-product lines are routed
                // differently. Any other type gets the container created and nothing added.
                if(string.Equals(IterationBALANCourante.TypeMvtProduit, MvtComptaMatType.VinAlcoolise.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    AjouterMouvementSortiesVinAlcSuspendus(echangeInterloireSuspProduitCentilisation.SortiesVinSuspendus);
                }
                else if(string.Equals(IterationBALANCourante.TypeMvtProduit, MvtComptaMatType.GestionProduitDerive.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    AjouterMouvementSortiesProduitDeriveSuspendus(echangeInterloireSuspProduitCentilisation.SortiesVinSuspendus);
                }
            }
            else if(DematerialisationRules.EstEntree(IterationBALANCourante))
            {
                if(echangeInterloireSuspProduitCentilisation.EntreesVinSuspendus == null)
                {
                    echangeInterloireSuspProduitCentilisation.EntreesVinSuspendus = new EchangeInterloireSuspEntrees();
                }

                if(string.Equals(IterationBALANCourante.TypeMvtProduit, MvtComptaMatType.VinAlcoolise.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    AjouterMouvementEntreesVinAlcSuspendus(echangeInterloireSuspProduitCentilisation.EntreesVinSuspendus);
                }
                else if(string.Equals(IterationBALANCourante.TypeMvtProduit, MvtComptaMatType.GestionProduitDerive.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    AjouterMouvementEntreesProduitDeriveSuspendus(echangeInterloireSuspProduitCentilisation.EntreesVinSuspendus);
                }
            }

            // Runs after routing, so the dictionary receives the CodeBalise that was just set on
            // the line.
            DematerialisationRules.TraitementsPostAjoutsMouvements(echangeInterloireSuspProduitCentilisation.DicBalisesIterationsBALAN, IterationBALANCourante, _rapportErreur, _activationDematerialisation);
        }

        /// <summary>
        /// Duty-paid routing on the first centilisation entry. Anything not recognised as an entry
        /// is treated as an exit. Only wine/alcohol lines are added to buckets; other types get the
        /// container created and nothing added.
        /// </summary>
        private void AjouterMouvementVinAlcAcquittes(EchangeInterloireAcqProduit echangeInterloireAcqProduit)
        {
            if(EnumerableHelper.IsNullOrEmpty(echangeInterloireAcqProduit.ProduitAcquittes))
            {
                echangeInterloireAcqProduit.ProduitAcquittes.Add(new EchangeInterloireAcqProduitCentilisation());
            }

            var echangeInterloireAcqProduitCentilisation = echangeInterloireAcqProduit.ProduitAcquittes.FirstOrDefault();

            if(DematerialisationRules.EstEntree(IterationBALANCourante))
            {
                if(echangeInterloireAcqProduitCentilisation.EntreesVinAcquittes == null)
                {
                    echangeInterloireAcqProduitCentilisation.EntreesVinAcquittes = new EchangeInterloireAcqEntrees();
                }

                if(string.Equals(IterationBALANCourante.TypeMvtProduit, MvtComptaMatType.VinAlcoolise.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    AjouterMouvementEntreesVinAlcAcquittes(echangeInterloireAcqProduitCentilisation.EntreesVinAcquittes);
                }
            }
            else
            {
                if(echangeInterloireAcqProduitCentilisation.SortiesVinAcquittes == null)
                {
                    echangeInterloireAcqProduitCentilisation.SortiesVinAcquittes = new EchangeInterloireAcqSorties();
                }

                if(string.Equals(IterationBALANCourante.TypeMvtProduit, MvtComptaMatType.VinAlcoolise.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    AjouterMouvementSortiesVinAlcAcquittes(echangeInterloireAcqProduitCentilisation.SortiesVinAcquittes);
                }
            }

            DematerialisationRules.TraitementsPostAjoutsMouvements(echangeInterloireAcqProduitCentilisation.DicBalisesIterationsBALAN, IterationBALANCourante, _rapportErreur, _activationDematerialisation);
        }

        /// <summary>
        /// Duty-paid exits are tested in this order: reintegration goes to replacement under
        /// suspension, then a sale goes to duty-paid sales, then everything else goes to other
        /// exits. A line that matches both reintegration and sale therefore counts as a
        /// replacement.
        /// </summary>
        private void AjouterMouvementSortiesVinAlcAcquittes(EchangeInterloireAcqSorties sortiesVinAcquittes)
        {
            if(MvtComptaMatNatureRules.EstReintegration(IterationBALANCourante))
            {
                AjouterReplacementAcquittes(sortiesVinAcquittes);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinALc_Sortie_Replacement_susp_Acq;
            }
            else if(MvtComptaMatNatureRules.EstVente(IterationBALANCourante))
            {
                AjouterVentesAcquittes(sortiesVinAcquittes);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_Ventes_Acq;
            }
            else
            {
                AjouterAutresSortieAcquittes(sortiesVinAcquittes);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_AutresSortiesAcq;
            }
        }

        private void AjouterVentesAcquittes(EchangeInterloireAcqSorties sortiesVinAcquittes)
        {
            // Repeated lines accumulate. The Specified flag marks the total as set even when the
            // volume is zero.
            sortiesVinAcquittes.SortieVentesAcquittes += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
            sortiesVinAcquittes.SortieVentesAcquittesSpecified = true;
        }

        private void AjouterReplacementAcquittes(EchangeInterloireAcqSorties sortiesVinAcquittes)
        {
            sortiesVinAcquittes.SortieReplacementSuspension += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
            sortiesVinAcquittes.SortieReplacementSuspensionSpecified = true;
        }

        /// <summary>
        /// Duty-paid entries: purchases go to the purchase total, and every other entry goes to the
        /// other-entries bucket.
        /// </summary>
        private void AjouterMouvementEntreesVinAlcAcquittes(EchangeInterloireAcqEntrees entreesVinAcquittes)
        {
            if(MvtComptaMatNatureRules.EstAchat(IterationBALANCourante))
            {
                AjouterAchatAcquittes(entreesVinAcquittes);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinALc_Entree_Achat_Acq;
            }
            else
            {
                AjouterAutresAcquittes(entreesVinAcquittes);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinALc_Entree_AutresEntreesAcq;
            }
        }

        /// <summary>
        /// The bucket and its fixed observation are created by the first line only. Only that line
        /// gets the observation copied onto it; later lines just add their volume.
        /// </summary>
        private void AjouterAutresAcquittes(EchangeInterloireAcqEntrees entreesVinAcquittes)
        {
            if(entreesVinAcquittes.AutresEntreesAcquittes == null)
            {
                entreesVinAcquittes.AutresEntreesAcquittes = new EchangeInterloireMouvementObservation { Observations = DRMDematInterloireCst.Observations.AutreEntreeAcquitte };

                IterationBALANCourante.Observations = entreesVinAcquittes.AutresEntreesAcquittes.Observations;
            }

            entreesVinAcquittes.AutresEntreesAcquittes.VolumeMouvement += DematerialisationRules.DonnerVolumeEntree(IterationBALANCourante, VinAlc);
        }

        /// <summary>
        /// Follows the same first-line observation rule as AjouterAutresAcquittes, but takes the
        /// exit volume.
        /// </summary>
        private void AjouterAutresSortieAcquittes(EchangeInterloireAcqSorties sortiesVinAcquittes)
        {
            if(sortiesVinAcquittes.AutresSortiesAcquittes == null)
            {
                sortiesVinAcquittes.AutresSortiesAcquittes = new EchangeInterloireMouvementObservation { Observations = DRMDematInterloireCst.Observations.AutreSortieAcquitte };

                IterationBALANCourante.Observations = sortiesVinAcquittes.AutresSortiesAcquittes.Observations;
            }

            sortiesVinAcquittes.AutresSortiesAcquittes.VolumeMouvement += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
        }

        private void AjouterAchatAcquittes(EchangeInterloireAcqEntrees entreesVinAcquittes)
        {
            entreesVinAcquittes.AchatVinAcquittes += DematerialisationRules.DonnerVolumeEntree(IterationBALANCourante, VinAlc);
            entreesVinAcquittes.AchatVinAcquittesSpecified = true;
        }

        /// <summary>
        /// Suspended entries are tested in this order and the first match wins. Transfer comes
        /// first, so a repli counts as a transfer unless its movement id is in
        /// ListeMouvementsRepliDifferentSansIG. In that case it reaches the repli branch, provided
        /// no reintegration, inventory or purchase test matched before. A line that matches nothing
        /// is tagged Inconnu.
        /// </summary>
        private void AjouterMouvementEntreesVinAlcSuspendus(EchangeInterloireSuspEntrees entreesVinSuspendus)
        {
            if(EstMouvementTransfert())
            {
                AjouterTransfert(entreesVinSuspendus);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Entree_Transfert_susp;
            }
            else if(MvtComptaMatNatureRules.EstReintegration(IterationBALANCourante))
            {
                // Reintegration splits three ways. With compensation it becomes a replacement
                // grouped by month, when taxed in France a plain reintegration, and otherwise an
                // export reintegration.
                if(IterationBALANCourante.AvecCompensation)
                {
                    AjouterReplacement(entreesVinSuspendus);

                    IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Entree_ReplacementSuspension;
                }
                else if(DematerialisationRules.EstPaysTaxationFrance(IterationBALANCourante.PaysTaxation))
                {
                    entreesVinSuspendus.Reintegration += DematerialisationRules.DonnerVolumeEntree(IterationBALANCourante, VinAlc);
                    entreesVinSuspendus.ReintegrationSpecified = true;

                    IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Entree_Reintegration_susp;
                }
                else
                {
                    AjouterReintegrationExport(entreesVinSuspendus);

                    IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Entree_ReintegrationExport_susp;
                }
            }
            else if(MvtComptaMatNatureRules.EstInventaireDouane(IterationBALANCourante))
            {
                AjouterExcedent(entreesVinSuspendus);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Entree_Excedent;
            }
            else if(MvtComptaMatNatureRules.EstAchat(IterationBALANCourante))
            {
                AjouterAchat(entreesVinSuspendus);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Entree_Achat_susp;
            }
            else if(MvtComptaMatNatureRules.EstRepli(IterationBALANCourante))
            {
                AjouterRepli(entreesVinSuspendus);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Entree_Repli_susp;
            }
            else if(MvtComptaMatNatureRules.EstDeclassement(IterationBALANCourante))
            {
                AjouterDeclassement(entreesVinSuspendus);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Entree_Declassement;
            }
            else if(MvtComptaMatNatureRules.EstEntreeTravailAFacon(IterationBALANCourante))
            {
                AjouterTravailAFacon(entreesVinSuspendus);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Entree_TAF;
            }
            else if(EstEntreeVCI())
            {
                AjouterEntreeVCIRevendique(entreesVinSuspendus);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Entree_VCIRevendique;
            }
            else if(EstMouvementEntreeManipulation())
            {
                AjouterEntreeManipulation(entreesVinSuspendus);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Entree_Manipulation;
            }
            else if(EstMouvementEntreeProduction())
            {
                AjouterEntreeProduction(entreesVinSuspendus);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Entree_Production;
            }
            else
            {
                IterationBALANCourante.CodeBalise = CodeBaliseEnum.Inconnu;
            }
        }

        private void AjouterEntreeProduction(EchangeInterloireSuspEntrees entreesVinSuspendus)
        {
            entreesVinSuspendus.Production += DematerialisationRules.DonnerVolumeEntree(IterationBALANCourante, VinAlc);
            entreesVinSuspendus.ProductionSpecified = true;
        }

        /// <summary>
        /// True for the harvest, claim and fabrication natures, for lines matched by
        /// EstMiseBtDecondiBtAlcool and for the VinHuileux nature. It is reached only after every
        /// earlier entry test has failed.
        /// </summary>
        private bool EstMouvementEntreeProduction()
        {
            return (MvtComptaMatNatureRules.EstRecolte(IterationBALANCourante.NatureMvt) ||
                    MvtComptaMatNatureRules.EstRevendication(IterationBALANCourante.NatureMvt) ||
                    MvtComptaMatNatureRules.EstFabrication(IterationBALANCourante.NatureMvt) ||
                    DematerialisationRules.EstMiseBtDecondiBtAlcool(IterationBALANCourante) ||
                    EnumHelper.IsDataValueEqual(IterationBALANCourante.NatureMvt, MvtComptaMatNature.VinHuileux));
        }

        /// <summary>
        /// Follows the same first-line observation rule as AjouterAutresAcquittes. Derived-product
        /// entries that are not production also land here.
        /// </summary>
        private void AjouterEntreeManipulation(EchangeInterloireSuspEntrees entreesVinSuspendus)
        {
            if(entreesVinSuspendus.Manipulation == null)
            {
                entreesVinSuspendus.Manipulation = new EchangeInterloireMouvementObservation { Observations = DRMDematInterloireCst.Observations.Manipulation };

                IterationBALANCourante.Observations = entreesVinSuspendus.Manipulation.Observations;
            }

            entreesVinSuspendus.Manipulation.VolumeMouvement += DematerialisationRules.DonnerVolumeEntree(IterationBALANCourante, VinAlc);
        }

        /// <summary>
        /// Covers mutage, reduction, coupage, miscellaneous manipulation and liqueur draw. On the
        /// exit side, mutage, reduction and coupage count as losses instead (EstMouvementPerte).
        /// </summary>
        private bool EstMouvementEntreeManipulation()
        {
            return (MvtComptaMatNatureRules.EstMutage(IterationBALANCourante.NatureMvt) ||
                    MvtComptaMatNatureRules.EstReduction(IterationBALANCourante.NatureMvt) ||
                    MvtComptaMatNatureRules.EstCoupage(IterationBALANCourante.NatureMvt) ||
                    MvtComptaMatNatureRules.EstMouvementDiversManipulation(IterationBALANCourante.NatureMvt) ||
                    MvtComptaMatNatureRules.EstTirageLiqueur(IterationBALANCourante.NatureMvt));
        }

        private void AjouterEntreeVCIRevendique(EchangeInterloireSuspEntrees entreesVinSuspendus)
        {
            entreesVinSuspendus.VCIRevendique += DematerialisationRules.DonnerVolumeEntree(IterationBALANCourante, VinAlc);
            entreesVinSuspendus.VCIRevendiqueSpecified = true;
        }

        private void AjouterTravailAFacon(EchangeInterloireSuspEntrees entreesVinSuspendus)
        {
            entreesVinSuspendus.EntreeTAF += DematerialisationRules.DonnerVolumeEntree(IterationBALANCourante, VinAlc);
            entreesVinSuspendus.EntreeTAFSpecified = true;
        }

        private void AjouterTransfert(EchangeInterloireSuspEntrees entreesVinSuspendus)
        {
            entreesVinSuspendus.Transfert += DematerialisationRules.DonnerVolumeEntree(IterationBALANCourante, VinAlc);
            entreesVinSuspendus.TransfertSpecified = true;
        }

        private void AjouterRepli(EchangeInterloireSuspEntrees entreesVinsSuspendus)
        {
            entreesVinsSuspendus.Repli += DematerialisationRules.DonnerVolumeEntree(IterationBALANCourante, VinAlc);
            entreesVinsSuspendus.RepliSpecified = true;
        }

        private void AjouterDeclassement(EchangeInterloireSuspEntrees entreesVinsSuspendus)
        {
            entreesVinsSuspendus.Declassement += DematerialisationRules.DonnerVolumeEntree(IterationBALANCourante, VinAlc);
            entreesVinsSuspendus.DeclassementSpecified = true;
        }

        private void AjouterAchat(EchangeInterloireSuspEntrees entreesVinsSuspendus)
        {
            entreesVinsSuspendus.Achat += DematerialisationRules.DonnerVolumeEntree(IterationBALANCourante, VinAlc);
            entreesVinsSuspendus.AchatSpecified = true;
        }

        /// <summary>
        /// Inventory excess has no fixed observation. Each line's own Observations is merged into
        /// the bucket by CompleterObservations, and the volumes add up.
        /// ConsoliderMouvementInventaireSuspendus later nets this bucket against SortieDestruction.
        /// </summary>
        private void AjouterExcedent(EchangeInterloireSuspEntrees entreesVinSuspendus)
        {
            if(entreesVinSuspendus.Excedent == null)
            {
                entreesVinSuspendus.Excedent = new EchangeInterloireMouvementObservation();
            }

            entreesVinSuspendus.Excedent.VolumeMouvement += DematerialisationRules.DonnerVolumeEntree(IterationBALANCourante, VinAlc);
            entreesVinSuspendus.Excedent.Observations = DematerialisationRules.CompleterObservations(entreesVinSuspendus.Excedent.Observations, IterationBALANCourante.Observations);
        }

        /// <summary>
        /// Exit-side mirror of AjouterExcedent. Observations are merged line by line, and the
        /// bucket is netted against Excedent in the final pass.
        /// </summary>
        private void AjouterDestruction(EchangeInterloireSuspSorties sortiesVinSuspendus)
        {
            if(sortiesVinSuspendus.SortieDestruction == null)
            {
                sortiesVinSuspendus.SortieDestruction = new EchangeInterloireMouvementObservation();
            }

            sortiesVinSuspendus.SortieDestruction.VolumeMouvement += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
            sortiesVinSuspendus.SortieDestruction.Observations = DematerialisationRules.CompleterObservations(sortiesVinSuspendus.SortieDestruction.Observations, IterationBALANCourante.Observations);
        }

        /// <summary>
        /// Follows the same first-line observation rule as AjouterAutresAcquittes.
        /// </summary>
        private void AjouterDistillation(EchangeInterloireSuspSorties sortiesVinSuspendus)
        {
            if(sortiesVinSuspendus.SortieDistillation == null)
            {
                sortiesVinSuspendus.SortieDistillation = new EchangeInterloireMouvementObservation { Observations = DRMDematInterloireCst.Observations.Distillation };

                IterationBALANCourante.Observations = sortiesVinSuspendus.SortieDistillation.Observations;
            }

            sortiesVinSuspendus.SortieDistillation.VolumeMouvement += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
        }

        /// <summary>
        /// Follows the same first-line observation rule. Both wine/alcohol lees exits and every
        /// derived-product exit use this bucket.
        /// </summary>
        private void AjouterSortieLies(EchangeInterloireSuspSorties sortiesVinSuspendus)
        {
            if(sortiesVinSuspendus.SortieLiesVinaigre == null)
            {
                sortiesVinSuspendus.SortieLiesVinaigre = new EchangeInterloireMouvementObservation { Observations = DRMDematInterloireCst.Observations.Lies };

                IterationBALANCourante.Observations = sortiesVinSuspendus.SortieLiesVinaigre.Observations;
            }

            sortiesVinSuspendus.SortieLiesVinaigre.VolumeMouvement += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
        }

        /// <summary>
        /// Follows the same first-line observation rule, for reintegrations taxed outside France.
        /// </summary>
        private void AjouterReintegrationExport(EchangeInterloireSuspEntrees entreesVinSuspendus)
        {
            if(entreesVinSuspendus.ReintegrationExport == null)
            {
                entreesVinSuspendus.ReintegrationExport = new EchangeInterloireMouvementObservation { Observations = DRMDematInterloireCst.Observations.ReintegrationExport };

                IterationBALANCourante.Observations = entreesVinSuspendus.ReintegrationExport.Observations;
            }

            entreesVinSuspendus.ReintegrationExport.VolumeMouvement += DematerialisationRules.DonnerVolumeEntree(IterationBALANCourante, VinAlc);
        }

        /// <summary>
        /// Replacements are grouped by the acquittal month, turned into the integer YYYYMM. Lines
        /// acquitted in the same month add up into one entry, and each other month gets its own
        /// entry. DateAcquittement must have a value. Observations from every line are merged into
        /// the entry.
        /// </summary>
        private void AjouterReplacement(EchangeInterloireSuspEntrees entreesVinSuspendus)
        {
            var dateCompensation = Convert.ToInt32(IterationBALANCourante.DateAcquittement.Value.ToString("yyyyMM", CultureInfo.CurrentCulture), CultureInfo.CurrentCulture);

            var replacement = entreesVinSuspendus.EntreeReplacementSuspension.FirstOrDefault(x => x.PeriodeReplacement == dateCompensation);

            if(replacement == null)
            {
                replacement = new EchangeInterloireSuspEntreesReplacementSuspension { PeriodeReplacement = dateCompensation };
                entreesVinSuspendus.EntreeReplacementSuspension.Add(replacement);
            }

            replacement.VolumeEntreeReplacement += DematerialisationRules.DonnerVolumeEntree(IterationBALANCourante, VinAlc);
            replacement.Observations = DematerialisationRules.CompleterObservations(replacement.Observations, IterationBALANCourante.Observations);
        }

        /// <summary>
        /// Suspended exits are tested in order and the first match wins. Fabrication is tested
        /// before losses. Lines under DAA that are not business entries with a movement title go to
        /// AjouterMouvementSortiesDAA, which sets its own CodeBalise. Anything left is tagged
        /// Inconnu.
        /// </summary>
        private void AjouterMouvementSortiesVinAlcSuspendus(EchangeInterloireSuspSorties sortiesVinSuspendus)
        {
            if(MvtComptaMatNatureRules.EstSortieTravailAFacon(IterationBALANCourante))
            {
                sortiesVinSuspendus.SortieTAF += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
                sortiesVinSuspendus.SortieTAFSpecified = true;

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_TAF_susp;
            }
            else if(MvtComptaMatNatureRules.EstDegustationConsoFam(IterationBALANCourante))
            {
                sortiesVinSuspendus.SortieConsommationDegustation += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
                sortiesVinSuspendus.SortieConsommationDegustationSpecified = true;

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_ConsoDegustation_susp;
            }
            else if(EstMouvementSortieTransfert() || DematerialisationRules.EstMiseBtDecondiBtAlcool(IterationBALANCourante))
            {
                // On exit, lines matched by EstMiseBtDecondiBtAlcool count as transfers, whereas
                // on entry they count as production.
                sortiesVinSuspendus.Transfert += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
                sortiesVinSuspendus.TransfertSpecified = true;

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_Transfert_susp;
            }
            else if(MvtComptaMatNatureRules.EstRepli(IterationBALANCourante))
            {
                sortiesVinSuspendus.Repli += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
                sortiesVinSuspendus.RepliSpecified = true;

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_Repli_susp;
            }
            else if(MvtComptaMatNatureRules.EstDeclassement(IterationBALANCourante))
            {
                sortiesVinSuspendus.Declassement += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
                sortiesVinSuspendus.DeclassementSpecified = true;

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_Declassement;
            }
            else if(MvtComptaMatNatureRules.EstFabrication(IterationBALANCourante.NatureMvt))
            {
                sortiesVinSuspendus.FabricationAutreProduit += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
                sortiesVinSuspendus.FabricationAutreProduitSpecified = true;

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinALc_Sortie_FabricationAutreProduit;
            }
            else if(EstMouvementPerte())
            {
                sortiesVinSuspendus.SortieManipulationsPertes += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
                sortiesVinSuspendus.SortieManipulationsPertesSpecified = true;

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_ManipulationsPertes;
            }
            else if(MvtComptaMatNatureRules.EstSortieMouvementVCI(IterationBALANCourante))
            {
                sortiesVinSuspendus.RevendicationVCI += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
                sortiesVinSuspendus.RevendicationVCISpecified = true;

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_RevendicationVCI;
            }
            else if(EstMouvementSortieLies())
            {
                AjouterSortieLies(sortiesVinSuspendus);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_Lies_Vinaigre;
            }
            else if(MvtComptaMatNatureRules.EstDistillation(IterationBALANCourante))
            {
                AjouterDistillation(sortiesVinSuspendus);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_Distillation;
            }
            else if(MvtComptaMatNatureRules.EstInventairePerteDouane(IterationBALANCourante))
            {
                AjouterDestruction(sortiesVinSuspendus);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_Destruction;
            }
            else if(EstSortieCRD() || MvtComptaMatNatureRules.EstApposition(IterationBALANCourante))
            {
                // CRD exits and appositions share one list grouped by CRD fiscality.
                AjouterMouvementSortieCRD(sortiesVinSuspendus);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_SortieCRD;
            }
            else if(EstSortieVracSansContrat())
            {
                sortiesVinSuspendus.SortieVracSansContrat += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
                sortiesVinSuspendus.SortieVracSansContratSpecified = true;

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_SortieVracSansContrat;
            }
            else if(IterationBALANCourante.ModeCircu == ModeCirculation.DAA && !DematerialisationRules.EstSortieSaisieMetierAvecTitreMvt(IterationBALANCourante))
            {
                AjouterMouvementSortiesDAA(sortiesVinSuspendus);
            }
            else
            {
                IterationBALANCourante.CodeBalise = CodeBaliseEnum.Inconnu;
            }
        }

        private void TraiterReleveNonApurement()
        {
            // TraitementApresCompletionNonApurement later checks only whether this list is
            // non-empty.
            _echangeInterloire.ReleveDeNonApurement.AddRange(_dematerialisationNonApurementRules.TraiterReleveNonApurement<EchangeInterloireRnaDocumentNonApure>());
        }

        private bool EstMouvementSortieTransfert()
        {
            // On exit, a miscellaneous lessor movement also counts as a transfer, besides every
            // case in EstMouvementTransfert.
            return (MvtComptaMatNatureRules.EstMouvementDiversBailleur(IterationBALANCourante.NatureMvt) || EstMouvementTransfert());
        }

        private bool EstMouvementTransfert()
        {
            // Covers account changes, relocations (including those entered as miscellaneous
            // movements) and repli movements absent from ListeMouvementsRepliDifferentSansIG.
            // Example: if any repli line of a movement has a code not beginning with "4", no line
            // of that movement counts as a transfer. A repli line here must carry a movement id.
            return (MvtComptaMatNatureRules.EstChangementCompte(IterationBALANCourante) || MvtComptaMatNatureRules.EstRelogement(IterationBALANCourante) || MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(IterationBALANCourante) || (MvtComptaMatNatureRules.EstRepli(IterationBALANCourante) && !ListeMouvementsRepliDifferentSansIG.Contains(IterationBALANCourante.MvtComptaMatId.Value)));
        }

        private bool EstMouvementPerte()
        {
            // Losses are losses other than lees, plus mutage, reduction and coupage. These three
            // count as manipulation on the entry side.
            return (MvtComptaMatNatureRules.EstPerteHorsPerteLies(IterationBALANCourante) || MvtComptaMatNatureRules.EstMutage(IterationBALANCourante.NatureMvt) || MvtComptaMatNatureRules.EstReduction(IterationBALANCourante.NatureMvt) || MvtComptaMatNatureRules.EstCoupage(IterationBALANCourante.NatureMvt));
        }

        private bool EstMouvementSortieLies()
        {
            // Lees exits are a lees loss, the Lies nature (compared case-insensitively), or the
            // Lies_a_expedier circulation mode.
            return (MvtComptaMatNatureRules.EstPerteLies(IterationBALANCourante) || string.Equals(IterationBALANCourante.NatureMvt, MvtComptaMatNature.Lies.GetDataValue(), StringComparison.OrdinalIgnoreCase) || IterationBALANCourante.ModeCircu == ModeCirculation.Lies_a_expedier);
        }

        #region "Traitements des produits dérivés"

        /// <summary>
        /// Derived-product lines. Only the three handled kinds get a label, and only their
        /// suspended lines are added; their duty-paid lines are ignored. An unhandled kind is
        /// reported the first time one of its lines has a non-zero volume. Zero-volume lines are
        /// neither reported nor remembered, so a later moving line of the same kind still reports.
        /// </summary>
        private void TraiterProduitsDerives()
        {
            if(EstProduitDeriveGere(IterationBALANCourante.ProduitDerive))
            {
                // The fixed label becomes LibelleCIEL, which AjouterVinAlcSuspendus uses as the
                // product key, so all lines of one kind merge into one product.
                IterationBALANCourante.LibelleCIEL = DonnerLibPersoProduitDerive(IterationBALANCourante.ProduitDerive);
            }
            else
            {
                if(!_listeProduitDeriveNonGere.Contains(IterationBALANCourante.ProduitDerive))
                {
                    if(IterationBALANCourante.VolEffEntree != 0 || IterationBALANCourante.VolEffSortie != 0)
                    {
                        DematerialisationRules.CompleterRapportErreur(_rapportErreur, false, IterationBALANCourante.ProduitDerive, _dateDeclaration, string.Empty, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.ProduitDeriveNonGere", IterationBALANCourante.ProduitDerive));
                        _listeProduitDeriveNonGere.Add(IterationBALANCourante.ProduitDerive);
                    }
                }

                return;
            }

            if(string.Equals(IterationBALANCourante.DetentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                AjouterVinAlcSuspendus();
            }
        }

        /// <summary>
        /// Handled means one of the three codes JpDRAL, JpDRAB or JpDRAR, compared
        /// case-insensitively. DonnerLibPersoProduitDerive maps the same three codes.
        /// </summary>
        private static bool EstProduitDeriveGere(string produitDeriveId)
        {
            return (string.Equals(produitDeriveId, ProduitDerive.JpDRAL.GetDataValue(), StringComparison.OrdinalIgnoreCase) || string.Equals(produitDeriveId, ProduitDerive.JpDRAB.GetDataValue(), StringComparison.OrdinalIgnoreCase) || string.Equals(produitDeriveId, ProduitDerive.JpDRAR.GetDataValue(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Every derived-product exit goes to the lees/vinegar bucket, whatever its nature.
        /// </summary>
        private void AjouterMouvementSortiesProduitDeriveSuspendus(EchangeInterloireSuspSorties sortiesVinSuspendus)
        {
            AjouterSortieLies(sortiesVinSuspendus);

            IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_Lies_Vinaigre;
        }

        /// <summary>
        /// A derived-product entry counts as production when EstMouvementRecoltePD holds, and as
        /// manipulation otherwise.
        /// </summary>
        private void AjouterMouvementEntreesProduitDeriveSuspendus(EchangeInterloireSuspEntrees entreesVinSuspendus)
        {
            if(EstMouvementRecoltePD())
            {
                AjouterEntreeProduction(entreesVinSuspendus);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Entree_Production;
            }
            else
            {
                AjouterEntreeManipulation(entreesVinSuspendus);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Entree_Manipulation;
            }
        }

        /// <summary>
        /// True for harvest, for VCI destruction, or for a lees loss whose movement id the pre-pass
        /// saw on a harvest line.
        /// </summary>
        private bool EstMouvementRecoltePD()
        {
            return (MvtComptaMatNatureRules.EstRecolte(IterationBALANCourante.NatureMvt) ||
                    MvtComptaMatNatureRules.EstDestructionVCI(IterationBALANCourante) ||
                    (MvtComptaMatNatureRules.EstPerteLies(IterationBALANCourante) && !GuidHelper.IsNullOrEmpty(IterationBALANCourante.MvtComptaMatId) && ListeMouvementsRecolte.Contains(IterationBALANCourante.MvtComptaMatId.Value)));
        }

        #endregion

        private bool EstEntreeVCI()
        {
            // VCI entries are the MouvementVCI and ReceptionVCI natures.
            return (EnumHelper.IsDataValueEqual(IterationBALANCourante.NatureMvt, MvtComptaMatNature.MouvementVCI) || EnumHelper.IsDataValueEqual(IterationBALANCourante.NatureMvt, MvtComptaMatNature.ReceptionVCI));
        }

        /// <summary>
        /// A line taxed outside France whose SortieTaxable is the no code goes to export by
        /// country. A line taxed in France is looked up in the Interloire referential and then
        /// tested for EACRD, contract and no contract, in that order. A line taxed outside France
        /// with any other SortieTaxable value is tagged Inconnu.
        /// </summary>
        private void AjouterMouvementSortiesDAA(EchangeInterloireSuspSorties sortiesVinSuspendus)
        {
            if(!DematerialisationRules.EstPaysTaxationFrance(IterationBALANCourante.PaysTaxation) && string.Equals(IterationBALANCourante.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase))
            {
                AjouterSortieDAAExport(sortiesVinSuspendus);

                IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_Exportation_HorsFrance;
            }
            else if(DematerialisationRules.EstPaysTaxationFrance(IterationBALANCourante.PaysTaxation))
            {
                // The referential is queried once per French DAA line, using the current VinAlc's
                // code. No result is cached.
                var produitInterloireResult = _fournisseurDonnees.DonnerProduitInterloire(VinAlc.DematCodeINAO);
                GestionErreurs.Merge(produitInterloireResult);

                // The product counts as Interloire when the referential knows it and it is not
                // flagged EstHorsInterpro.
                var estProduitInterloire = produitInterloireResult.Value != null && !produitInterloireResult.Value.EstHorsInterpro;

                if(EstSortieEACRD(estProduitInterloire))
                {
                    sortiesVinSuspendus.SortieEntrepositaireAgreeCRD += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
                    sortiesVinSuspendus.SortieEntrepositaireAgreeCRDSpecified = true;

                    IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_EntrepositaireAgreeCRD;
                }
                else if(EstSortieContrat(estProduitInterloire))
                {
                    AjouterMouvementSortieContrat(sortiesVinSuspendus);

                    IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_SortieContrat;
                }
                else if(EstSortieHorsContrat(estProduitInterloire))
                {
                    sortiesVinSuspendus.SortieVenteHorsContratITL += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
                    sortiesVinSuspendus.SortieVenteHorsContratITLSpecified = true;

                    IterationBALANCourante.CodeBalise = CodeBaliseEnum.ivVinAlc_Sortie_SortieVenteHorsContrat;
                }
                else
                {
                    IterationBALANCourante.CodeBalise = CodeBaliseEnum.Inconnu;
                }
            }
            else
            {
                IterationBALANCourante.CodeBalise = CodeBaliseEnum.Inconnu;
            }
        }

        /// <summary>
        /// Exports are grouped per taxation country, compared case-insensitively. Each line adds
        /// its exit volume to its country's entry.
        /// </summary>
        private void AjouterSortieDAAExport(EchangeInterloireSuspSorties sortiesVinSuspendus)
        {
            var sortieExport = sortiesVinSuspendus.SortieExportHorsFrance.FirstOrDefault(x => string.Equals(x.Pays, IterationBALANCourante.PaysTaxation, StringComparison.OrdinalIgnoreCase));

            if(sortieExport == null)
            {
                sortieExport = new EchangeInterloireSuspSortiesExportHorsFrance { Pays = IterationBALANCourante.PaysTaxation };
                sortiesVinSuspendus.SortieExportHorsFrance.Add(sortieExport);
            }

            sortieExport.VolumeExport += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
        }

        private bool EstSortieCRD()
        {
            // True only under the CRD fiscal state, with mode AcciseHorsExport or ExportQuitus.
            return (string.Equals(IterationBALANCourante.EtatFiscal, EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase) && (IterationBALANCourante.ModeCircu == ModeCirculation.AcciseHorsExport || IterationBALANCourante.ModeCircu == ModeCirculation.ExportQuitus));
        }

        private bool EstSortieVracSansContrat()
        {
            // True only for sales with fiscal state Aucun or Neutre and SortieTaxable equal to the
            // yes code. Any other state or nature gives false.
            if(string.Equals(IterationBALANCourante.EtatFiscal, EtatFiscalLogeCode.Aucun, StringComparison.OrdinalIgnoreCase) || string.Equals(IterationBALANCourante.EtatFiscal, EtatFiscalLogeCode.Neutre, StringComparison.OrdinalIgnoreCase))
            {
                if(MvtComptaMatNatureRules.EstVente(IterationBALANCourante))
                {
                    return string.Equals(IterationBALANCourante.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase);
                }
            }

            return false;
        }

        /// <summary>
        /// Example: an Interloire product, or a line under CRD, with SortieTaxable equal to the no
        /// code and no purchase contract, is an EACRD exit. The same line with a contract number is
        /// not, and falls through to EstSortieContrat.
        /// </summary>
        private bool EstSortieEACRD(bool estProduitInterloire)
        {
            if(estProduitInterloire || string.Equals(IterationBALANCourante.EtatFiscal, EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
            {
                if(string.Equals(IterationBALANCourante.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase))
                {
                    return !EstContratAchatRenseigne();
                }
            }

            return false;
        }

        private bool EstSortieContrat(bool estProduitInterloire)
        {
            // Requires state Aucun or Neutre, an Interloire product and a contract number.
            // Example: Neutre, Interloire, no contract and SortieTaxable yes fail this test, EACRD
            // and HorsContrat alike, so the line ends as Inconnu.
            return (string.Equals(IterationBALANCourante.EtatFiscal, EtatFiscalLogeCode.Aucun, StringComparison.OrdinalIgnoreCase) || string.Equals(IterationBALANCourante.EtatFiscal, EtatFiscalLogeCode.Neutre, StringComparison.OrdinalIgnoreCase)) && estProduitInterloire && EstContratAchatRenseigne();
        }

        private bool EstSortieHorsContrat(bool estProduitInterloire)
        {
            // Requires state Aucun or Neutre and a product that is not Interloire, whether or not
            // there is a contract.
            return (string.Equals(IterationBALANCourante.EtatFiscal, EtatFiscalLogeCode.Aucun, StringComparison.OrdinalIgnoreCase) || string.Equals(IterationBALANCourante.EtatFiscal, EtatFiscalLogeCode.Neutre, StringComparison.OrdinalIgnoreCase)) && !estProduitInterloire;
        }

        private bool EstContratAchatRenseigne()
        {
            return !StringHelperGc.IsNullOrEmptyWithTrim(IterationBALANCourante.NrContratAchat);
        }

        /// <summary>
        /// CRD exits are grouped by the fiscality that DonnerFiscaliteCRD returns for the line,
        /// compared case-insensitively. It is computed once for the search and again when a new
        /// entry is created.
        /// </summary>
        private void AjouterMouvementSortieCRD(EchangeInterloireSuspSorties sortiesVinSuspendus)
        {
            var sortieCRD = sortiesVinSuspendus.SortieCRD.FirstOrDefault(x => string.Equals(x.FiscaliteCRD, DematerialisationFranceLinkRules.DonnerFiscaliteCRD(IterationBALANCourante), StringComparison.OrdinalIgnoreCase));

            if(sortieCRD == null)
            {
                sortieCRD = new EchangeInterloireSuspSortiesCRD { FiscaliteCRD = DematerialisationFranceLinkRules.DonnerFiscaliteCRD(IterationBALANCourante) };
                sortiesVinSuspendus.SortieCRD.Add(sortieCRD);
            }

            sortieCRD.VolumeSortieCRD += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
        }

        private void AjouterMouvementSortieContrat(EchangeInterloireSuspSorties sortiesVinSuspendus)
        {
            // Contract exits are grouped per purchase contract number, compared
            // case-insensitively.
            var sortieContrat = sortiesVinSuspendus.SortieContratITL.FirstOrDefault(x => string.Equals(x.NumeroContrat, IterationBALANCourante.NrContratAchat, StringComparison.OrdinalIgnoreCase));

            if(sortieContrat == null)
            {
                sortieContrat = new EchangeInterloireSuspSortiesContratAchat { NumeroContrat = IterationBALANCourante.NrContratAchat };

                sortiesVinSuspendus.SortieContratITL.Add(sortieContrat);
            }

            sortieContrat.VolumeSortieContrat += DematerialisationRules.DonnerVolumeSortie(IterationBALANCourante, VinAlc);
        }

        #region "Traitements des Capsules"

        private void TraiterCapsules()
        {
            // Appends the CRD accounts that the helper builds from the capsule lines given to the
            // constructor.
            _echangeInterloire.CompteCRD.AddRange(_dematerialisationInterloireCRDRules.TraiterCapsules());
        }

        #endregion

        #endregion

        #region "TraitementApresCompletion"

        /// <summary>
        /// For each duty-paid product, the computed end stock is formatted start plus formatted
        /// entries minus formatted exits. It is compared with the real end stock to emit a gap line
        /// when they differ. Start and end are then formatted in place, checked for negative values
        /// and used for the nil test. Any entry or exit block also clears the nil flag, even at
        /// zero volume.
        /// </summary>
        private void TraitementApresCompletionAcquittes()
        {
            foreach(var vinAlcAcquittes in _echangeInterloire.DroitsAcquittes)
            {
                // Taken before formatting. GenererMvtEcartsArrondis formats it itself for the
                // comparison and passes the raw value to the gap line.
                var stockFinReel = vinAlcAcquittes.StockFinPeriode;
                var stockFinCalcule = DematerialisationRules.FormaterVolumes(vinAlcAcquittes.StockDebutPeriode, _nbDecimales);

                foreach(var produitAcquitte in vinAlcAcquittes.ProduitAcquittes)
                {
                    if(produitAcquitte.EntreesVinAcquittes != null)
                    {
                        stockFinCalcule += CalculerVolumeEntreesAcquittesViaBalises(produitAcquitte.EntreesVinAcquittes);

                        PasserEtatDeclarationNeantAFaux();
                    }

                    if(produitAcquitte.SortiesVinAcquittes != null)
                    {
                        stockFinCalcule -= CalculerVolumeSortiesAcquittesViaBalises(produitAcquitte.SortiesVinAcquittes);

                        PasserEtatDeclarationNeantAFaux();
                    }

                    // Hands the tags collected during routing to the shared control, once per
                    // centilisation entry.
                    DematerialisationRules.ControlerDictionnaireBalisesIterations(produitAcquitte.DicBalisesIterationsBALAN, _rapportErreur, _activationDematerialisation);
                }

                // Inside GenererMvtEcartsArrondis the gap line is routed into this product's
                // nested buckets only. DroitsAcquittes itself is not modified, so the enclosing
                // foreach is undisturbed.
                var iterationEcart = GenererMvtEcartsArrondis(stockFinReel, stockFinCalcule, null, vinAlcAcquittes);

                if(iterationEcart != null)
                {
                    // Appending to the caller's list makes the gap line visible alongside the real
                    // balance lines.
                    _iterationBALAN.Add(iterationEcart);
                }

                // Formatting in place comes after the gap check, so the exchange carries the
                // formatted stocks.
                vinAlcAcquittes.StockDebutPeriode = DematerialisationRules.FormaterVolumes(vinAlcAcquittes.StockDebutPeriode, _nbDecimales);
                vinAlcAcquittes.StockFinPeriode = DematerialisationRules.FormaterVolumes(vinAlcAcquittes.StockFinPeriode, _nbDecimales);

                ControlerStockNegatif(vinAlcAcquittes.StockDebutPeriode, vinAlcAcquittes.StockFinPeriode, vinAlcAcquittes.LibellePersonnalise);

                if(vinAlcAcquittes.StockDebutPeriode != 0 || vinAlcAcquittes.StockFinPeriode != 0)
                {
                    PasserEtatDeclarationNeantAFaux();
                }
            }
        }

        /// <summary>
        /// Rounds each duty-paid exit bucket in place and returns their sum: other exits (when
        /// present), replacement under suspension, and sales.
        /// </summary>
        private decimal CalculerVolumeSortiesAcquittesViaBalises(EchangeInterloireAcqSorties sortiesVinAcquittes)
        {
            decimal volumeSortiesAcquittes = 0;

            if(sortiesVinAcquittes.AutresSortiesAcquittes != null)
            {
                sortiesVinAcquittes.AutresSortiesAcquittes.VolumeMouvement = DematerialisationRules.FormaterVolumes(sortiesVinAcquittes.AutresSortiesAcquittes.VolumeMouvement, _nbDecimales);
                volumeSortiesAcquittes += sortiesVinAcquittes.AutresSortiesAcquittes.VolumeMouvement;
            }

            sortiesVinAcquittes.SortieReplacementSuspension = DematerialisationRules.FormaterVolumes(sortiesVinAcquittes.SortieReplacementSuspension, _nbDecimales);
            volumeSortiesAcquittes += sortiesVinAcquittes.SortieReplacementSuspension;

            sortiesVinAcquittes.SortieVentesAcquittes = DematerialisationRules.FormaterVolumes(sortiesVinAcquittes.SortieVentesAcquittes, _nbDecimales);
            volumeSortiesAcquittes += sortiesVinAcquittes.SortieVentesAcquittes;

            return volumeSortiesAcquittes;
        }

        /// <summary>
        /// Rounds the duty-paid purchase total and the other-entries bucket (when present) in
        /// place, and returns their sum.
        /// </summary>
        private decimal CalculerVolumeEntreesAcquittesViaBalises(EchangeInterloireAcqEntrees entreesVinAcquittes)
        {
            decimal totalEntreesVinAcquittes = 0;

            entreesVinAcquittes.AchatVinAcquittes = DematerialisationRules.FormaterVolumes(entreesVinAcquittes.AchatVinAcquittes, _nbDecimales);
            totalEntreesVinAcquittes += entreesVinAcquittes.AchatVinAcquittes;

            if(entreesVinAcquittes.AutresEntreesAcquittes != null)
            {
                entreesVinAcquittes.AutresEntreesAcquittes.VolumeMouvement = DematerialisationRules.FormaterVolumes(entreesVinAcquittes.AutresEntreesAcquittes.VolumeMouvement, _nbDecimales);
                totalEntreesVinAcquittes += entreesVinAcquittes.AutresEntreesAcquittes.VolumeMouvement;
            }

            return totalEntreesVinAcquittes;
        }

        /// <summary>
        /// Same steps as the duty-paid pass, plus ConsoliderMouvementInventaireSuspendus. That step
        /// runs after the gap check; netting excess against destruction leaves their difference
        /// unchanged, so the check gives the same result either way.
        /// </summary>
        private void TraitementApresCompletionSuspendus()
        {
            foreach(var vinAlcSuspendu in _echangeInterloire.DroitsSuspendus)
            {
                var stockFinReel = vinAlcSuspendu.StockFinPeriode;
                var stockFinCalcule = DematerialisationRules.FormaterVolumes(vinAlcSuspendu.StockDebutPeriode, _nbDecimales);

                foreach(var produitSuspendu in vinAlcSuspendu.ProduitSuspendus)
                {
                    if(produitSuspendu.EntreesVinSuspendus != null)
                    {
                        stockFinCalcule += CalculerVolumeEntreesSuspendusViaBalises(produitSuspendu.EntreesVinSuspendus);

                        PasserEtatDeclarationNeantAFaux();
                    }

                    if(produitSuspendu.SortiesVinSuspendus != null)
                    {
                        stockFinCalcule -= CalculerVolumeSortiesSuspendusViaBalise(produitSuspendu.SortiesVinSuspendus);

                        PasserEtatDeclarationNeantAFaux();
                    }

                    DematerialisationRules.ControlerDictionnaireBalisesIterations(produitSuspendu.DicBalisesIterationsBALAN, _rapportErreur, _activationDematerialisation);
                }

                var iterationEcart = GenererMvtEcartsArrondis(stockFinReel, stockFinCalcule, vinAlcSuspendu, null);

                if(iterationEcart != null)
                {
                    _iterationBALAN.Add(iterationEcart);
                }

                ConsoliderMouvementInventaireSuspendus(vinAlcSuspendu);

                vinAlcSuspendu.StockDebutPeriode = DematerialisationRules.FormaterVolumes(vinAlcSuspendu.StockDebutPeriode, _nbDecimales);
                vinAlcSuspendu.StockFinPeriode = DematerialisationRules.FormaterVolumes(vinAlcSuspendu.StockFinPeriode, _nbDecimales);

                ControlerStockNegatif(vinAlcSuspendu.StockDebutPeriode, vinAlcSuspendu.StockFinPeriode, vinAlcSuspendu.LibellePersonnalise);

                if(vinAlcSuspendu.StockDebutPeriode != 0 || vinAlcSuspendu.StockFinPeriode != 0)
                {
                    PasserEtatDeclarationNeantAFaux();
                }
            }
        }

        /// <summary>
        /// Nets inventory excess against destruction on the first centilisation entry, only when
        /// both are non-zero. Example: excess 3 and destruction 5 leave destruction 2 and no
        /// excess; 5 and 3 leave excess 2; equal volumes remove both. If either one is zero or
        /// missing, nothing changes.
        /// </summary>
        private static void ConsoliderMouvementInventaireSuspendus(EchangeInterloireSuspProduit produitSuspendu)
        {
            var produitCentilisation = produitSuspendu.ProduitSuspendus.FirstOrDefault();

            if(produitCentilisation == null)
            {
                return;
            }

            decimal volumeTotalInventaireEntree = 0;
            decimal volumeTotalInventaireSortie = 0;

            // Either direction's container may be absent, hence the null-conditional access.
            if(produitCentilisation.EntreesVinSuspendus?.Excedent != null)
            {
                volumeTotalInventaireEntree += produitCentilisation.EntreesVinSuspendus.Excedent.VolumeMouvement;
            }

            if(produitCentilisation.SortiesVinSuspendus?.SortieDestruction != null)
            {
                volumeTotalInventaireSortie += produitCentilisation.SortiesVinSuspendus.SortieDestruction.VolumeMouvement;
            }

            if(volumeTotalInventaireEntree != 0 && volumeTotalInventaireSortie != 0)
            {
                if(volumeTotalInventaireEntree == volumeTotalInventaireSortie)
                {
                    produitCentilisation.EntreesVinSuspendus.Excedent = null;
                    produitCentilisation.SortiesVinSuspendus.SortieDestruction = null;
                }
                else if(volumeTotalInventaireEntree > volumeTotalInventaireSortie)
                {
                    produitCentilisation.EntreesVinSuspendus.Excedent.VolumeMouvement = Math.Abs(volumeTotalInventaireEntree - volumeTotalInventaireSortie);

                    if(produitCentilisation.SortiesVinSuspendus != null)
                    {
                        produitCentilisation.SortiesVinSuspendus.SortieDestruction = null;
                    }
                }
                else
                {
                    produitCentilisation.SortiesVinSuspendus.SortieDestruction.VolumeMouvement = Math.Abs(volumeTotalInventaireEntree - volumeTotalInventaireSortie);

                    if(produitCentilisation.EntreesVinSuspendus != null)
                    {
                        produitCentilisation.EntreesVinSuspendus.Excedent = null;
                    }
                }
            }
        }

        /// <summary>
        /// Compares the formatted real end stock with the computed one. Example: formatted start
        /// 10.00 plus entries 5.01 gives 15.01; a formatted real end of 15.00 differs, so the
        /// shared rules build a gap line from both values. Callers pass exactly one of the two
        /// products. On a match the method returns null and builds nothing.
        /// </summary>
        private DRMBalanceIterationBALAN GenererMvtEcartsArrondis(decimal stockFinReel, decimal stockFinCalculeViaBalises, EchangeInterloireSuspProduit produitSuspendu, EchangeInterloireAcqProduit produitAcquitte)
        {
            DRMBalanceIterationBALAN iterationEcart = null;

            if(DematerialisationRules.FormaterVolumes(stockFinReel, _nbDecimales) != stockFinCalculeViaBalises)
            {
                bool estVinAlc;
                string libPerso;
                string libFiscal;

                if(produitSuspendu != null)
                {
                    // The product is treated as wine/alcohol when it carries a non-empty VinAlcId.
                    estVinAlc = !GuidHelper.IsNullOrEmpty(produitSuspendu.VinAlcId);
                    libPerso = produitSuspendu.LibellePersonnalise;
                    libFiscal = produitSuspendu.LibelleFiscal;
                }
                else
                {
                    estVinAlc = !GuidHelper.IsNullOrEmpty(produitAcquitte.VinAlcId);
                    libPerso = produitAcquitte.LibellePersonnalise;
                    libFiscal = produitAcquitte.LibelleFiscal;
                }

                iterationEcart = DematerialisationFranceLinkRules.ConstruireIterationMvtEcart(stockFinReel, stockFinCalculeViaBalises, estVinAlc, libPerso, libFiscal, _nbDecimales);
                // The routing helpers read the cursor, so it must point to the gap line before the
                // calls below. It stays there afterwards.
                IterationBALANCourante = iterationEcart;

                // Setting VinAlcId lets the VinAlc property resolve the product's VinAlc while the
                // gap volume is computed.
                IterationBALANCourante.VinAlcId = produitSuspendu == null ? produitAcquitte.VinAlcId : produitSuspendu.VinAlcId;

                if(produitSuspendu != null)
                {
                    AjouterMouvementVinAlcSuspendus(produitSuspendu);
                }
                else
                {
                    AjouterMouvementVinAlcAcquittes(produitAcquitte);
                }
            }

            return iterationEcart;
        }

        /// <summary>
        /// Rounds every suspended exit bucket in place, including each entry of the grouped lists,
        /// and returns the total. Buckets that carry observations count only when present.
        /// </summary>
        private decimal CalculerVolumeSortiesSuspendusViaBalise(EchangeInterloireSuspSorties sortiesVinSuspendus)
        {
            decimal totalSortiesvinSuspendus = 0;

            sortiesVinSuspendus.Declassement = DematerialisationRules.FormaterVolumes(sortiesVinSuspendus.Declassement, _nbDecimales);
            totalSortiesvinSuspendus += sortiesVinSuspendus.Declassement;

            sortiesVinSuspendus.FabricationAutreProduit = DematerialisationRules.FormaterVolumes(sortiesVinSuspendus.FabricationAutreProduit, _nbDecimales);
            totalSortiesvinSuspendus += sortiesVinSuspendus.FabricationAutreProduit;

            sortiesVinSuspendus.Repli = DematerialisationRules.FormaterVolumes(sortiesVinSuspendus.Repli, _nbDecimales);
            totalSortiesvinSuspendus += sortiesVinSuspendus.Repli;

            sortiesVinSuspendus.RevendicationVCI = DematerialisationRules.FormaterVolumes(sortiesVinSuspendus.RevendicationVCI, _nbDecimales);
            totalSortiesvinSuspendus += sortiesVinSuspendus.RevendicationVCI;

            sortiesVinSuspendus.SortieConsommationDegustation = DematerialisationRules.FormaterVolumes(sortiesVinSuspendus.SortieConsommationDegustation, _nbDecimales);
            totalSortiesvinSuspendus += sortiesVinSuspendus.SortieConsommationDegustation;

            // Each contract entry is rounded before the sum, so the total matches the values
            // written to the exchange.
            sortiesVinSuspendus.SortieContratITL.ForEach(s => { s.VolumeSortieContrat = DematerialisationRules.FormaterVolumes(s.VolumeSortieContrat, _nbDecimales); });
            totalSortiesvinSuspendus += sortiesVinSuspendus.SortieContratITL.Sum(s => s.VolumeSortieContrat);

            sortiesVinSuspendus.SortieCRD.ForEach(s => { s.VolumeSortieCRD = DematerialisationRules.FormaterVolumes(s.VolumeSortieCRD, _nbDecimales); });
            totalSortiesvinSuspendus += sortiesVinSuspendus.SortieCRD.Sum(s => s.VolumeSortieCRD);

            if(sortiesVinSuspendus.SortieDestruction != null)
            {
                sortiesVinSuspendus.SortieDestruction.VolumeMouvement = DematerialisationRules.FormaterVolumes(sortiesVinSuspendus.SortieDestruction.VolumeMouvement, _nbDecimales);
                totalSortiesvinSuspendus += sortiesVinSuspendus.SortieDestruction.VolumeMouvement;
            }

            if(sortiesVinSuspendus.SortieDistillation != null)
            {
                sortiesVinSuspendus.SortieDistillation.VolumeMouvement = DematerialisationRules.FormaterVolumes(sortiesVinSuspendus.SortieDistillation.VolumeMouvement, _nbDecimales);
                totalSortiesvinSuspendus += sortiesVinSuspendus.SortieDistillation.VolumeMouvement;
            }

            sortiesVinSuspendus.SortieEntrepositaireAgreeCRD = DematerialisationRules.FormaterVolumes(sortiesVinSuspendus.SortieEntrepositaireAgreeCRD, _nbDecimales);
            totalSortiesvinSuspendus += sortiesVinSuspendus.SortieEntrepositaireAgreeCRD;

            sortiesVinSuspendus.SortieExportHorsFrance.ForEach(s => { s.VolumeExport = DematerialisationRules.FormaterVolumes(s.VolumeExport, _nbDecimales); });
            totalSortiesvinSuspendus += sortiesVinSuspendus.SortieExportHorsFrance.Sum(s => s.VolumeExport);

            if(sortiesVinSuspendus.SortieLiesVinaigre != null)
            {
                sortiesVinSuspendus.SortieLiesVinaigre.VolumeMouvement = DematerialisationRules.FormaterVolumes(sortiesVinSuspendus.SortieLiesVinaigre.VolumeMouvement, _nbDecimales);
                totalSortiesvinSuspendus += sortiesVinSuspendus.SortieLiesVinaigre.VolumeMouvement;
            }

            sortiesVinSuspendus.SortieManipulationsPertes = DematerialisationRules.FormaterVolumes(sortiesVinSuspendus.SortieManipulationsPertes, _nbDecimales);
            totalSortiesvinSuspendus += sortiesVinSuspendus.SortieManipulationsPertes;

            sortiesVinSuspendus.SortieTAF = DematerialisationRules.FormaterVolumes(sortiesVinSuspendus.SortieTAF, _nbDecimales);
            totalSortiesvinSuspendus += sortiesVinSuspendus.SortieTAF;

            sortiesVinSuspendus.SortieVenteHorsContratITL = DematerialisationRules.FormaterVolumes(sortiesVinSuspendus.SortieVenteHorsContratITL, _nbDecimales);
            totalSortiesvinSuspendus += sortiesVinSuspendus.SortieVenteHorsContratITL;

            sortiesVinSuspendus.SortieVracSansContrat = DematerialisationRules.FormaterVolumes(sortiesVinSuspendus.SortieVracSansContrat, _nbDecimales);
            totalSortiesvinSuspendus += sortiesVinSuspendus.SortieVracSansContrat;

            sortiesVinSuspendus.Transfert = DematerialisationRules.FormaterVolumes(sortiesVinSuspendus.Transfert, _nbDecimales);
            totalSortiesvinSuspendus += sortiesVinSuspendus.Transfert;

            return totalSortiesvinSuspendus;
        }

        /// <summary>
        /// Rounds every suspended entry bucket in place, including each monthly replacement, and
        /// returns the total. Buckets that carry observations count only when present.
        /// </summary>
        private decimal CalculerVolumeEntreesSuspendusViaBalises(EchangeInterloireSuspEntrees entreesProduit)
        {
            decimal volumeTotalEntreeProduit = 0;

            entreesProduit.Achat = DematerialisationRules.FormaterVolumes(entreesProduit.Achat, _nbDecimales);
            volumeTotalEntreeProduit += entreesProduit.Achat;

            entreesProduit.Declassement = DematerialisationRules.FormaterVolumes(entreesProduit.Declassement, _nbDecimales);
            volumeTotalEntreeProduit += entreesProduit.Declassement;

            entreesProduit.EntreeReplacementSuspension.ForEach(r => { r.VolumeEntreeReplacement = DematerialisationRules.FormaterVolumes(r.VolumeEntreeReplacement, _nbDecimales); });
            volumeTotalEntreeProduit += entreesProduit.EntreeReplacementSuspension.Sum(r => r.VolumeEntreeReplacement);

            entreesProduit.EntreeTAF = DematerialisationRules.FormaterVolumes(entreesProduit.EntreeTAF, _nbDecimales);
            volumeTotalEntreeProduit += entreesProduit.EntreeTAF;

            if(entreesProduit.Excedent != null)
            {
                entreesProduit.Excedent.VolumeMouvement = DematerialisationRules.FormaterVolumes(entreesProduit.Excedent.VolumeMouvement, _nbDecimales);
                volumeTotalEntreeProduit += entreesProduit.Excedent.VolumeMouvement;
            }

            if(entreesProduit.Manipulation != null)
            {
                entreesProduit.Manipulation.VolumeMouvement = DematerialisationRules.FormaterVolumes(entreesProduit.Manipulation.VolumeMouvement, _nbDecimales);
                volumeTotalEntreeProduit += entreesProduit.Manipulation.VolumeMouvement;
            }

            entreesProduit.Production = DematerialisationRules.FormaterVolumes(entreesProduit.Production, _nbDecimales);
            volumeTotalEntreeProduit += entreesProduit.Production;

            entreesProduit.Reintegration = DematerialisationRules.FormaterVolumes(entreesProduit.Reintegration, _nbDecimales);
            volumeTotalEntreeProduit += entreesProduit.Reintegration;

            if(entreesProduit.ReintegrationExport != null)
            {
                entreesProduit.ReintegrationExport.VolumeMouvement = DematerialisationRules.FormaterVolumes(entreesProduit.ReintegrationExport.VolumeMouvement, _nbDecimales);
                volumeTotalEntreeProduit += entreesProduit.ReintegrationExport.VolumeMouvement;
            }

            entreesProduit.Repli = DematerialisationRules.FormaterVolumes(entreesProduit.Repli, _nbDecimales);
            volumeTotalEntreeProduit += entreesProduit.Repli;

            entreesProduit.Transfert = DematerialisationRules.FormaterVolumes(entreesProduit.Transfert, _nbDecimales);
            volumeTotalEntreeProduit += entreesProduit.Transfert;

            entreesProduit.VCIRevendique = DematerialisationRules.FormaterVolumes(entreesProduit.VCIRevendique, _nbDecimales);
            volumeTotalEntreeProduit += entreesProduit.VCIRevendique;

            return volumeTotalEntreeProduit;
        }

        /// <summary>
        /// Each capsule's inventory movements are consolidated by the CRD helper before the nil
        /// test and the stock check, so both see the consolidated values.
        /// </summary>
        private void TraitementApresCompletionCapsules()
        {
            foreach(var capsule in _echangeInterloire.CompteCRD)
            {
                foreach(var produit in capsule.ConditionnementCapsules)
                {
                    DematerialisationInterloireCRDRules.ConsoliderMouvementInventaireCapsule(produit);

                    // Any entry or exit block, or a non-zero stock, makes the declaration non-nil.
                    if(produit.EntreesCapsules != null || produit.SortiesCapsules != null || (produit.StockDebutPeriode != 0 || produit.StockFinPeriode != 0))
                    {
                        PasserEtatDeclarationNeantAFaux();
                    }

                    ControlerStockNegatif(produit.StockDebutPeriode, produit.StockFinPeriode, produit.LibelleCapsule);

                    // Hands the capsule's tag dictionary to the shared control, with the capsule
                    // label for the report.
                    DematerialisationRules.ControlerDictionnaireBalisesIterationCAPSUDemat(produit.DicBalisesIterationsCAPSUDemat, _rapportErreur, produit.LibelleCapsule, _activationDematerialisation);
                }
            }
        }

        private void TraitementApresCompletionNonApurement()
        {
            // A single non-discharge document is enough to make the declaration non-nil.
            if(!EnumerableHelper.IsNullOrEmpty(_echangeInterloire.ReleveDeNonApurement))
            {
                PasserEtatDeclarationNeantAFaux();
            }
        }

        private void PasserEtatDeclarationNeantAFaux()
        {
            _echangeInterloire.DeclarationNeant = false;
        }

        /// <summary>
        /// ControlerStock receives the negated activation flag. A false result records that at
        /// least one stock failed, which TraitementStockNegatif turns into one warning.
        /// </summary>
        private void ControlerStockNegatif(decimal stockDebut, decimal stockFin, string codeArticle)
        {
            if(!DematerialisationRules.ControlerStock(_rapportErreur, _dateDeclaration, stockDebut, stockFin, codeArticle, !_activationDematerialisation))
            {
                existeStockNegatif = true;
            }
        }
        #endregion

        #endregion

        #region "Méthodes statiques"

        /// <summary>
        /// Maps the three handled derived-product codes to their fixed labels. Any other code gives
        /// an empty string, but TraiterProduitsDerives calls this only for handled codes.
        /// </summary>
        private static string DonnerLibPersoProduitDerive(string produitDeriveId)
        {
            if(string.Equals(produitDeriveId, ProduitDerive.JpDRAL.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematInterloireCst.LibelleProduitDerive.Lies;
            }

            if(string.Equals(produitDeriveId, ProduitDerive.JpDRAB.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematInterloireCst.LibelleProduitDerive.DRAB;
            }

            if(string.Equals(produitDeriveId, ProduitDerive.JpDRAR.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematInterloireCst.LibelleProduitDerive.DRAR;
            }

            return string.Empty;
        }

        #endregion

        /// <summary>
        /// Derived-product lines take their code from the shared rules. Other lines take the
        /// current VinAlc's code, or an empty string when no VinAlc matches.
        /// </summary>
        private string DonnerCodeINAO()
        {
            if(!string.IsNullOrEmpty(IterationBALANCourante.ProduitDerive))
            {
                return DematerialisationRules.DonnerCodeInaoDRAouLie(IterationBALANCourante.ProduitDerive, true);
            }

            return VinAlc == null ? string.Empty : VinAlc.DematCodeINAO;
        }

        #region "Méthodes privées"

        /// <summary>
        /// Chooses the label for a wine/alcohol line. When the VinAlc has an INAO code, the
        /// Interloire referential label is tried first. If the referential has none, the VinAlc is
        /// reported once (only for lines with a non-zero volume) and the search goes on. Next comes
        /// the VinAlc's own CIEL label, and last the fiscal label whose code matches
        /// DematLibelleFiscal.
        /// </summary>
        private string RecupererLibellePersonnalise()
        {
            var libellePerso = string.Empty;

            if(!string.IsNullOrEmpty(VinAlc.DematCodeINAO))
            {
                if(VinAlc.DematCodeINAO.StartsWith("4", StringComparison.OrdinalIgnoreCase))
                {
                    // The code is rewritten in the cached VinAlc, so the change persists for later
                    // lines of the same VinAlc, and the referential lookup below uses the new
                    // code. When no type and colour match, the stored code becomes empty.
                    VinAlc.DematCodeINAO = DonnerCodeINAOPourVinSansIG();
                }

                libellePerso = DonnerLibellePersoReferentielInterloire();

                if(!string.IsNullOrEmpty(libellePerso))
                {
                    return libellePerso;
                }

                // Reporting is once per VinAlc code, and only for lines that actually move volume.
                if(!_listeVinAlcRejete.Contains(VinAlc.Code))
                {
                    if(IterationBALANCourante.VolEffEntree != 0 || IterationBALANCourante.VolEffSortie != 0)
                    {
                        DematerialisationRules.CompleterRapportErreur(_rapportErreur, !_activationDematerialisation, VinAlc.Code, _dateDeclaration, string.Empty, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.ProduitNonRepris"));
                        _listeVinAlcRejete.Add(VinAlc.Code);
                    }
                }
            }

            if(!StringHelperGc.IsNullOrEmptyWithTrim(VinAlc.DematLibelleCiel))
            {
                return VinAlc.DematLibelleCiel;
            }

            // The fiscal label list is fetched again on each call that reaches this point.
            var libellesFiscauxResult = _fournisseurDonnees.DonnerListeLibelleFiscal();
            GestionErreurs.Merge(libellesFiscauxResult);

            // When the list fails to load, the result falls back to the referential label, which
            // is empty or null at this point. When it loads but no code matches, FirstOrDefault
            // yields null. TraiterVinAlc then skips the line if that label is blank.
            return libellesFiscauxResult.IsSuccess ? libellesFiscauxResult.Value.Where(x => string.Equals(x.Code, VinAlc.DematLibelleFiscal, StringComparison.OrdinalIgnoreCase)).Select(x => x.Libelle).FirstOrDefault() : libellePerso;
        }

        /// <summary>
        /// Looks up the referential entry for the current code and returns its label. For a code
        /// beginning with "4" (tested on the code as it now stands), when the VinAlc sets
        /// SeparerVinCepageComptaMat and has a grape variety, the variety label is appended after a
        /// space: label L and variety V give "L V". A failed or empty lookup keeps the label built
        /// so far.
        /// </summary>
        private string DonnerLibellePersoReferentielInterloire()
        {
            var libellePerso = string.Empty;

            var produitReferentielInterloireResult = _fournisseurDonnees.DonnerProduitInterloire(VinAlc.DematCodeINAO);
            GestionErreurs.Merge(produitReferentielInterloireResult);

            if(produitReferentielInterloireResult.IsSuccess && produitReferentielInterloireResult.Value != null)
            {
                libellePerso = produitReferentielInterloireResult.Value.Libelle;

                if(VinAlc.DematCodeINAO.StartsWith("4", StringComparison.OrdinalIgnoreCase) && VinAlc.SeparerVinCepageComptaMat)
                {
                    if(VinAlc.CepageId.HasValue)
                    {
                        var cepageResult = _fournisseurDonnees.DonnerCepage(VinAlc.CepageId.Value);
                        GestionErreurs.Merge(cepageResult);

                        if(cepageResult.IsSuccess && cepageResult.Value != null)
                        {
                            libellePerso = libellePerso + " " + cepageResult.Value.Libelle;
                        }
                    }
                }
            }

            return libellePerso;
        }

        /// <summary>
        /// Picks a no-IG code from the wine's type and colour. Sparkling (including base wine for
        /// sparkling) is tested before still, then white, red or rosé selects the constant. Any
        /// other colour, or a type that is neither sparkling nor still, returns an empty string.
        /// TypeVinAlcId must have a value.
        /// </summary>
        private string DonnerCodeINAOPourVinSansIG()
        {
            var codeINAOSansIG = string.Empty;
            var estVinMousseux = false;
            var estVinTranquille = false;

            if(VinAlcRules.EstVinMousseux(VinAlc.TypeVinAlcId.Value) || VinAlc.TypeVinAlcId.Value == TypeVinAlcCode.VinBase_PourEffervescent)
            {
                estVinMousseux = true;
            }
            else if(VinAlcRules.EstVinTranquille(VinAlc.TypeVinAlcId.Value))
            {
                estVinTranquille = true;
            }

            // Colours are compared case-insensitively against the white, red and rosé codes.
            if(string.Equals(VinAlc.CouleurId, CouleurCode.Blanc, StringComparison.OrdinalIgnoreCase))
            {
                if(estVinTranquille)
                {
                    codeINAOSansIG = CodeINAO.VinSansIGBlanc;
                }
                else if(estVinMousseux)
                {
                    codeINAOSansIG = CodeINAO.VinSansIGMousseuxBlanc;
                }
            }
            else
            {
                if(string.Equals(VinAlc.CouleurId, CouleurCode.Rouge, StringComparison.OrdinalIgnoreCase))
                {
                    if(estVinTranquille)
                    {
                        codeINAOSansIG = CodeINAO.VinSansIGRouge;
                    }
                    else if(estVinMousseux)
                    {
                        codeINAOSansIG = CodeINAO.VinSansIGMousseuxRouge;
                    }
                }
                else
                {
                    if(string.Equals(VinAlc.CouleurId, CouleurCode.Rose, StringComparison.OrdinalIgnoreCase))
                    {
                        if(estVinTranquille)
                        {
                            codeINAOSansIG = CodeINAO.VinSansIGRose;
                        }
                        else if(estVinMousseux)
                        {
                            codeINAOSansIG = CodeINAO.VinSansIGMousseuxRose;
                        }
                    }
                }
            }

            return codeINAOSansIG;
        }

        #endregion
    }
}
