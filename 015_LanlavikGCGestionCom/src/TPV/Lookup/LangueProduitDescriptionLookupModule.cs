/*
 * Supplies the languages offered by a product-description lookup. LoadValues rebuilds Values from
 * the Langue of each ProduitDescription on the current entity's ProduitBase, so the exposed list
 * matches whatever was last loaded.
 */
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using System.Linq;
using System;
using Lanlavik.Windows;
using Lanlavik.GC.Common.Lookups;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    /// <summary>
    /// Module de recherche de value pour la langue d'un produit.
    /// </summary>
    public class LangueProduitDescriptionLookupModule : Windows.Lookups.UIValueLookupModule<LangueProduitDescriptionLookupModule, string, Produits.ProduitBaseUI, Produits.ProduitBaseUIView>
    {
        /// <summary>
        /// Backing list for Values; null until LoadValues first runs.
        /// </summary>
        private List<string> _values;

        #region Méthodes de UIValueLookupModuleBase
        /// <summary>
        /// Charge les valeurs possibles.
        /// </summary>
        protected override IEnumerable<string> LoadValues()
        {
            // A new list is built on every load, so earlier values are replaced rather than
            // appended to. If Entity, Params, ProduitBase or the description list is null, the
            // lookup gets an empty list.
            Values = new List<string>();
            if(Entity != null && Entity.Params != null && Entity.Params.ProduitBase != null  && Entity.Params.ProduitBase.ListeProduitDescriptionNullable != null)
                foreach (ProduitDescription prod in Entity.Params.ProduitBase.ListeProduitDescriptionNullable)
                {
                    // One entry per description, in list order. A language that appears on two
                    // descriptions shows up twice.
                    Values.Add(prod.Langue);
                }
            return Values;
        }
        #endregion
        /// <summary>
        /// Listes des valeurs.
        /// </summary>
        public List<string> Values
        {
            get
            {
                return _values;
            }
            // Only LoadValues assigns the list, so callers can read it but not swap it.
            private set
            {
                _values = value;
            }
        }
    }
}
