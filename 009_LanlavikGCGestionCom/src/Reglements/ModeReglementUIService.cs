/*
 * Provides ModeReglement payment modes, keyed by string, from a session-scope list cache that is
 * filled through the payment interop proxy. Each interop record is copied field by field into a
 * new ModeReglement, including new copies of its per-company bank account entries. The two
 * point-of-sale methods do not read that cache. Instead they take the payment modes attached to
 * cash register parameters from ParamGenCaisseUIService, either for one site or across all visible
 * registers, and in the second case they drop duplicates by code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;

using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Reglements
{
    public class ModeReglementUIService : UIServiceListeCacheBase<ModeReglementUIService, string, ModeReglement>
    {
        private static CacheDescription<string, ModeReglement> _modeReglementCacheDescription =
            new CacheDescription<string, ModeReglement>(ObjectScope.Session);

        protected override CacheDescription<string, ModeReglement> GetCacheDescription()
        {
            return _modeReglementCacheDescription;
        }

        /// <summary>
        /// Le service est interop si true
        /// </summary>
        protected override bool EstServiceInterop()
        {
            return true;
        }

        #region Liste en cache
        protected override IEnumerable<ModeReglement> ChargerListe(out BusinessResult br)
        {
            List<ModeReglement> colModeRegl = null;

            // br is passed out from the proxy call. The conversion below runs without checking it.
            System.Collections.Generic.List<ModeReglementInterop> colInterop = ReglementInteropServiceProxy.Instance.ChargerListeModeReglement(out br);
            colModeRegl = new List<ModeReglement>();

            foreach (ModeReglementInterop modeReglInterop in colInterop)
            {
                ModeReglement newModReglt = new ModeReglement();
                newModReglt.Code = modeReglInterop.Code;
                newModReglt.CptBq = modeReglInterop.CptBq;

                if (modeReglInterop.CptBqSocie.Items.Count > 0)
                {
                    // Each CptBqSocie is rebuilt as a new object, so the returned mode does not
                    // share these entries with the interop record.
                    foreach (CptBqSocie c in modeReglInterop.CptBqSocie.Items)
                    {
                        CptBqSocie newCptBqSocie = new CptBqSocie();
                        newCptBqSocie.CptBq = c.CptBq;
                        newCptBqSocie.Socie = c.Socie;
                        newModReglt.CptBqSocie.Add(newCptBqSocie);
                    }
                }

                newModReglt.Devise = modeReglInterop.Devise;
                newModReglt.EdBor = modeReglInterop.EdBor;
                newModReglt.Libelle = modeReglInterop.Libelle;
                newModReglt.TypeReglement = modeReglInterop.TypeReglement;
                colModeRegl.Add(newModReglt);
            }

            return colModeRegl;
        }
        #endregion

        /// <summary>
        /// Charger la liste des modes de reglement associés à un site
        /// </summary>
        /// <param name="siteId"></param>
        /// <returns></returns>
        public BusinessResult<List<ModeReglement>> DonnerListeTPVParSiteId(Guid siteId)
        {
            BusinessResult<List<ModeReglement>> resultat = new BusinessResult<List<ModeReglement>>();
            // Value starts as an empty list, so a failed lookup, or a site without register
            // parameters, gives an empty list rather than null.
            resultat.Value = new List<ModeReglement>();
            
            BusinessResult<ParamGenCaisse> caisseResult = InstanceFor<TPV.ParamGenCaisseUIService>().DonnerElementParSiteId(siteId);
            
            // The success test below reads the merged result, so an outcome reported by the
            // register lookup decides whether any modes are added.
            resultat.Merge(caisseResult);

            // Value can be null when the site has no register parameters, and then nothing is
            // added.
            if (resultat.IsSuccess && caisseResult.Value != null)
            {
                // The register's modes are added as they stand, with no copying and no removal of
                // duplicates.
                resultat.Value.AddRange(caisseResult.Value.ModesReglements);
            }
                
            return resultat;

        }

        /// <summary>
        /// Charger la liste des modes de reglement associés à des caisses visibles
        /// </summary>
        /// <returns></returns>
        public BusinessResult<List<ModeReglement>> DonnerListeTPV()
        {
            BusinessResult<List<ModeReglement>> resultat = new BusinessResult<List<ModeReglement>>();
            resultat.Value = new List<ModeReglement>();

            BusinessResult<IEnumerable<ParamGenCaisse>> caisseResult =
                InstanceFor<TPV.ParamGenCaisseUIService>().DonnerListeVisible();

            resultat.Merge(caisseResult);

            if (resultat.IsSuccess)
            {                
                // SelectMany walks the payment modes of all visible registers, in register order,
                // as one sequence.
                foreach (var modeRegment in caisseResult.Value.SelectMany(param => param.ModesReglements))
                {
                    // Keeps only the first mode seen for each Code, comparing case-sensitively
                    // with the current culture. For registers with {CB, ESP} and {ESP, CHQ}, the
                    // result is CB, ESP, CHQ, with ESP taken from the first register.
                    if (resultat.Value.FirstOrDefault(m => String.Equals(m.Code, modeRegment.Code, StringComparison.CurrentCulture))
                        == null)
                    {
                        resultat.Value.Add(modeRegment);
                    }
                }
            }

            return resultat;

        }
    }
}
