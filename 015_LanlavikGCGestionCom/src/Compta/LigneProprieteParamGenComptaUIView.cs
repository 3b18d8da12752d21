/*
 * Drives one editable row of the general accounting parameters and adds lookup and validation
 * behaviour to rows whose type names an account or a radical. When the row's instance is
 * initialized, its Valeur changes are relayed to ValeurChanging subscribers. Account rows then
 * mirror Valeur into an EntityKey that is bound to an account lookup: a proposed key is checked
 * against the billing company and the account interval for the row type, and an accepted key is
 * written back into Valeur as its account number. Radical rows check the proposed text's length
 * and its place within the interval's account ranges. The public Donner methods fetch data through
 * services resolved from Module, and this row also serves them as its IComptaUIRulesDataProvider.
 */
using System;
using System.Globalization;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.GestionCom.Compta
{
    public class LigneProprieteParamGenComptaUIView : LigneProprieteEntityUIView<LigneProprieteParamGenComptaUI, LigneProprieteParamGenComptaUIView, TypeProprieteParamGenComptaUIEnum, GroupeProprieteParamGenComptaUIEnum>, IComptaUIRulesDataProvider
    {
        /// <summary>
        /// Account interval for this row's type, set by either Initialiser method before any
        /// handler that reads it is attached; other row types leave it at its default value.
        /// </summary>
        private IntervalleCompteEnum _intervalleCompte;

        /// <summary>
        /// Static, so every account row's Changing and Changed handlers are attached to this same
        /// property object; this is why the handlers check which view raised the event.
        /// </summary>
        public static readonly ViewValueProperty<LigneProprieteParamGenComptaUIView, EntityKey> CompteKeyProperty = new ViewValueProperty<LigneProprieteParamGenComptaUIView, EntityKey>("CompteKey");

        public LigneProprieteParamGenComptaUIView()
        {
            // The type-specific wiring is deferred to the Initialized handler, which reads
            // ContentType to choose it.
            LigneProprieteEntityUIViewInstance.Initialized += LigneProprieteEntityUIViewInstance_Initialized;
        }

        public EntityKey CompteKey
        {
            get { return GetValue(CompteKeyProperty); }
            set { SetValue(CompteKeyProperty, value); }
        }


        private void LigneProprieteEntityUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<LigneProprieteParamGenComptaUI, LigneProprieteParamGenComptaUIView> e)
        {
            // Attached for every row type, so ValeurChanging subscribers also see account rows'
            // Valeur being written back from the key.
            ValeurProperty.Changing += OnValeurChanging;

            // Only the three account types and the three radical types get extra handlers; any
            // other type keeps plain Valeur behaviour.
            switch (ContentType)
            {
                case TypeProprieteParamGenComptaUIEnum.CompteEnvoi:
                case TypeProprieteParamGenComptaUIEnum.CompteFactureAvoir:
                case TypeProprieteParamGenComptaUIEnum.CompteAvoir:
                    {
                        InitialiserCompteProperty();
                        break;
                    }
                case TypeProprieteParamGenComptaUIEnum.RadicalEnvoiPDV:
                case TypeProprieteParamGenComptaUIEnum.RadicalFactureAvoirPDV:
                case TypeProprieteParamGenComptaUIEnum.RadicalAvoirPDV:
                    {
                        InitialiserRadicalProperty();
                        break;
                    }

                default:
                    break;
            }
        }

        public event EventHandler<UpdatablePropertyChangingEventArgs<LigneProprieteParamGenComptaUI, LigneProprieteParamGenComptaUIView, object>> ValeurChanging;

        private void OnValeurChanging(object sender, UpdatablePropertyChangingEventArgs<LigneProprieteParamGenComptaUI, LigneProprieteParamGenComptaUIView, object> e)
        {
            var handler = ValeurChanging;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        ///  Initialisation la propriété du compte
        /// </summary>
        private void InitialiserCompteProperty()
        {
            _intervalleCompte = ParamGenComptaUIRules.DonnerIntervallePourPropriete(ContentType);

            // Seeds the key from the current Valeur text; a non-string Valeur gives a key whose
            // account number is null.
            CompteKey = EntityKey.Create(new Compte() { NumeroCompte = Valeur as string });

            // Hooks the lookup bound to CompteKey so its search parameters are filtered by the
            // row's interval each time it opens.
            UILookupModuleBase<Lookup.Compte.CompteLookupModule, Compte, Lookup.Compte.CompteView, EntityKey, CompteParams, Lookup.Compte.CompteParamsView>.LookupEvents[CompteKeyProperty].Initialize += LookupCompteCentralisateur_Initialize;

            CompteKeyProperty.Changing += CompteCentralisateurProperty_Changing;
            CompteKeyProperty.Changed += CompteKeyProperty_Changed;
        }

        /// <summary>
        /// Initialiser la propriété du radical
        /// </summary>
        private void InitialiserRadicalProperty()
        {
            _intervalleCompte = ParamGenComptaUIRules.DonnerIntervallePourPropriete(ContentType);

            CheckBusinessResult(ComptaUIRules.InitialiserChampRadicalTiers(ValeurProperty, this));

            ValeurProperty.Changing += RadicalProperty_Changing;
        }

        void CompteKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<LigneProprieteParamGenComptaUI, LigneProprieteParamGenComptaUIView, EntityKey> e)
        {
            // Opens an edit first if none is active, then copies the key's account number into
            // Valeur; clearing the key clears Valeur.
            if(!e.EntityView.IsEditing)
            {
                e.EntityView.BeginEdit();
            }
            e.EntityView.Valeur = e.CurrentValue == null ? null : e.CurrentValue["NumeroCompte"];
        }


        /// <summary>
        /// Controle la propriété de compte centralisateur, vérifie que les compte trouvés 
        /// ont le même exercice ainsi que la même entreprise facturante
        /// </summary>
        void CompteCentralisateurProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<LigneProprieteParamGenComptaUI, LigneProprieteParamGenComptaUIView, EntityKey> e)
        {
            // The event is shared by all rows; only the row being changed checks its account.
            if (!ReferenceEquals(e.EntityView, this))
            {
                return;
            }

            // A cleared key is accepted without any check.
            if (e.ProposedValue == null)
            {
                return;
            }

            // Rebuilds the account from the proposed key's number, exercise and company; these
            // fields are cast directly, so the key must carry all three.
            var compte = new Compte() { NumeroCompte = e.ProposedValue["NumeroCompte"].ToString(), Exercice = (int)e.ProposedValue["Exercice"], Societe = (Guid)e.ProposedValue["Societe"] };

            // Stops at the first failure from the central-account rule so the data lookups below
            // do not run.
            e.BusinessResult.Merge(ComptaUIRules.ControlerCompteCentralisateurTiers(compte, this));
            if (!e.BusinessResult.IsSuccess)
            {
                return;
            }

            BusinessResult<EntrepriseFacturante> br = DonnerEntrepriseFacturante(compte.Societe);

            e.BusinessResult.Merge(br);
            // The interval lookup runs only when the company resolves to a billing company; a
            // successful result with no company adds nothing further.
            if (br.IsSuccess && br.Value != null)
            {
                // Searches within this row's interval for reference accounts of that company and
                // exercise, with the exercise as an invariant-culture string, e.g. Exercice 7
                // gives code "7".
                var br2 = DonnerCompte(compte, new CriteresListeComptes
                {
                    IntervalleCompte = _intervalleCompte,
                    ComptesEtalon = true,
                    Societe = br.Value,
                    Exercice = new ExoComptaSocie() { CodeExercice = compte.Exercice.ToString(CultureInfo.InvariantCulture) }
                });

                e.BusinessResult.Merge(br2);
                if (br2.IsSuccess)
                {
                    // A successful search that finds no account means it lies outside the
                    // interval; this is reported as a warning naming the account and the row
                    // type's label.
                    if (br2.Value == null)
                    {
                        var param = ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.ParamGenCompta.ResourceContext + EnumHelper.GetResourceId(ContentType));
                        e.BusinessResult.AddWarning(BusinessErrorKindsGestionCom.ParamGenCompta.CompteHorsIntervalle, BusinessErrorResGestionCom.ParamGenCompta.CompteHorsIntervalle, compte.NumeroCompte, param);
                    }
                }
            }
        }

        /// <summary>
        /// Controle la propriete stockant le radical 
        /// </summary>
        void RadicalProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<LigneProprieteParamGenComptaUI, LigneProprieteParamGenComptaUIView, object> e)
        {
            // The event is shared by all rows; only the row being changed checks its radical.
            if (!ReferenceEquals(e.EntityView, this))
            {
                return;
            }

            // Only string values are checked; null or other types pass through untouched.
            if (e.ProposedValue is string)
            {
                var radical = e.ProposedValue as string;

                BusinessResult br = ComptaUIRules.ControlerLongueurRadical(radical, this);
                e.BusinessResult.Merge(br);
                // Length failure ends the check before the ranges are loaded.
                if (!e.BusinessResult.IsSuccess)
                {
                    return;

                }

                // Loads the ranges for the interval as a dictionary whose key is a lower bound and
                // whose value is an upper bound.
                var br2 = e.EntityView.Module.InstanceFor<IntervalleCompteUIService>().ChargerDictionnaire(_intervalleCompte);

                e.BusinessResult.Merge(br2);
                if (!e.BusinessResult.IsSuccess)
                {
                    return;

                }
                bool regleRespectee = false;
                foreach (var item in br2.Value)
                {
                    // Compares ordinally against the first three characters of each bound, so
                    // bounds must be at least three characters long; e.g. radical "411" with range
                    // "401000" to "419999" gives "401" ≤ "411" ≤ "419", so it passes.
                    if (String.CompareOrdinal(radical, item.Key.Substring(0, 3)) >= 0
                        && String.CompareOrdinal(radical, item.Value.Substring(0, 3)) <= 0)
                    {
                        regleRespectee = true;
                        break;
                    }
                }
                // No matching range yields a warning carrying the proposed value and the row
                // type's label.
                if (!regleRespectee)
                {
                    var param = ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.ParamGenCompta.ResourceContext + EnumHelper.GetResourceId(ContentType));
                    e.BusinessResult.AddWarning(BusinessErrorKindsGestionCom.ParamGenCompta.RadicalHorsIntervalle, BusinessErrorResGestionCom.ParamGenCompta.RadicalHorsIntervalle, e.ProposedValue, param);
                }
            }
        }

        /// <summary>
        /// Filtre et détermine le comportement du lookup compte
        /// </summary>
        private void LookupCompteCentralisateur_Initialize(object sender, InitializeLookupModuleEventArgs<CompteParams> e)
        {
            // Applies the shared central-account filter first, then sets the interval so this
            // row's interval is the one used.
            ComptaUIRules.InitialiserFiltreCompteCentralisateur(e.Params);
            e.Params.IntervalleCompte = _intervalleCompte;
        }

        #region fonctions privées

        /// <summary>
        /// Retourne le paramétrage général de comptabilité
        /// </summary>
        public BusinessResult<ComptaDossierParam> DonnerDossierParam()
        {
            // Reads the accounting dossier parameters through the module's ComptaDataProvider.
            return Module.InstanceFor<ComptaDataProvider>().ComptaDossierParamUIService.DonnerElement();
        }

        /// <summary>
        /// Retourne l'entreprise facturante
        /// </summary>
        public BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturante(Guid societe)
        {
            // Resolves the billing company for a company identifier; used when checking a proposed
            // account.
            return Module.InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(societe);
        }

        /// <summary>
        /// Retourne un compte 
        /// </summary>
        public BusinessResult<Compte> DonnerCompte(Compte compte, CriteresListeComptes criteres)
        {
            // Reads one account matching the criteria; the account check treats a successful null
            // result as outside the interval.
            return Module.InstanceFor<ComptesBusinessDataProvider>().LireCompte(compte, criteres, false);
        }
        #endregion
    }
}
