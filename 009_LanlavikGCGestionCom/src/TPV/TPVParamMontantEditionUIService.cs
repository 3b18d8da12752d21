using System.Collections.Generic;
using System;
using Lanlavik;
using Lanlavik.ServiceModel;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// UIService TPVParamMontantEdition
    /// </summary>
    public class TPVParamMontantEditionUIService : UIServiceListeCacheBase<TPVParamMontantEditionUIService, DateTime, TPVParamMontantEdition>
    {
        /// <summary>
        /// description du cache du montant de l'edition
        /// </summary>
        private static CacheDescription<DateTime, TPVParamMontantEdition> paramMontantEditionCacheDescription =
            new CacheDescription<DateTime, TPVParamMontantEdition>(ObjectScope.Business);

        /// <summary>
        /// Charge la liste au cas ou la liste du cache n'est pas alimentee
        /// </summary>
        /// <returns>la liste de montants pour editer le ticket</returns>
        protected override BusinessResult<IEnumerable<TPVParamMontantEdition>> ChargerListe()
        {
            var resultat = new BusinessResult<IEnumerable<TPVParamMontantEdition>>();
            // Value is copied only on success with a non-empty list; otherwise it keeps its
            // default, so callers must cope with no list.
            var listeParamMontant = ServiceProviderHelper<IParamGenCaisseService>.Instance.ChargerListeTPVParamMontantEdition();
            resultat.Merge(listeParamMontant);

            if (resultat.IsSuccess && listeParamMontant.Value.IsNotNullOrEmpty())
            {
                resultat.Value = listeParamMontant.Value;
            }

            return resultat;
        }

        /// <summary>
        /// Donne la description du cache
        /// </summary>
        /// <returns>la description du cache</returns>
        protected override CacheDescription<DateTime, TPVParamMontantEdition> GetCacheDescription()
        {
            return paramMontantEditionCacheDescription;
        }

        /// <summary>
        /// Donne le montant a appliquer en fonction de la date
        /// </summary>
        /// <param name="date">date a controler</param>
        /// <returns>le montant correspondant a la date</returns>
        public BusinessResult<decimal> DonnerMontantAAppliquerSelonDate(DateTime date)
        {
            // Returns zero when no threshold is dated on or before the requested date.
            var resultat = new BusinessResult<decimal>
                            {
                                Value = decimal.Zero
                            };

            var listeMontantsEdition = DonnerListe();
            resultat.Merge(listeMontantsEdition);
            if (resultat.IsSuccess)
            {
                // Assumes the list is sorted by ascending date: the last entry dated on or before
                // the given day wins. Example: thresholds 10 from 1 Jan and 20 from 1 Jun give 10
                // for 15 Mar and 20 for 1 Jul. An unsorted list gives the wrong amount. A null
                // Value here throws.
                foreach (var item in listeMontantsEdition.Value)
                {
                    // Dates are compared by day only, so a threshold starting on the ticket's day
                    // already applies.
                    if (DateHelper.ComparesDates(date, item.Date, DateComparisonType.Days) == -1)
                    {
                        return resultat;
                    }

                    resultat.Value = item.Montant;
                }
            }

            return resultat;
        }
    }
}
