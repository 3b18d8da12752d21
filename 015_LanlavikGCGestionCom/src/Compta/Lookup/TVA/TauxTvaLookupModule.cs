/*
 * Backs a lookup for choosing a VAT rate, where the key of each row is the rate value itself. The
 * rows come from a chain that first resolves the billing company from the parameters' SocieteId,
 * then its fiscal year at the parameter date (or its last open year), and then reads the rates for
 * the VAT code under those criteria. LoadEntities and KeyToEntity both go through that chain;
 * OnInitialize uses the same criteria to read the VAT code and title the popup. Typed text that
 * matches no row becomes a new entity built from the parsed number.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.UI;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.TVA
{
    using Common = Lanlavik.GC.Common; // Lanlavik.GC.GestionCom.Common would hide it otherwise
    public class TauxTvaLookupModule : UICustomLookupModule<TauxTvaLookupModule, ValeurTauxTVA, ValeurTauxTVAView, decimal?, TauxTvaParams, TauxTvaParamsView>
    {
        /// <summary>
        /// Chercher en base les tva correspondant aux données en paramètre
        /// </summary>
        /// <returns></returns>
        private BusinessResult<IEnumerable<ValeurTauxTVA>> ChargerTauxTva()
        {
            // Starts with no value, so an empty SocieteId gives back a result that carries nothing
            // and no data is read.
            var resultat = new BusinessResult<IEnumerable<ValeurTauxTVA>>();
            if (GuidHelper.IsNullOrEmpty(Params.Entity.SocieteId) == false)
            {
                // Each step merges its result into this one, so the first failure stops the chain
                // and its messages reach the caller.
                var criteresTva = DeterminerCriteresListeTva();
                resultat.Merge(criteresTva);
                if (resultat.IsSuccess == true)
                {
                    var valeurTva = InstanceFor<TvaBusinessDataProvider>(TvaBusinessDataProvider.DefaultDescription).LireTauxTva(Params.CodeTva, criteresTva.Value);
                    resultat.Merge(valeurTva);
                    // If the merged result still has no rows after a success, the provider's list
                    // is copied in, so the caller always reads the rates from this result.
                    if (resultat.IsSuccess == true && EnumerableHelper.IsNullOrEmpty(resultat.Value) == true)
                    {
                        resultat.Value = valeurTva.Value;
                    }
                }
            }

            return resultat;
        }

        private BusinessResult<CriteresListeTva> DeterminerCriteresListeTva()
        {
            // Fails early through the merged results: if the company cannot be found, the fiscal
            // year is never looked up.
            var resultat = new BusinessResult<CriteresListeTva>();
            if (GuidHelper.IsNullOrEmpty(Params.Entity.SocieteId) == false)
            {
                var entreprise = InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(Params.Entity.SocieteId );
                resultat.Merge(entreprise);
                if (resultat.IsSuccess == true)
                    {
                        // Uses the company's dossier code and the parameter date, falling back to
                        // the last open fiscal year when none covers that date.
                        var exerciceSociete = InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription).DonnerExerciceADateOuDernierExerciceOuvert(entreprise.Value.Dossier.Code, Params.Entity.Date);
                        resultat.Merge(exerciceSociete);
                        if (resultat.IsSuccess == true)
                        {
                            // The criteria ask for rates of type TVA with TVAEtalon set, dated by
                            // the same parameter date used to pick the fiscal year.
                            resultat.Value = new CriteresListeTva
                            {
                                DateReference = Params.Entity.Date,
                                TVAEtalon = true,
                                Exercice = exerciceSociete.Value,
                                Societe = entreprise.Value,
                                TypeTva = TypeTVA.TVA
                            };
                        }
                    }
            }

            return resultat;
        }

        /// <summary>
        /// Charger la liste des taux de tva a partir du code tva
        /// </summary>
        protected override IEnumerable<ValeurTauxTVA> LoadEntities()
        {
            var listeTaux = new List<ValeurTauxTVA>();
            // With no VAT code the lookup shows an empty list and no data is read.
            if (EnumerableHelper.IsNullOrEmpty(Params.Entity.CodeTva) == false)
            {
                var resultAncienneTVA = this.ChargerTauxTva();
                if (CheckBusinessResult( resultAncienneTVA))
                {
                    listeTaux.AddRange(resultAncienneTVA.Value);
                }
            }

            // The query is deferred, so it is sorted each time it is enumerated; rows come by
            // start date, then end date, then rate.
            var listeTauxTva = ( from tva in listeTaux
                                                      orderby tva.DateDebut, tva.DateFin, tva.Taux
                                                      select tva);
            return listeTauxTva;
        }

        protected override void OnInitialize(InitializeTrigger trigger, ref object param)
        {
            base.OnInitialize(trigger, ref param);

            // The title is only set when the lookup is opened by the validation button or a double
            // click; other triggers keep the current title.
            if (trigger == InitializeTrigger.ValidationButton || trigger == InitializeTrigger.DoubleClick)
            {
                bool trouveTva = false;
                if (EnumerableHelper.IsNullOrEmpty(Params.Entity.CodeTva) == false)
                {
                    var resultCriteres = DeterminerCriteresListeTva();
                    if (CheckBusinessResult(resultCriteres))
                    {
                        var resultLireTva = InstanceFor<TvaBusinessDataProvider>(TvaBusinessDataProvider.DefaultDescription).LireTva(Params.Entity.CodeTva, resultCriteres.Value);
                        if (CheckBusinessResult(resultLireTva) && resultLireTva.Value != null)
                        {
                            TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.TauxTvaLookup.TitreModaleFmt", Params.Entity.CodeTva, resultLireTva.Value.Identification.Libelle);
                            trouveTva = true;
                        }
                    }
                }
                // Any failure or a missing VAT code still gives a title, built from the same
                // format with empty code and label.
                if (trouveTva == false)
                {
                    TitreLookup = ApplicationResources.Instance.GetString("GestionCom.Compta.TauxTvaLookup.TitreModaleFmt", string.Empty, string.Empty);
                }
            }
        }

        protected override ValeurTauxTVA UnknownValueToNewEntity(string text)
        {
            ValeurTauxTVA resultat = null;
            // Empty text gives null, so no new entity is offered.
            if (string.IsNullOrEmpty(text) == false)
            {
                decimal valueDecimal = new decimal();
                resultat = new ValeurTauxTVA();
                // Tries the user's culture first, then the invariant one: under a comma-decimal
                // culture "5,5" parses as 5.5 on the first try, while "5.5" fails there and parses
                // as 5.5 on the second. Text that parses under neither still yields an entity,
                // with its rate left unset.
                if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out valueDecimal) 
                    || decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out valueDecimal))
                {
                    resultat.Taux = valueDecimal;
                }
            }
            return resultat;
        }

        protected override ValeurTauxTVA KeyToEntity(decimal? key)
        {
            ValeurTauxTVA resultat = null;
            // Reloads the rates on every call rather than reusing the rows already shown in the
            // list.
            var resultAncienneTVA = this.ChargerTauxTva();
            if (CheckBusinessResult(resultAncienneTVA))
            {
                var resultats = new List < ValeurTauxTVA >();
                resultats.AddRange(resultAncienneTVA.Value);

                if (EnumerableHelper.IsNullOrEmpty(resultats) == false && key != null)
                {
                    // Decimal equality ignores trailing zeros, so a key of 5.5 matches a stored
                    // 5.50; when several periods share the same rate, the first in provider order
                    // is returned.
                    resultat = resultats.Find((tx) => tx.Taux.Value == key.Value);
                }
            }
            return resultat;
        }

        protected override decimal? EntityToKey(ValeurTauxTVA entity)
        {
            // The rate is the key, so rows from different periods with the same rate cannot be
            // told apart by key.
            return entity.Taux;
        }

        protected override string ViewToText(ValeurTauxTVAView view)
        {
            string resultat = null;
            // A row without a rate shows as null text.
            if (view.Entity.Taux.HasValue == true)
            {
                resultat = view.Entity.Taux.Value.ToString(Common.CommonCst.FormatageTexteGC.DeuxDecimalesVisibles, CultureInfo.CurrentCulture);
            }

            return resultat;
        }

        /// <summary>
        /// Il n'y a pas de clé par défaut.
        /// </summary>
        protected sealed override object DefaultKey
        {
            get { return null;}
        }

        /// <summary>
        /// Titre de la popup de recherche de la TVA
        /// </summary>
        public string TitreLookup
        {
            get { return GetValue(TitreLookupProperty); }
            set { SetValue(TitreLookupProperty, value); }
        }

        /// <summary>
        /// Propriété permettant d'accéder à la propriété <see cref="TitreLookup">TitreLookup</see> d'une instance de la classe <see cref="TauxTvaLookupModule"/>.
        /// </summary>
        public static readonly ViewValueProperty<TauxTvaLookupModule, string> TitreLookupProperty
            = new ViewValueProperty<TauxTvaLookupModule, string>("TitreLookup");
    }
}
