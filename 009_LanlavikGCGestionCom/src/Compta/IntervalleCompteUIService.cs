/*
 * Builds a map from account-range start to range end for a flags key that selects account classes.
 * ChargerDictionnaire adds ranges written in code for each set class flag. For each set Intervalle
 * flag it calls DonnerIntervalle, which reads a session-scoped cache keyed by that single flag and
 * falls back to ObtenirIntervalleCompta on a miss. ObtenirIntervalleCompta queries the external
 * interval service, parses its comma-separated answer and caches the parsed map. Errors from every
 * fetch are merged into one BusinessResult, which is returned together with the combined map.
 */
using System.Linq;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.MVC;
using Lanlavik.Windows.MVC.Services;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.ExternalServices;
using Lanlavik.Windows.ObjectPickers;
using Lanlavik.ServiceModel;
using Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Intervalles;
using System;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Cache entries are keyed by one IntervalleCompteEnum flag and hold that flag's fetched
    /// start-to-end map. The fixed ranges in ChargerDictionnaire are never cached.
    /// </summary>
    public class IntervalleCompteUIService : UIServiceCacheBase<IntervalleCompteUIService, IntervalleCompteEnum, Dictionary<string, string>>
    {
        /// <summary>
        /// The field is static, so every instance of the service shares one cache description, and
        /// ObjectScope.Session gives its entries session scope.
        /// </summary>
        private static CacheDescription<IntervalleCompteEnum, Dictionary<string, string>> intervalleCompteCacheDescription = new CacheDescription<IntervalleCompteEnum, Dictionary<string, string>>(ObjectScope.Session);

        /// <summary>
        /// The base class reads the cache setup here, which is why the shared static description is
        /// returned.
        /// </summary>
        protected override CacheDescription<IntervalleCompteEnum, Dictionary<string, string>> GetCacheDescription()
        {
            return intervalleCompteCacheDescription;
        }

        /// <summary>
        /// When no flag is set, none of the branches runs, and the result is a successful, empty
        /// dictionary.
        /// </summary>
        public BusinessResult<Dictionary<string, string>> ChargerDictionnaire(IntervalleCompteEnum key)
        {
            BusinessResult<Dictionary<string, string>> result = new BusinessResult<Dictionary<string, string>>();
            BusinessResult<Dictionary<string, string>> brIntervalle;
            // Each branch appends pairs to this lazy sequence with Concat. No dictionary is built
            // until the final ToDictionary, so the order of the branches does not change the
            // outcome.
            var myDictionnaire = new Dictionary<string, string>().AsEnumerable(); 
            // key is a flags value, so several classes can be combined. Broad and narrow classes,
            // such as Classe4 with Classe47, yield separate overlapping ranges with different
            // starts, and both are kept.
            if (key.HasFlag(IntervalleCompteEnum.Classe411a418))
            {
                // For example, a key of Classe4 | Classe47 skips this branch and later yields two
                // entries: 4000000000→4999999999 and 4700000000→4799999999.
                myDictionnaire = myDictionnaire.Concat(new Dictionary<string, string>
                {
                    {"4110000000","4189999999"}
                });
            }
            if (key.HasFlag(IntervalleCompteEnum.Classe419))
            {
                myDictionnaire = myDictionnaire.Concat(new Dictionary<string, string>
                {
                    {"4190000000","4199999999"}
                });
            }
            if (key.HasFlag(IntervalleCompteEnum.Classe5))
            {
                myDictionnaire = myDictionnaire.Concat(new Dictionary<string, string>
                {
                    {"5000000000","5999999999"}
                });
            }
            if (key.HasFlag(IntervalleCompteEnum.Classe6))
            {
                myDictionnaire = myDictionnaire.Concat(new Dictionary<string, string>
                {
                    {"6000000000","6999999999"}
                });
            }
            if (key.HasFlag(IntervalleCompteEnum.Classe7))
            {
                myDictionnaire = myDictionnaire.Concat(new Dictionary<string, string>
                {
                    {"7000000000","7999999999"}
                });
            }
            if (key.HasFlag(IntervalleCompteEnum.Classe4))
            {
                myDictionnaire = myDictionnaire.Concat(new Dictionary<string, string>
                {
                    {"4000000000","4999999999"}
                });
            }
            if (key.HasFlag(IntervalleCompteEnum.Classe47))
            {
                myDictionnaire = myDictionnaire.Concat(new Dictionary<string, string>
                {
                    {"4700000000","4799999999"}
                });
            }
            if (key.HasFlag(IntervalleCompteEnum.Classe401a408))
            {
                myDictionnaire = myDictionnaire.Concat(new Dictionary<string, string>
                {
                    {"4010000000","4089999999"}
                });
            }
            // This flag adds selected sub-ranges of classes 6 and 7, not the whole classes. It can
            // be combined with Classe6 or Classe7 because no start values coincide.
            if (key.HasFlag(IntervalleCompteEnum.Classe6et7))
            {
                myDictionnaire = myDictionnaire.Concat(new Dictionary<string, string>
                {
                    {"6650000000","6659999999"},
                    {"7650000000","7659999999"},
                    {"7500000000","7599999999"},
                    {"7700000000","7799999999"},
                    {"6500000000","6599999999"},
                    {"6700000000","6799999999"}
                });
            }
            // This range follows directly after the end of the Classe401a408 range, 4089999999.
            if (key.HasFlag(IntervalleCompteEnum.Classe409))
            {
                myDictionnaire = myDictionnaire.Concat(new Dictionary<string, string>
                {
                    {"4090000000","4099999999"}
                });
            }
            // The thirteen ranges span classes 1, 4, 6 and 7. None of their starts equals another
            // fixed start in this method, so this flag combines with any other fixed flag without
            // key clashes.
            if (key.HasFlag(IntervalleCompteEnum.PROVISION_CONGE))
            {
                myDictionnaire = myDictionnaire.Concat(new Dictionary<string, string>
                {
                    {"1514000000", "1514999999"},
                    {"1550000000", "1559999999"},
                    {"4417000000", "4419999999"},
                    {"4430000000", "4458599999"},
                    {"4460000000", "4481999999"},
                    {"4483000000", "4499999999"},
                    {"6300000000", "6309999999"},
                    {"6340000000", "6399999999"},
                    {"6617000000", "6617999999"},
                    {"6712000000", "6712999999"},
                    {"6717000000", "6717999999"},
                    {"6920000000", "6999999999"},
                    {"7717000000", "7717999999"}
                });
            }
            if (key.HasFlag(IntervalleCompteEnum.Intervalle16))
            {
                // The first argument is the interval number sent to the external service. The
                // second is the cache key, which is the single flag and not the combined key.
                brIntervalle = DonnerIntervalle(16, IntervalleCompteEnum.Intervalle16);
                result.Merge(brIntervalle);
                // IsSuccess is tested on the accumulated result, not on brIntervalle. After one
                // payroll fetch fails, every later category is still requested and merged, but
                // none of its ranges is added. The returned map then holds only the fixed ranges
                // and the payroll ranges that succeeded before the first failure.
                if (result.IsSuccess)
                {
                    // Concat reads brIntervalle.Value when it is called here, so reusing
                    // brIntervalle in the next branch does not replace these pairs.
                    myDictionnaire = myDictionnaire.Concat(brIntervalle.Value);
                }
            }
            if (key.HasFlag(IntervalleCompteEnum.Intervalle15))
            {
                brIntervalle = DonnerIntervalle(15, IntervalleCompteEnum.Intervalle15);
                result.Merge(brIntervalle);
                if (result.IsSuccess)
                {
                    myDictionnaire = myDictionnaire.Concat(brIntervalle.Value);
                }
            }
            if (key.HasFlag(IntervalleCompteEnum.Intervalle132))
            {
                brIntervalle = DonnerIntervalle(132, IntervalleCompteEnum.Intervalle132);
                result.Merge(brIntervalle);
                if (result.IsSuccess)
                {
                    myDictionnaire = myDictionnaire.Concat(brIntervalle.Value);
                }
            }
            if (key.HasFlag(IntervalleCompteEnum.Intervalle133))
            {
                brIntervalle = DonnerIntervalle(133, IntervalleCompteEnum.Intervalle133);
                result.Merge(brIntervalle);
                if (result.IsSuccess)
                {
                    myDictionnaire = myDictionnaire.Concat(brIntervalle.Value);
                }
            }
            if (key.HasFlag(IntervalleCompteEnum.Intervalle134))
            {
                brIntervalle = DonnerIntervalle(134, IntervalleCompteEnum.Intervalle134);
                result.Merge(brIntervalle);
                if (result.IsSuccess)
                {
                    myDictionnaire = myDictionnaire.Concat(brIntervalle.Value);
                }
            }
            if (key.HasFlag(IntervalleCompteEnum.Intervalle135))
            {
                brIntervalle = DonnerIntervalle(135, IntervalleCompteEnum.Intervalle135);
                result.Merge(brIntervalle);
                if (result.IsSuccess)
                {
                    myDictionnaire = myDictionnaire.Concat(brIntervalle.Value);
                }
            }
            if (key.HasFlag(IntervalleCompteEnum.Intervalle128))
            {
                brIntervalle = DonnerIntervalle(128, IntervalleCompteEnum.Intervalle128);
                result.Merge(brIntervalle);
                if (result.IsSuccess)
                {
                    myDictionnaire = myDictionnaire.Concat(brIntervalle.Value);
                }
            }
            if (key.HasFlag(IntervalleCompteEnum.Intervalle129))
            {
                brIntervalle = DonnerIntervalle(129, IntervalleCompteEnum.Intervalle129);
                result.Merge(brIntervalle);
                if (result.IsSuccess)
                {
                    myDictionnaire = myDictionnaire.Concat(brIntervalle.Value);
                }
            }
            if (key.HasFlag(IntervalleCompteEnum.Intervalle130))
            {
                brIntervalle = DonnerIntervalle(130, IntervalleCompteEnum.Intervalle130);
                result.Merge(brIntervalle);
                if (result.IsSuccess)
                {
                    myDictionnaire = myDictionnaire.Concat(brIntervalle.Value);
                }
            }
            if (key.HasFlag(IntervalleCompteEnum.Intervalle1))
            {
                brIntervalle = DonnerIntervalle(1, IntervalleCompteEnum.Intervalle1);
                result.Merge(brIntervalle);
                if (result.IsSuccess)
                {
                    myDictionnaire = myDictionnaire.Concat(brIntervalle.Value);
                }
            }
            if (key.HasFlag(IntervalleCompteEnum.Intervalle5))
            {
                brIntervalle = DonnerIntervalle(5, IntervalleCompteEnum.Intervalle5);
                result.Merge(brIntervalle);
                if (result.IsSuccess)
                {
                    myDictionnaire = myDictionnaire.Concat(brIntervalle.Value);
                }
            }
            if (key.HasFlag(IntervalleCompteEnum.Intervalle7))
            {
                brIntervalle = DonnerIntervalle(7, IntervalleCompteEnum.Intervalle7);
                result.Merge(brIntervalle);
                if (result.IsSuccess)
                {
                    myDictionnaire = myDictionnaire.Concat(brIntervalle.Value);
                }
            }
            if (key.HasFlag(IntervalleCompteEnum.Intervalle8))
            {
                brIntervalle = DonnerIntervalle(8, IntervalleCompteEnum.Intervalle8);
                result.Merge(brIntervalle);
                if (result.IsSuccess)
                {
                    myDictionnaire = myDictionnaire.Concat(brIntervalle.Value);
                }
            }
            if (key.HasFlag(IntervalleCompteEnum.Intervalle24))
            {
                brIntervalle = DonnerIntervalle(24, IntervalleCompteEnum.Intervalle24 );
                result.Merge(brIntervalle);
                if (result.IsSuccess)
                {
                    myDictionnaire = myDictionnaire.Concat(brIntervalle.Value);
                }
            }

            // ToDictionary builds the map here and throws ArgumentException if two pairs share a
            // start. The fixed starts are all distinct, so that can only happen through fetched
            // ranges. Value is set even when result carries errors.
            result.Value = myDictionnaire.ToDictionary(x => x.Key, x => x.Value);
            return result;
        }

        /// <summary>
        /// Returns the map for one Intervalle flag, taking it from the cache when present and
        /// otherwise from the service through ObtenirIntervalleCompta.
        /// </summary>
        private BusinessResult<Dictionary<string, string>> DonnerIntervalle(short nrIntervalle, IntervalleCompteEnum key)
        {
            BusinessResult<Dictionary<string, string>> result = new BusinessResult<Dictionary<string, string>>();
            Dictionary<string, string> value;
            // On a hit, the cached map is returned in a fresh result that carries no errors. On a
            // miss, the result comes entirely from the service call, including its errors.
            if (!this.Cache.TryGetByTechnicalKey(key, out value))
            {
                result = ObtenirIntervalleCompta(nrIntervalle, key);
            }
            else
            {
                result.Value = value;
            }
            return result;

        }

        /// <summary>
        /// Fetches the definition of one interval and turns it into a start-to-end map. The map is
        /// cached only when a non-empty answer has been parsed.
        /// </summary>
        private BusinessResult<Dictionary<string, string>> ObtenirIntervalleCompta(short nrIntervalle, IntervalleCompteEnum intervalle)
        {
            BusinessResult<Dictionary<string, string>> result = new BusinessResult<Dictionary<string, string>>();
            Dictionary<string, string> dicoIntervalle = new Dictionary<string, string>();
            // The call uses the external context, the company id from the default folder context,
            // and the interval number.
            SimpleBusinessResultV2<string> resDecompte = ServiceProvider.Instance.GetService<IIntervalleServiceV1>().ChargerDetailIntervalle(
                                                                ExternalServicesHelper.ExternalContextV1
                                                                , InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId
                                                                , nrIntervalle
                                                                );

            // Any errors from the service are merged into result, with ErreurServiceExterne given
            // as their kind.
            result.Merge(resDecompte, BusinessErrorKindsCommon.ErreursCommunes.ErreurServiceExterne);
            // Value is set to the empty map up front, so a failed call or an empty answer returns
            // an empty dictionary and not null.
            result.Value = dicoIntervalle;
            // An empty answer counts as success with no ranges. Because nothing is cached in that
            // case, the next request for the same flag calls the service again.
            if (result.IsSuccess && !string.IsNullOrEmpty(resDecompte.Value))
            {
                var tabIntervalle = resDecompte.Value.Split(',');
                if (!tabIntervalle.IsNullOrEmpty())
                {
                    // The first token is the number of pairs, and the tokens after it alternate
                    // between start and end. For example,
                    // "2,4210000000,4219999999,4280000000,4289999999" gives 2 pairs: j=1 adds
                    // [1]→[2], then j=3 adds [3]→[4].
                    int cptIntervalle = System.Convert.ToInt32(tabIntervalle[0], System.Globalization.CultureInfo.InvariantCulture);

                    int j = 1;
                    for (int i = 0; i < cptIntervalle; i++)
                    {
                        // A non-integer count makes Convert.ToInt32 throw. Fewer than 2×count
                        // tokens after the count make the indexing throw. A repeated start makes
                        // Add throw.
                        dicoIntervalle.Add(tabIntervalle[j], tabIntervalle[j + 1]);
                        j += 2;
                    }

                    // The instance stored in the cache is the same one returned to the caller.
                    // Later hits in DonnerIntervalle return that instance again.
                    this.Cache.Add(intervalle, dicoIntervalle);
                    result.Value = dicoIntervalle;
                }
            }
            return result;
        }
    }
}
