/*
 * Lookup over CampagneCommunication keyed by Guid. ListeCampagnes fetches the visible campaigns,
 * sorts them newest first and keeps those matching the lookup's TypeTiers parameter. LoadEntities
 * and KeyToEntity both read that property, so every call goes back to the service. Views display
 * NomCampagne.
 */
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.GRC.Lookup
{
    public class NomCampagneLookupModule : UICustomLookupModule<NomCampagneLookupModule, CampagneCommunication,
        System.Guid, FiltreCampagneCommunication>
    {
        /// <summary>
        /// Holds the last successfully built list, and is returned as is when a later fetch fails.
        /// </summary>
        private List<CampagneCommunication> _listeCampagnes;

        public List<CampagneCommunication> ListeCampagnes
        {
            get
            {
                // Recomputed on every get, with no caching between calls.
                BusinessResult<IEnumerable<CampagneCommunication>> result =
                    this.InstanceFor<CampagneCommunicationUIService>(CampagneCommunicationUIService.DefaultDescription).DonnerListeVisible();
                if (CheckBusinessResult(result))
                {
                    _listeCampagnes = new List<CampagneCommunication>();
                    List<CampagneCommunication> listeCampagnesTriees = new List<CampagneCommunication>();
                    if (!EnumerableHelper.IsNullOrEmpty(result.Value))
                    {
                        listeCampagnesTriees = new List<CampagneCommunication>(result.Value);
                        // Descending on DtCreation. A campaign created later comes first, so one
                        // from the 10th precedes one from the 3rd.
                        listeCampagnesTriees.Sort((x, y) => y.DtCreation.CompareTo(x.DtCreation));
                    }

                    foreach (CampagneCommunication campagne in listeCampagnesTriees)
                    {
                        // A null TypeTiers or TypeTiersEnum.Tous keeps every campaign. Otherwise
                        // only campaigns with an equal TypeTiers are kept.
                        if (Entity.Params.TypeTiers == null || Entity.Params.TypeTiers == TypeTiersEnum.Tous)
                        {
                            _listeCampagnes.Add(campagne);
                        }
                        else
                        {
                            if (campagne.TypeTiers == Entity.Params.TypeTiers)
                            {
                                _listeCampagnes.Add(campagne);
                            }
                        }
                    }
                }

                // If CheckBusinessResult fails before any success, this is still null.
                return _listeCampagnes;
            }
        }

        protected override string ViewToText(EntityViewBase<CampagneCommunication> view)
        {
            return view.Entity.NomCampagne;
        }

        protected override CampagneCommunication KeyToEntity(System.Guid key)
        {
            // GuidHelper.IsEqual is used for the comparison, and null comes back when no campaign
            // in the filtered list matches.
            return ListeCampagnes.Find(x => GuidHelper.IsEqual(x.Id, key));
        }

        protected override IEnumerable<CampagneCommunication> LoadEntities()
        {
            return ListeCampagnes;
        }
    }
}
