/*
 * Saves the shipping parameters and each article family's LibSubst inside one GCDataAccessSession,
 * completing the session only when every step succeeded.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Expeditions.DAL;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Expeditions
{

    public class SaisieParamExpedService : ServiceBase, ISaisieParamExpedService
    {
        /// <summary>
        /// Sauvegarde
        /// </summary>
        public void Sauver(ParamExped paramExped, System.Collections.Generic.List<Lanlavik.GC.GestionCom.Produits.FamArt> libSubsts, out BusinessResult br)
        {
            br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(SaisieParamExpedService)))
            {
                FamArtService service = new FamArtService();
                // A failing update does not stop the loop; its result is merged and the remaining
                // families and the parameter save still run. A null libSubsts throws here.
                foreach (FamArt famart in libSubsts)
                {
                    BusinessResult brLibSubst;
                    service.MajLibSubst(famart.Id, famart.LibSubst, out brLibSubst);
                    br.Merge(brLibSubst);
                }

                ParamExpedDAL.ModifieParamExped(paramExped, br);
                // Any earlier failure leaves the session uncompleted when the using block disposes
                // it.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
    }
}
