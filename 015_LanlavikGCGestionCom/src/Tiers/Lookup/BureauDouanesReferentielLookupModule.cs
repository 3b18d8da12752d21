/*
 * Resolves BureauDouanesReferentiel entities for a lookup control, keyed by the string
 * NrBureauDouane, and keeps numbers that match no stored entity. Typed text that the lookup does
 * not recognise becomes a new entity carrying that text, and the text is remembered in _key. When
 * the service finds no element, KeyToEntity builds one from the key, then from _key, then from an
 * empty number. LoadEntities fetches the list with DonnerListe under a wait indicator, and
 * ViewToText shows NrBureauDouane.
 */
using System;
using System.Collections.Generic;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.Reflection;
using Lanlavik.Diagnostics;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    public  class BureauDouanesReferentielLookupModule : UICustomLookupModule<BureauDouanesReferentielLookupModule, Lanlavik.GC.GestionCom.Tiers.BureauDouanesReferentiel, string>
    {
        /// <summary>
        /// Holds the last non-blank unknown text. It is only overwritten by later non-blank text
        /// and is used by KeyToEntity when it is asked to resolve a blank key.
        /// </summary>
        private string _key = String.Empty;

        #region Protected Methods

        /// <inheritdoc />
        protected override Lanlavik.GC.GestionCom.Tiers.BureauDouanesReferentiel UnknownValueToNewEntity(string text)
        {
            // Blank or whitespace text returns null and leaves _key unchanged.
            if (!string.IsNullOrWhiteSpace(text))
            {
                _key = text;
                return new BureauDouanesReferentiel { NrBureauDouane = text };
            }
            return null;
        }

        /// <inheritdoc />
        protected override Lanlavik.GC.GestionCom.Tiers.BureauDouanesReferentiel KeyToEntity(string key)
        {
            // There is no blank-key check here, so the service is queried even for a null or empty
            // key.
            BusinessResult<BureauDouanesReferentiel> result = this.InstanceFor<BureauDouanesReferentielUIService>(BureauDouanesReferentielUIService.DefaultDescription).DonnerElement(key);
            this.CheckBusinessResult(result);
            if (result.Value != null)
            {
                return result.Value;
            }
            else
            {
                // Once the service returns null, this method never returns null. For example, key
                // "X" gives an entity "X". An empty key after unknown text "ABC" gives an entity
                // "ABC".
                if (!string.IsNullOrWhiteSpace(key))
                {
                    return new BureauDouanesReferentiel { NrBureauDouane = key };
                }
                else if (!string.IsNullOrWhiteSpace(_key))
                {
                    return new BureauDouanesReferentiel { NrBureauDouane = _key };
                }
                else
                {
                    return new BureauDouanesReferentiel { NrBureauDouane = string.Empty }; //Pour éviter le pb de locker la ligne
                }
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<BureauDouanesReferentiel> LoadEntities()
        {
            try 
            {   
                // The finally block switches the wait status off whether the load succeeds or
                // throws.
                Wait.EnableWaitStatus();
            
                BusinessResult<IEnumerable<BureauDouanesReferentiel>> result = this.InstanceFor<BureauDouanesReferentielUIService>(BureauDouanesReferentielUIService.DefaultDescription).DonnerListe();
                this.CheckBusinessResult(result);

                return result.Value;
            }
            finally
            {
                Wait.DisableWaitStatus();
            }
        }

        /// <inheritdoc />
        protected override string ViewToText(EntityViewBase<BureauDouanesReferentiel> view)
        {
            // A missing view or entity shows as empty text.
            return view != null && view.Entity != null ? view.Entity.NrBureauDouane : string.Empty;
        }

        #endregion
    }
}
