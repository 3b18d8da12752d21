/*
 * Implements IPmpaService by passing each call on to InnerInterface, which comes from
 * ServiceProxyBase, inside one shared pattern. Each method calls BeforeCall with its own name,
 * then runs a retry loop, then calls AfterCall in a finally block. When the inner call throws,
 * OnExceptionCall gets the exception and the number of retries made so far. If it returns true,
 * the count goes up and the same call is made again with the same arguments; if it returns false,
 * the original exception is rethrown. The return value and any out parameter always come from the
 * attempt that succeeded.
 */
using System;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Every operation is virtual, so a subclass can override one of them, for example to add
    /// handling, without copying the others.
    /// </summary>
    public class IPmpaService_Proxy :
        ServiceProxyBase<IPmpaService>,
        IPmpaService
    {
        /// <summary>
        /// The four arguments are passed to the base constructor unchanged; this class adds no
        /// fields or state of its own.
        /// </summary>
        public IPmpaService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
       : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        { }
        #region Implementation of IPmpaService

        /// <summary>
        /// The double and br are passed back exactly as the inner call produced them. The proxy
        /// does not check its arguments, so null values for condiProduitId, millesimeId or cuveeId
        /// reach the inner method as null.
        /// </summary>
        public virtual double DonnerPMPATempsReel(Guid societeId, Guid depotId, Guid produitId, Guid? condiProduitId, Guid? millesimeId, Guid? cuveeId, string etatFiscalLogeId, Lanlavik.GC.GestionCom.Produits.Produit produit, Lanlavik.GC.GestionCom.Produits.FamArt famArt, Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc, out Lanlavik.Data.BusinessResult br)
        {
            // BeforeCall sits outside the try, so if BeforeCall itself throws, AfterCall is never
            // reached for this call.
            BeforeCall("DonnerPMPATempsReel");
            try
            {
                // counter holds the number of retries already made, not the number of attempts, so
                // the first failure is reported to OnExceptionCall with 0.
                int counter = 0;
                // The loop only ends through the return or through a rethrow. Because of this, the
                // compiler can prove that br is assigned whenever the method returns normally.
                while (true)
                {
                    try
                    {
                        return InnerInterface.DonnerPMPATempsReel(societeId, depotId, produitId, condiProduitId, millesimeId, cuveeId, etatFiscalLogeId, produit, famArt, vinAlc, out br);
                    }
                    catch (Exception ex)
                    {
                        // Example: OnExceptionCall returns true for counter 0 and 1, then false
                        // for 2. The inner method runs three times and the third exception
                        // propagates; a bare throw keeps its original stack trace.
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                // Runs once for each proxied call, after the last attempt, whether that attempt
                // returned or threw.
                AfterCall("DonnerPMPATempsReel");
            }
        }

        /// <summary>
        /// Follows the same pattern as DonnerPMPATempsReel, with dt forwarded as the first
        /// argument. The operation name is written out by hand in both BeforeCall and AfterCall, so
        /// a renamed or copied method must update both strings to keep them paired.
        /// </summary>
        public virtual double DonnerPMPATempsReelPourDate(DateTime dt, Guid societeId, Guid depotId, Guid produitId, Guid? condiProduitId, Guid? millesimeId, Guid? cuveeId, string etatFiscalLogeId, Lanlavik.GC.GestionCom.Produits.Produit produit, Lanlavik.GC.GestionCom.Produits.FamArt famArt, Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc, out Lanlavik.Data.BusinessResult br)
        {
            BeforeCall("DonnerPMPATempsReelPourDate");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.DonnerPMPATempsReelPourDate(dt, societeId, depotId, produitId, condiProduitId, millesimeId, cuveeId, etatFiscalLogeId, produit, famArt, vinAlc, out br);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("DonnerPMPATempsReelPourDate");
            }
        }

        /// <summary>
        /// Donner le pmpa RETENU pour un mouvement provenant de la table Inventaire.
        /// C'est ainsi le seul PMPA à utiliser (et à mettre à jour dans la table InventaireDetail auparavant)
        /// pour calculer le PMVL capable.
        /// </summary>
        /// <param name="ligneInventaire"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public virtual double DonnerPMPAPourInventaireDetail(InventaireDetail ligneInventaire, out Lanlavik.Data.BusinessResult br)
        {
            BeforeCall("DonnerPMPAPourInventaireDetail");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        // br reaches the caller only from the attempt that returns; an attempt
                        // that throws never hands its br out.
                        return InnerInterface.DonnerPMPAPourInventaireDetail(ligneInventaire, out br);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("DonnerPMPAPourInventaireDetail");
            }
        }

        public virtual bool ExisterPMPNonNul(out Lanlavik.Data.BusinessResult br)
        {
            // As in every method of this proxy, the string given here must be the same as the one
            // in the matching AfterCall below.
            BeforeCall("ExisterPMPNonNul");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        // The bool result and br come straight from the inner call; the proxy
                        // derives nothing from them.
                        return InnerInterface.ExisterPMPNonNul(out br);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("ExisterPMPNonNul");
            }
        }

        /// <summary>
        /// Here the result and its status travel together in one BusinessResult&lt;DateTime?&gt;
        /// instead of an out parameter, so the loop needs only the return.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<DateTime?> DonnerPremiereDatePmpARecalculer()
        {
            BeforeCall("DonnerPremiereDatePmpARecalculer");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.DonnerPremiereDatePmpARecalculer();
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("DonnerPremiereDatePmpARecalculer");
            }
        }

        /// <summary>
        /// Takes no arguments, so each retry after a failure repeats exactly the same call.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<ValorisationResult> ValoriserStock()
        {
            BeforeCall("ValoriserStock");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.ValoriserStock();
                    }
                    catch (Exception ex)
                    {
                        // If OnExceptionCall keeps returning true, the loop keeps retrying; only
                        // OnExceptionCall can end the retries.
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                // Because this sits in finally, it also runs when OnExceptionCall declines and the
                // exception leaves the method.
                AfterCall("ValoriserStock");
            }
        }
        #endregion
    }
}
