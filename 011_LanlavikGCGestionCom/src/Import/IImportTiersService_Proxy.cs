/*
 * Implements the IImportTiersService contract on the client side by forwarding each of the six
 * methods declared here to the inherited InnerInterface and returning whatever it gives back, with
 * arguments and results passed through untouched. Every method follows one order: BeforeCall with
 * the method's name, then a loop that makes the inner call, then AfterCall in a finally block.
 * When the inner call throws, OnExceptionCall receives the exception and the count of failures so
 * far, and decides between another attempt and rethrowing. The constructor hands its four
 * arguments straight to ServiceProxyBase, and the class keeps no fields of its own.
 */
namespace Lanlavik.GC.GestionCom.Import
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Dispatcher;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.Data;
    
    /// <summary>
    /// Client proxy to use the IImportTiersService contract instance.
    /// </summary>
    public class IImportTiersService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.GC.GestionCom.Import.IImportTiersService>, Lanlavik.GC.GestionCom.Import.IImportTiersService
    {
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="endpointConfigurationName">Endpoint configuration name to use.</param>
        /// <param name="wcfFileConfig">The physical relative path of wcf configuration file.</param>
        /// <param name="context">Client context, to get client parameters of the WCF consumer service instance.</param>
        /// <param name="serviceProvider">Service provider, to bind current service instance.</param>
        public IImportTiersService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Forwards the client list in a single call and returns the per-client BusinessResult list
        /// produced by the inner call. The proxy neither checks nor copies listeASauver, so a null
        /// or empty list reaches InnerInterface as given.
        /// </summary>
        public virtual System.Collections.Generic.List<Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Tiers.ClientSaisie>> SauverListeClient(System.Collections.Generic.List<Lanlavik.GC.GestionCom.Tiers.ClientSaisie> listeASauver)
        {
            // Called once per public call, before the first attempt and outside the try, so if it
            // throws no attempt is made and AfterCall is skipped.
            this.BeforeCall("SauverListeClient");
            try
            {
                // Failures so far: 0 for the first attempt, 1 after one retried failure, and so
                // on. This is the value OnExceptionCall receives with each exception.
                int count = 0;
                // This loop has no limit of its own. It ends only by returning a result or by
                // rethrowing, so the number of attempts is decided solely by OnExceptionCall.
                while (true)
                {
                    try
                    {
                        // InnerInterface is read inside the try, so a failure while obtaining it
                        // is treated like a failed call. Every attempt resends the same list
                        // instance.
                        System.Collections.Generic.List<Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Tiers.ClientSaisie>> retour = this.InnerInterface.SauverListeClient(listeASauver);
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        // Example: the first attempt throws and OnExceptionCall(e, 0) returns
                        // true, so count becomes 1 and the call is made again. If that attempt
                        // throws and OnExceptionCall(e, 1) returns false, the second exception is
                        // the one the caller sees.
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
                        }
                        else
                        {
                            // A bare throw keeps the caught exception's original stack trace.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Runs on both the return path and the rethrow path, exactly once however many
                // attempts were made.
                this.AfterCall("SauverListeClient");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Supplier counterpart of SauverListeClient: it uses the same attempt loop and returns the
        /// per-supplier results the inner call builds for listeASauver.
        /// </summary>
        public virtual System.Collections.Generic.List<Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Tiers.FournisseurSaisie>> SauverListeFournisseur(System.Collections.Generic.List<Lanlavik.GC.GestionCom.Tiers.FournisseurSaisie> listeASauver)
        {
            this.BeforeCall("SauverListeFournisseur");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        // Exceptions of every type are caught here. Whether one leads to a retry
                        // depends only on OnExceptionCall, not on any type test in this method.
                        System.Collections.Generic.List<Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Tiers.FournisseurSaisie>> retour = this.InnerInterface.SauverListeFournisseur(listeASauver);
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("SauverListeFournisseur");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Returns one non-generic BusinessResult for the whole importTiersAnnexes object rather
        /// than a result per item.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SauverDonneesAnnexes(ImportTiersAnnexes importTiersAnnexes)
        {
            this.BeforeCall("SauverDonneesAnnexes");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        Lanlavik.Data.BusinessResult retour = this.InnerInterface.SauverDonneesAnnexes(importTiersAnnexes);
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("SauverDonneesAnnexes");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Forwards the collaborator list and returns the per-collaborator results, with the same
        /// loop and bracketing as the other list methods.
        /// </summary>
        public virtual System.Collections.Generic.List<Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC>> SauverListeCollaborateurs(System.Collections.Generic.List<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC> listeASauver)
        {
            this.BeforeCall("SauverListeCollaborateurs");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        System.Collections.Generic.List<Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Tiers.CollaborateurGC>> retour = this.InnerInterface.SauverListeCollaborateurs(listeASauver);
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Uses the same name as the BeforeCall at the top of this method; every method
                // here pairs the two calls this way.
                this.AfterCall("SauverListeCollaborateurs");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Sends the clients and their contacts together and returns the per-client result list
        /// wrapped in an outer BusinessResult, so the caller must unwrap two levels to reach one
        /// client's result.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Tiers.ClientSaisie>>> SauverListeClientAvecContacts(System.Collections.Generic.List<Lanlavik.GC.GestionCom.Tiers.ClientSaisie> listeASauver, System.Collections.Generic.List<Lanlavik.GC.GestionCom.Tiers.ContactTiersGC> listeContacts)
        {
            this.BeforeCall("SauverListeClientAvecContacts");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        // Both lists travel in the same inner call, so a retry resends clients and
                        // contacts together, in this argument order.
                        Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Tiers.ClientSaisie>>> retour = this.InnerInterface.SauverListeClientAvecContacts(listeASauver, listeContacts);
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("SauverListeClientAvecContacts");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Supplier counterpart of SauverListeClientAvecContacts, with the same two-level result
        /// and the same contact list type.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Tiers.FournisseurSaisie>>> SauverListeFournisseurAvecContacts(System.Collections.Generic.List<Lanlavik.GC.GestionCom.Tiers.FournisseurSaisie> listeASauver, System.Collections.Generic.List<Lanlavik.GC.GestionCom.Tiers.ContactTiersGC> listeContacts)
        {
            this.BeforeCall("SauverListeFournisseurAvecContacts");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Tiers.FournisseurSaisie>>> retour = this.InnerInterface.SauverListeFournisseurAvecContacts(listeASauver, listeContacts);
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
                        }
                        else
                        {
                            // When OnExceptionCall declines, the exception leaves the method after
                            // the finally block below has called AfterCall.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("SauverListeFournisseurAvecContacts");
            }
        }
        #endregion
    }
}
