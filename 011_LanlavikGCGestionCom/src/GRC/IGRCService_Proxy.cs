/*
 * Gives clients an IGRCService implementation that forwards calls about categories, GRC events,
 * appointments, tasks, relations and period-to-contact lookups to the InnerInterface member
 * inherited from ServiceProxyBase. Each method wraps its single inner call the same way:
 * BeforeCall with the method's own name, a loop that retries on exceptions for as long as
 * OnExceptionCall returns true, and AfterCall in a finally block. The proxy holds no fields, so
 * its methods share nothing beyond what the base class keeps, and each call starts its own retry
 * count at 0.
 */
using System;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Every method is virtual, so a derived proxy can replace one operation and leave the others
    /// wrapped.
    /// </summary>
    public class IGRCService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IGRCService>, IGRCService, Lanlavik.ServiceModel.IServiceBase
    {
        /// <summary>
        /// Hands all four arguments to the base constructor unchanged.
        /// </summary>
        public IGRCService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {}
        
        /// <summary>
        /// Loads one category by id; only a thrown exception reaches OnExceptionCall, and a result
        /// returned by the inner interface is handed back as is, whatever it contains.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.GRC.Categorie> ChargerCategorie(System.Guid id)
        {
            // Runs once before any attempt; BeforeCall sits outside the try, so if it throws,
            // AfterCall is not called.
            this.BeforeCall("ChargerCategorie");
            try
            {
                // Example: if the first two attempts throw and OnExceptionCall returns true for
                // retryCount 0 and then 1, the third attempt runs with retryCount at 2 and its
                // result is returned.
                int retryCount = 0;
                while (true)
                {
                    // Each attempt goes straight to the inner interface; nothing is cached between
                    // attempts.
                    try
                    {
                        return this.InnerInterface.ChargerCategorie(id);
                    }
                    catch (System.Exception ex)
                    {
                        // Receives the exception and the retries already granted; returning true
                        // sends control back to the top of the loop for another attempt.
                        if (this.OnExceptionCall(ex, retryCount))
                        {
                            retryCount++;
                            continue;
                        }
                        // Rethrows and keeps the caught exception's stack trace once
                        // OnExceptionCall returns false.
                        throw;
                    }
                }
            }
            finally
            {
                // Runs on every exit from the try, after the last attempt, whether it returned or
                // threw.
                this.AfterCall("ChargerCategorie");
            }
        }
        
        /// <summary>
        /// Takes no arguments, so each retry repeats an identical request for the whole category
        /// list.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<Lanlavik.GC.GestionCom.GRC.Categorie>> ChargerListeCategories()
        {
            this.BeforeCall("ChargerListeCategories");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.ChargerListeCategories();
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, retryCount))
                        {
                            retryCount++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeCategories");
            }
        }
        
        /// <summary>
        /// Saves categorie; on a retry the same object reference is sent again.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SauverCategorie(Lanlavik.GC.GestionCom.GRC.Categorie categorie)
        {
            this.BeforeCall("SauverCategorie");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.SauverCategorie(categorie);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, retryCount))
                        {
                            retryCount++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("SauverCategorie");
            }
        }
        
        /// <summary>
        /// Loads the GRC events for the third party identified by tiersId.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.GC.GestionCom.GRC.EvenementGRCListe>> ChargerListeEvenementsGRCCliFour(System.Guid tiersId)
        {
            this.BeforeCall("ChargerListeEvenementsGRCCliFour");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.ChargerListeEvenementsGRCCliFour(tiersId);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, retryCount))
                        {
                            retryCount++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeEvenementsGRCCliFour");
            }
        }
        
        /// <summary>
        /// Deletes one appointment by its Guid; a retry after a failed attempt issues the same
        /// deletion again.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SupprimerRendezVous(System.Guid rendezVousId)
        {
            this.BeforeCall("SupprimerRendezVous");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.SupprimerRendezVous(rendezVousId);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, retryCount))
                        {
                            retryCount++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("SupprimerRendezVous");
            }
        }
        
        /// <summary>
        /// Same wrapper as SupprimerRendezVous, aimed at a task.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SupprimerTache(System.Guid tacheId)
        {
            this.BeforeCall("SupprimerTache");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.SupprimerTache(tacheId);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, retryCount))
                        {
                            retryCount++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("SupprimerTache");
            }
        }
        
        /// <summary>
        /// Returns which GRCTypeEvenementEnum value applies to the relation with relationId, as the
        /// inner interface reports it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.GRC.GRCTypeEvenementEnum> TrouverTypeRelation(System.Guid relationId)
        {
            this.BeforeCall("TrouverTypeRelation");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.TrouverTypeRelation(relationId);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, retryCount))
                        {
                            retryCount++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("TrouverTypeRelation");
            }
        }
        
        /// <summary>
        /// Deletes a single relation; SupprimerListeRelation below handles several ids in one inner
        /// call.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SupprimerRelation(System.Guid relationId)
        {
            this.BeforeCall("SupprimerRelation");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.SupprimerRelation(relationId);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, retryCount))
                        {
                            retryCount++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("SupprimerRelation");
            }
        }
        
        /// <summary>
        /// Forwards the whole id list in one inner call, so a retry resends every id in it rather
        /// than only some of them.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SupprimerListeRelation(System.Collections.Generic.List<System.Guid> listeRelationId)
        {
            this.BeforeCall("SupprimerListeRelation");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.SupprimerListeRelation(listeRelationId);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, retryCount))
                        {
                            retryCount++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("SupprimerListeRelation");
            }
        }
        
        /// <summary>
        /// Returns a dictionary built by the inner interface from listePeriodeId; going by its
        /// type, each Guid key maps to a list of Guids, and the proxy leaves its contents as
        /// received.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.List<System.Guid>>> ChargerListeContactIdDepuisPeriodeIds(System.Collections.Generic.List<System.Guid> listePeriodeId)
        {
            this.BeforeCall("ChargerListeContactIdDepuisPeriodeIds");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.ChargerListeContactIdDepuisPeriodeIds(listePeriodeId);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, retryCount))
                        {
                            retryCount++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                // The name literal here matches the method name, as in every other method of this
                // class.
                this.AfterCall("ChargerListeContactIdDepuisPeriodeIds");
            }
        }
    }
}
