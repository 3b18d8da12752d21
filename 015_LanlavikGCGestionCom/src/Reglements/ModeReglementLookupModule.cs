/*
 * Supplies the payment modes for a lookup, choosing the service call from the lookup parameters,
 * resolving a key back to a payment mode and showing a mode by its code. Without the TPV-only
 * flag, it loads the full list and may keep only cash modes. With the flag, it loads the TPV
 * modes, restricted to one site when a site id is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;
using IWData = Lanlavik.Data;
using IWLookups = Lanlavik.Windows.Lookups;
using IWUIEntities = Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.GestionCom.Rules;


namespace Lanlavik.GC.GestionCom.Reglements
{
    /// <summary>
    /// Objet pour la sélection d'un Mode de Réglements.
    /// </summary>
    public class ModeReglementLookupModule : IWLookups.UICustomLookupModule<ModeReglementLookupModule, ModeReglement, String, ModeReglementLookupFilter>
    {
        private ReglementDataProvider _ReglementDataProvider
        {
            // Resolved through InstanceFor on each access, using the provider's default
            // description.
            get { return InstanceFor<ReglementDataProvider>(ReglementDataProvider.DefaultDescription); }
        }

        protected override IEnumerable<ModeReglement> LoadEntities()
        {
            IList<ModeReglement> tout_liste = null;

            // Ici on choisit le service getListe ou le service getListeUniquementTPV en fonction des paramètres d'appel du LOOKUP.
            if (!Entity.Params.UniquementDisponibleTPV)
            {
                // A failed load throws before filtering. Only a Comptant parameter narrows the
                // list; any other type, or none, returns every mode.
                IList<ModeReglement> outlist = new List<ModeReglement>();
                IWData.BusinessResult businessResult;
                tout_liste = _ReglementDataProvider.ModeReglementUIService.DonnerListe(out businessResult).ToList();
                ThrowBusinessResult(businessResult);

                if (Entity.Params.TypeReglement == ReglementCst.TypeReglementEnum.Comptant)
                {
                    foreach (ModeReglement modeReglement in tout_liste)
                    {
                        if (modeReglement.TypeReglement == ReglementCst.TypeReglementEnum.Comptant)
                        {
                            outlist.Add(modeReglement);
                        }
                    }
                    return outlist;
                }
                else
                {
                    return tout_liste;
                }
            }
            else
            {
                IWData.BusinessResult<List<ModeReglement>> result;

                // A non-empty SiteId restricts the TPV modes to that site. An empty one uses the
                // call without a site filter.
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(Params.Entity.SiteId))
                {
                    result = _ReglementDataProvider.ModeReglementUIService.DonnerListeTPVParSiteId(Params.Entity.SiteId);
                }
                else
                {
                    result = _ReglementDataProvider.ModeReglementUIService.DonnerListeTPV();
                }

                // When CheckBusinessResult reports failure, the lookup gets null instead of a
                // list.
                if (CheckBusinessResult(result))
                {
                    return result.Value;
                }
                else
                {
                    return (null);
                }
            }
        }

        protected override ModeReglement KeyToEntity(String key)
        {
            IWData.BusinessResult businessResult;
            // A failed lookup of the key throws rather than returning the value.
            var result = _ReglementDataProvider.ModeReglementUIService.DonnerElement(key, out businessResult);
            ThrowBusinessResult(businessResult);
            return result;
        }

        protected override string ViewToText(EntityViewBase<ModeReglement> view)
        {
            // The mode is shown by its code.
            return view.Entity.Code;
        }
    }
}
