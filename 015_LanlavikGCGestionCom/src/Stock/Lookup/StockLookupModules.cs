/*
 * Provides the lookup modules behind the stock screens' pick lists. The enum module works through
 * LoadValues, and the other lookup modules follow one pattern: LoadEntities builds the list
 * offered to the user, KeyToEntity turns a stored key back into an entity, and ViewToText gives
 * the text shown for the selected row. The lists come from different places: enum values filtered
 * by the current application and folder context, tag codes from a dematerialisation manager chosen
 * from declarant settings, a session cache of printable fields narrowed by a filter, and UI
 * services whose BusinessResult is checked before their data is returned.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Parametres.Declaration;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Prototype.CFGIP.Resources;
using Lanlavik.Windows.Specialized;
using Lanlavik.Windows.Specialized.Input;
using System.Linq;
using static Lanlavik.GC.GestionCom.Stock.Inventaire;
using Lanlavik.GC.GestionCom.Stock.Interne;
using Lanlavik.GC.GestionCom.Stock.Parametre;
using Lanlavik.GC.GestionCom.Stock.Utilitaire;
using Lanlavik.GC.GestionCom.Stock.Controles;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Stock.Utilitaire.Impression;
using Lanlavik.GC.GestionCom.Parametres;
using Lanlavik.Windows.Base.SirhWrapper;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.GestionCom.Stock.Dematerialisation;
using Lanlavik.GC.GestionCom.Personnalisation;
using Lanlavik.GC.GestionCom.Stock.DataProviders;
using Lanlavik.GC.GestionCom.Stock.Entities.TraitementPartieRegimeRgp;
using Lanlavik.GC.GestionCom.Stock.Utilitaire.ImpressionAvancee;
using Lanlavik.GC.GestionCom.Common;
using Lanlavik.GC.GestionCom.Stock.Detaxe;
using Declarations = Lanlavik.GC.ComptaMat.Declarations;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation; // mended: the types of the tag lookup (CodeLibelleBaliseDemat, CodeBaliseParam)
    using Declarations = Lanlavik.GC.ComptaMat.Declarations; // mended: within Lanlavik.GC.GestionCom, Declarations names the namespace Lanlavik.GC.GestionCom.Declarations before the alias above
    /// <summary>
    /// Offers only the movement natures that the current application and folder context allow.
    /// </summary>
    public class NatureMouvementStockLookupModule : EnumLookupModule<NatureMouvementStockLookupModule, NatureMouvementStockEnum>
    {
        /// <summary>
        /// Copies every value of the enum, keeps those that FiltrerValeur accepts and returns them
        /// in a new order.
        /// </summary>
        protected override IEnumerable<NatureMouvementStockEnum> LoadValues()
        {
            List<NatureMouvementStockEnum> listeValeurs = new List<NatureMouvementStockEnum>();
            listeValeurs.AddRange(Enum.GetValues(typeof(NatureMouvementStockEnum)) as IEnumerable<NatureMouvementStockEnum>);
            // Sorting is by the member's name text, not by its numeric value, so the list reads
            // alphabetically.
            return listeValeurs.Where(natureMouvementStock => FiltrerValeur(natureMouvementStock)).OrderBy(x => x.ToString());
        }

        /// <summary>
        /// Reads the default application and folder contexts on every call, so the answer follows
        /// the context at the time of the call rather than at load time; the decision itself is
        /// left to EstNatureMouvementActif.
        /// </summary>
        private static bool FiltrerValeur(NatureMouvementStockEnum natureMouvementStock)
        {
            InfosAppliUIContext ctxApp = InfosAppliUIContext.DefaultContext;
            InfosDossierUIContext ctxDossier = InfosDossierUIContext.DefaultContext;
            return NatureMouvementStockRulescs.EstNatureMouvementActif
                (
                    natureMouvementStock,
                    ctxApp.EstAppliFrance,
                    ctxApp.EstLogicielViticole,
                    ctxDossier.PossedeModuleRegistreDeCaveActif,
                    ctxDossier.PossedeModuleRegistreDeCaveAutonomeActif,
                    ctxDossier.PossedeModuleERPActif
                );
        }

        /// <summary>
        /// Combines every active nature into one value with a bitwise OR, as a "select all" for a
        /// flags-style enum; for example, if only members worth 1 and 4 pass FiltrerValeur, the
        /// result is 5.
        /// </summary>
        public static NatureMouvementStockEnum DonnerValeurSelectionneTout()
        {
            // Starting from 0 means the result is 0 when no nature is active.
            NatureMouvementStockEnum valeur = 0;
            foreach (NatureMouvementStockEnum natureMouvementStock in Enum.GetValues(typeof(NatureMouvementStockEnum)))
            {
                if (FiltrerValeur(natureMouvementStock))
                {
                    valeur |= natureMouvementStock;
                }
            }
            return valeur;
        }
    }

    /// <summary>
    /// Entities are built from the tag enum value itself, using its resource id as Code and its
    /// resource string as Libelle.
    /// </summary>
    public class CodeBaliseLookupModule : UICustomLookupModule<CodeBaliseLookupModule, CodeLibelleBaliseDemat, CodeLibelleBaliseDematView, Declarations.Dematerialisation.CodeBaliseEnum, CodeBaliseParam, CodeBaliseParamView>
    {
        #region UICustomLookupModule Members
        /// <summary>
        /// Builds the entity straight from the key without loading the list, so any enum value
        /// resolves even if the current parameters would not list it.
        /// </summary>
        protected override CodeLibelleBaliseDemat KeyToEntity(Declarations.Dematerialisation.CodeBaliseEnum key)
        {
            return CreerEntiteCodeBaliseDemat(key);
        }

        protected override IEnumerable<CodeLibelleBaliseDemat> LoadEntities()
        {
            List<CodeLibelleBaliseDemat> lstCodeBalise = new List<CodeLibelleBaliseDemat>();
            Declarations.Dematerialisation.DematerialisationManager oDematManager = null;
            // With no parameters, no parameter entity or no manager, an empty list is returned
            // rather than null.
            if (Params != null && Params.Entity != null)
            {
                oDematManager = Declarations.Dematerialisation.DematerialisationRules.InstancierDRMDematManager(Params.Entity.TypePortailDemat, Params.Entity.StatutDeclarant, false);
                if (oDematManager != null)
                {
                    // The four parameter values are passed to the manager, which decides which tag
                    // codes apply; the list keeps the order the manager returns.
                    var listeCodeBalise = oDematManager.DonnerListeCodeBalise(Params.Acquittes.Value, Params.Suspendus.Value, Params.Entrees.Value, Params.Sorties.Value);
                    foreach (Declarations.Dematerialisation.CodeBaliseEnum codeEnum in listeCodeBalise)
                    {
                        CodeLibelleBaliseDemat item = CreerEntiteCodeBaliseDemat(codeEnum);
                        lstCodeBalise.Add(item);
                    }
                }
            }

            return lstCodeBalise;
        }

        /// <summary>
        /// Shared by KeyToEntity and LoadEntities so that a resolved key and a listed row carry the
        /// same Code and Libelle.
        /// </summary>
        private static CodeLibelleBaliseDemat CreerEntiteCodeBaliseDemat(Declarations.Dematerialisation.CodeBaliseEnum codeEnum)
        {
            return new CodeLibelleBaliseDemat()
            {
                CodeBalise = codeEnum,
                Code = EnumHelper.GetResourceId(codeEnum),
                Libelle = EnumHelper.GetResourceString(codeEnum)
            };
        }

        /// <summary>
        /// The displayed text is the resource id (Code), not the Libelle.
        /// </summary>
        protected override string ViewToText(CodeLibelleBaliseDematView view)
        {
            return view.Entity.Code;
        }
        #endregion UICustomLookupModule Members
    }

    public partial class DRMMoisClotureLookupModule : UICustomLookupModule<DRMMoisClotureLookupModule, DRMMoisCloture, DateTime, DRMMoisClotureFilter>
    {
        #region variables privées
        /// <summary>
        /// Holds the closing months built through AjouterMoisCloture; it must be non-null before
        /// that method adds to it.
        /// </summary>
        private List<DRMMoisCloture> _listeDRMMoisCloture;
        #endregion variables privées

        #region méthode privées
        /// <summary>
        /// Adds the entry to the list first and fills it afterwards, so the list holds the same
        /// object whose fields are set next.
        /// </summary>
        private void AjouterMoisCloture(DateTime moisDeclaration)
        {
            DRMMoisCloture moisCloture = new DRMMoisCloture();
            _listeDRMMoisCloture.Add(moisCloture);
            moisCloture.Mois = moisDeclaration;
            // The label is the full month name followed by the four-digit year, formatted in the
            // current UI culture.
            moisCloture.MoisLib = moisCloture.Mois.ToString("MMMM yyyy", System.Globalization.CultureInfo.CurrentCulture);
        }
        #endregion méthodes privées

        #region UICustomLookupModule Members

        /// <summary>
        /// DateTime.Compare matches on the full tick value, so a key with a time part only matches
        /// an entry with the same time; Find returns null when nothing matches.
        /// </summary>
        protected override DRMMoisCloture KeyToEntity(DateTime key)
        {
            return ListeDRMMoisCloture.Find(l => DateTime.Compare(l.Mois, key) == 0);
        }

        protected override string ViewToText(EntityViewBase<DRMMoisCloture> view)
        {
            return view.Entity.MoisLib;
        }

        protected override IEnumerable<DRMMoisCloture> LoadEntities()
        {
            // The previous list is discarded before ListeDRMMoisCloture is read.
            _listeDRMMoisCloture = null;
            return ListeDRMMoisCloture;
        }

        #endregion UICustomLookupModule Members
    }

    /// <summary>
    /// Lists the sort notions offered for an advanced stock printout, taken from a session cache of
    /// printable fields.
    /// </summary>
    public class ImpressionAvanceeStockTriLookupModule : UICustomLookupModule<ImpressionAvanceeStockTriLookupModule, ImpressionStockAvanceChampAEditer, string, ImpressionStockAvanceNotionTriLookupFilter>
    {
        /// <summary>
        /// The description is static and declares session scope; the property below resolves the
        /// cache through InstanceFor on every access.
        /// </summary>
        public static CacheDescription<string, ImpressionStockAvanceChampAEditer> champsAEditerCacheDescription = new CacheDescription<string, ImpressionStockAvanceChampAEditer>(ObjectScope.Session);

        public Cache<string, ImpressionStockAvanceChampAEditer> champsAEditerCache
        {
            get
            {
                return InstanceFor<Cache<string, ImpressionStockAvanceChampAEditer>>(
                    champsAEditerCacheDescription);
            }
        }


        protected override IEnumerable<ImpressionStockAvanceChampAEditer> LoadEntities()
        {
            List<ImpressionStockAvanceChampAEditer> listeNotionsTri = new List<ImpressionStockAvanceChampAEditer>();
            // A field is kept only if it is visible for sorting, belongs to the edition type in
            // the filter and is a sort-notion column.
            for (int i = 0; i <= champsAEditerCache.Values.Count() - 1; i++)
            {
                if (champsAEditerCache.Values.ElementAt(i).TypeVisibilite == StockCst.TypeColonneEditionAvanceeVisibiliteEnum.TriVisible
                    && champsAEditerCache.Values.ElementAt(i).TypeEditionAvanceeStock == Entity.Params.TypeEditionAvanceeStock
                    && champsAEditerCache.Values.ElementAt(i).TypeColonne == StockCst.TypeColonneEditionAvanceeStockEnum.NotionTriEdition)
                {
                    // Fields flagged SpecifiqueViti are kept only when the filter asks for
                    // viticulture fields; other fields are always kept.
                    if (champsAEditerCache.Values.ElementAt(i).SpecifiqueViti) { if (Params.Entity.AfficherChampsPourVA) listeNotionsTri.Add(champsAEditerCache.Values.ElementAt(i)); }
                    else { listeNotionsTri.Add(champsAEditerCache.Values.ElementAt(i)); }
                }
            }

            // Each excluded code is matched ordinally, so the match is case-sensitive; only the
            // first match is removed, and a code with no match makes Find return null, so Remove
            // leaves the list unchanged.
            if (Entity.Params.NotionTriAExclure.Count > 0)
                foreach (string filtre in Entity.Params.NotionTriAExclure)
                {
                    var notionTriAExclure =
                        listeNotionsTri.ToList().Find(
                            notion => notion.ChampAEditerCode.Equals(filtre, StringComparison.Ordinal));
                    listeNotionsTri.Remove(notionTriAExclure);
                }

            return listeNotionsTri;
        }

        protected override string ViewToText(EntityViewBase<ImpressionStockAvanceChampAEditer> view)
        {
            return view.Entity.ChampAEditerLibelle;
        }

        /// <summary>
        /// A null or empty key gives null without reading the cache; other keys are looked up by
        /// technical key with none of the visibility or type filters that LoadEntities applies.
        /// </summary>
        protected override ImpressionStockAvanceChampAEditer KeyToEntity(string key)
        {
            if (String.IsNullOrEmpty(key)) return null;
            ImpressionStockAvanceChampAEditer notionTri = champsAEditerCache.GetByTechnicalKey(key);
            return notionTri;
        }
    }

    /// <summary>
    /// Filtre de LookupModule pour liste de notions de tri
    /// </summary>
    public class ImpressionStockAvanceNotionTriLookupFilter
    {
        /// <summary>
        /// Flag indiquant si les éditions avancées pour les vitis doivent être affichées
        /// </summary>
        public bool AfficherChampsPourVA { get; set; }

        /// <summary>
        /// Starts as an empty list, so a new filter excludes nothing and LoadEntities can read its
        /// Count directly.
        /// </summary>
        private List<string> _notionTriAExclure = new List<string>();
        /// <summary>
        /// Notions de tri à exclure
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public List<string> NotionTriAExclure
        {
            get
            {
                return _notionTriAExclure;
            }
            set
            {
                _notionTriAExclure = value;
            }
        }

        /// <summary>
        /// Type d'édition avancée de stock
        /// </summary>
        public StockCst.TypeEditionAvanceeStockEnum TypeEditionAvanceeStock { get; set; }
    }

    /// <summary>
    /// Both the list and a single item come from ManipulationUIService; each call's BusinessResult
    /// goes through ThrowBusinessResult before the data is returned.
    /// </summary>
    public class ManipulationLookupModule : UICustomLookupModule<ManipulationLookupModule, Manipulation, string>
    {
        #region Overrides of UICustomLookupModule<ManipulationLookupModule,Manipulation,string>
        /// <summary>
        /// Chargement de la liste
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<Manipulation> LoadEntities()
        {
            BusinessResult busResult;
            // ToList runs the query before the result is checked, so the check sees the outcome of
            // the actual fetch.
            var listeOutils = InstanceFor<ManipulationUIService>(ManipulationUIService.DefaultDescription).DonnerListe(out busResult).ToList();
            ThrowBusinessResult(busResult);
            return listeOutils;
        }

        /// <summary>
        /// Trouver l'entity corespondant à la clé sélectionnée
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected override Manipulation KeyToEntity(string key)
        {
            BusinessResult busResult;
            var manipulation = InstanceFor<ManipulationUIService>(ManipulationUIService.DefaultDescription).DonnerElement(key, out busResult);
            ThrowBusinessResult(busResult);
            return manipulation;
        }

        /// <summary>
        /// Libellé de l'entity sélectionnée.
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        protected override string ViewToText(EntityViewBase<Manipulation> view)
        {
            return view.Entity.Libelle;
        }
        #endregion Overrides of UICustomLookupModule<ManipulationLookupModule,Manipulation,string>
    }

    /// <summary>
    /// Lists the visible depots; in tank-management software, or when the folder has the ERP
    /// module, only depots marked as tank locations are offered.
    /// </summary>
    public class DepotCuverieLookupModule : UICustomLookupModule<DepotCuverieLookupModule, Depot, Guid>
    {
        public StockDataProvider StockDataProvider
        {
            get { return InstanceFor(StockDataProvider.DefaultDescription); }
        }

        #region UICustomLookupModule Members

        protected override Depot KeyToEntity(Guid key)
        {
            // The result is checked before Value is read, so a failed lookup is reported through
            // CheckBusinessResult.
            var dep = StockDataProvider.DepotUIService.DonnerElement(key);
            CheckBusinessResult(dep);
            return dep.Value;
        }

        protected override IEnumerable<Depot> LoadEntities()
        {
            var deps = StockDataProvider.DepotUIService.DonnerListeVisible();
            CheckBusinessResult(deps);
            if (InfosAppliUIContext.DefaultContext.EstLogicielCuve || InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
            {
                // A null value is passed through unchanged, because calling Where on it would
                // throw.
                return deps.Value != null
                    ? deps.Value.Where(depot => depot.EstLieuCuverie)
                    : deps.Value;
            }
            else
                return deps.Value;
        }

        protected override string ViewToText(EntityViewBase<Depot> view)
        {
            return view.Entity.Code;
        }

        #endregion UICustomLookupModule Members
    }

    /// <summary>
    /// Lists the saved advanced stock print settings from their UI service and shows each one by
    /// its Libelle.
    /// </summary>
    public class ParamImpressionAvanceeStockLookupModule : UICustomLookupModule<ParamImpressionAvanceeStockLookupModule, ParamImpressionAvanceeStock, Guid>
    {
        public StockDataProvider StockDataProvider
        {
            get { return InstanceFor(StockDataProvider.DefaultDescription); }
        }

        #region Overrides of UICustomLookupModule<ParamImpressionAvanceeStockLookupModule,ParamImpressionAvanceeStock,Guid>

        protected override IEnumerable<ParamImpressionAvanceeStock> LoadEntities()
        {
            // The BusinessResult of each service call goes to ThrowBusinessResult before the list
            // or the element is returned.
            BusinessResult businessResult;
            IEnumerable<ParamImpressionAvanceeStock> liste = StockDataProvider.ParamImpressionAvanceeStockUIService.DonnerListe(out businessResult);
            ThrowBusinessResult(businessResult);
            return liste;
        }

        protected override ParamImpressionAvanceeStock KeyToEntity(Guid key)
        {
            BusinessResult businessResult;
            var param = StockDataProvider.ParamImpressionAvanceeStockUIService.DonnerElement(key, out businessResult);
            ThrowBusinessResult(businessResult);
            return param;
        }

        protected override string ViewToText(EntityViewBase<ParamImpressionAvanceeStock> view)
        {
            return view.Entity.Libelle;
        }
        #endregion Overrides of UICustomLookupModule<ParamImpressionAvanceeStockLookupModule,ParamImpressionAvanceeStock,Guid>
    }
}
