/*
 * Offers excise-goods movement statuses as lookup values, restricted to the subset given by the
 * params entity when one is supplied.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    public class StatutMvtProduitSoumisAccisesLookupModule : EnumLookupModule<StatutMvtProduitSoumisAccisesLookupModule, StatutMvtProduitSoumisAccisesEnum, StatutMvtProduitSoumisAccisesParams>
    {
        #region Methods

        protected override IEnumerable<StatutMvtProduitSoumisAccisesEnum> LoadValues()
        {
            List<StatutMvtProduitSoumisAccisesEnum> listeStatutMvtProduitSoumisAccises = new List<StatutMvtProduitSoumisAccisesEnum>();
            // A null or empty StatutMvtProduitSoumisAccises collection means no restriction.
            if (Params.Entity.StatutMvtProduitSoumisAccises != null && Params.Entity.StatutMvtProduitSoumisAccises.Count != 0)
            {
                // The supplied subset is copied as given, keeping its order and any duplicates.
                listeStatutMvtProduitSoumisAccises.AddRange(Params.Entity.StatutMvtProduitSoumisAccises);
            }
            else
            {
                // Every enum value is offered, in the order Enum.GetValues returns them, sorted by
                // underlying value.
                foreach (StatutMvtProduitSoumisAccisesEnum statutMvtProduitSoumisAccisesEnum in Enum.GetValues(typeof(StatutMvtProduitSoumisAccisesEnum)))
                {
                    listeStatutMvtProduitSoumisAccises.Add(statutMvtProduitSoumisAccisesEnum);
                }
            }

            return listeStatutMvtProduitSoumisAccises;
        }
        #endregion Methods
    }
}
