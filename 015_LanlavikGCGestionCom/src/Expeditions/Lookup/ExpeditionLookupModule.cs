/*
 * Backs a lookup over expedition list rows keyed by Guid, where the filter's Mode picks the
 * source: all expeditions, or only those whose ids are in ListeDocumentId. Loaded rows with no
 * number or no documents are dropped. Resolving a single key fetches one row and, if its number is
 * still 0, fills in the number it would get next. The display text is that number.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Client.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using System.Linq;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.ComptaMat.Entities;

namespace Lanlavik.GC.GestionCom.Expeditions.Lookup
{
    public class ExpeditionLookupModule : UICustomLookupModule<ExpeditionLookupModule, ExpeditionListe, Guid, ExpeditionLookupFilter>
    {
        protected override IEnumerable<ExpeditionListe> LoadEntities()
        {
            bool chargerTout = false;

            if (Entity.Params.Mode == ExpeditionCst.ModeExpeditionEnum.ToutesTypesExpeditions)
            {
                chargerTout = true;
            }
            BusinessResult result;
            List<ExpeditionListe> listeExpe;
            // Only ToutesTypesExpeditions loads the full list, so every other mode depends on
            // ListeDocumentId being filled.
            if (chargerTout)
            {
                listeExpe = InstanceFor<ExpeditionLookupUIService>(ExpeditionLookupUIService.DefaultDescription).DonnerListe(out result).ToList();
            }
            else
            {
                listeExpe = ExpeditionLookupUIService.ChargerListeParId(Entity.Params.ListeDocumentId, out result).ToList();
            }

            // A failed result goes to ThrowBusinessResult before any row is filtered or returned.
            if (!result.IsSuccess)
            {
                ThrowBusinessResult(result);
            }
			listeExpe.RemoveAll(nrExpe => (nrExpe.NrExpedition == 0 || nrExpe.NbDocument == 0)); // #28744: on retire les expéditions sans numéro ou qui ne contiennent aucun document
            return listeExpe;
        }

        protected override ExpeditionListe KeyToEntity(Guid key)
        {
            // A key that GuidHelper treats as null or empty gives null without calling the
            // service.
            if (!GuidHelper.IsNullOrEmpty(key))
            {
                BusinessResult result;
                var expedition = InstanceFor<ExpeditionLookupUIService>(ExpeditionLookupUIService.DefaultDescription).DonnerElement(key, out result);
                if(result.IsSuccess && expedition != null)
                {
					// #28188: le compteur expedition est mis à jour dans la vue seulement pour les nouvelles expés
                    if(expedition.NrExpedition == 0)
                    {
                        BusinessResult resultParam;
                        var paramExped = InstanceFor<ParamExpedUIService>(ParamExpedUIService.DefaultDescription).DonnerElement(out resultParam);
                        // Merging the parameter result means a failed parameter read leaves the
                        // number at 0.
                        result.Merge(resultParam);

                        if(result.IsSuccess)
                        {
                            // Example: with CompteurExpedition at 41, a new expedition shows 42.
                            // Only this row's value is set; the counter itself is not changed
                            // here.
                            expedition.NrExpedition = paramExped.CompteurExpedition + 1;
                        }
                    }

                }
                // Unlike LoadEntities, a failed result is not thrown here, and the row is returned
                // as the service gave it.
                return expedition;
            }
            else return null;
        }

        protected override string ViewToText(EntityViewBase<ExpeditionListe> view)
        {
            // A missing number shows as "0", since GetValueOrDefault turns null into 0.
            return view.Entity.NrExpedition.GetValueOrDefault().ToString(CultureInfo.InvariantCulture);
        }                
    }
}
