/*
 * Client-side proxies that pass each call of the cash-register service, and of its printing
 * service, to the remote implementation that the base class exposes as InnerInterface. Every
 * method has the same shape: BeforeCall with the method's name, then a loop that calls the remote
 * operation and returns its result or out values, then AfterCall with the same name. When an
 * attempt fails, OnExceptionCall decides whether the loop sends the call again. Neither class
 * keeps fields of its own. The endpoint, configuration file, client context and service provider
 * go to the base at construction, and every per-call behaviour beyond forwarding lives in the
 * base's hooks. The retry block is written out separately in each method, so a change to its shape
 * has to be repeated in every one of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;

namespace Lanlavik.GC.GestionCom.TPV
{
    /* Classe proxy qui implémente le client WCF du service ICaisseService
     */
    public class ICaisseService_Proxy : ServiceProxyBase<ICaisseService>, ICaisseService
    {
    
        /// <summary>
        /// All four arguments go straight to ServiceProxyBase. This class stores none of them, so
        /// InnerInterface and the BeforeCall, AfterCall and OnExceptionCall hooks used below all
        /// come from the base.
        /// </summary>
        public ICaisseService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
             : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
             

        
        /// <summary>
        /// Pattern for every method that follows. BeforeCall sits outside the try, so if it throws,
        /// AfterCall is skipped. Once BeforeCall succeeds, the finally runs AfterCall exactly once
        /// per call, whatever the number of attempts and whether the call returns or throws. The
        /// name literal appears in both hooks, so renaming the method means changing both literals
        /// together to keep them matched.
        /// </summary>
        public virtual Lanlavik.GC.GestionCom.TPV.TPVCaisse ChargerParSiteId(System.Guid siteId, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("ChargerParSiteId"); 
            try
            {
                // i counts the attempts that have already failed. It is 0 at the first failure, so
                // OnExceptionCall sees 0, 1, 2 and so on in order. It is the only retry
                // information the hook receives.
                int i = 0;
                // The loop has no limit of its own. It ends only through a return on success or
                // the rethrow when OnExceptionCall answers false. Example: the first attempt
                // throws, OnExceptionCall(e, 0) is true and i becomes 1. The second attempt
                // throws, OnExceptionCall(e, 1) is false, the second exception propagates, and
                // AfterCall still runs once.
                while (true)
                {
                    try
                    {
                                                // InnerInterface is read again on each pass. The out
                                                // parameter is written by whichever attempt
                                                // succeeds, so the caller gets either that attempt's
                                                // value or an exception, never a value from a failed
                                                // attempt.
                                                return this.InnerInterface.ChargerParSiteId( siteId, out gestionErreurs);
                    }
                    catch (System.Exception e)
                    {
                        // Every exception type is caught here, not only communication faults.
                        // Whether any of them is retried is decided only by OnExceptionCall.
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            // continue restarts the while loop, so the whole remote call is sent
                            // again with the same arguments.
                            continue;
                        }
                        // The bare throw rethrows the caught exception with its original stack
                        // trace rather than wrapping it.
                        throw;
                    }
                }
            }
            finally
            {
                // Runs after a successful return as well as after the rethrow.
                this.AfterCall("ChargerParSiteId");
            }
            
        }            
        
        /// <summary>
        /// Returns the service's boolean for the given id unchanged. The proxy adds no default, so
        /// both the boolean and gestionErreurs are exactly what the successful attempt produced.
        /// </summary>
        public virtual bool EstOuverte(System.Guid id, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("EstOuverte"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.EstOuverte( id, out gestionErreurs);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("EstOuverte");
            }
            
        }            
        
        /// <summary>
        /// Same retry shape for an operation with no return value. On a retry the same caisse
        /// object and siteId are sent again, and the proxy does not check whether the failed
        /// attempt had any effect before repeating it.
        /// </summary>
        public virtual void Sauver(Lanlavik.GC.GestionCom.TPV.TPVCaisse caisse, System.Guid siteId, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("Sauver"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                        this.InnerInterface.Sauver( caisse, siteId, out gestionErreurs);
                        // This explicit return is what leaves the while(true) after a successful
                        // void call. Without it, the loop would send the save again.
                        return;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("Sauver");
            }
            
        }            
        
        /// <summary>
        /// Forwards a delete by id. The proxy never reads gestionErreurs, so the caller must
        /// inspect it to learn what the service reported.
        /// </summary>
        public virtual void SupprimerParId(System.Guid id, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("SupprimerParId"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                        this.InnerInterface.SupprimerParId( id, out gestionErreurs);
                        // Ends the loop on success. The finally then runs AfterCall before control
                        // returns to the caller.
                        return;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("SupprimerParId");
            }
            
        }            
        
        /// <summary>
        /// Returns the service's TPVJourneeCaisse as it is. The proxy does not test for null, so
        /// whatever the service sends for a site reaches the caller unchanged.
        /// </summary>
        public virtual Lanlavik.GC.GestionCom.TPV.TPVJourneeCaisse ChargerDerniereJourneeCaisseParSiteId(System.Guid siteId, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("ChargerDerniereJourneeCaisseParSiteId"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ChargerDerniereJourneeCaisseParSiteId( siteId, out gestionErreurs);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerDerniereJourneeCaisseParSiteId");
            }
            
        }            
        
        /// <summary>
        /// Works like Sauver, but for a TPVJourneeCaisse. journeeCaisse and siteId are sent again
        /// unchanged on each retry that OnExceptionCall allows.
        /// </summary>
        public virtual void SauverJourneeCaisse(Lanlavik.GC.GestionCom.TPV.TPVJourneeCaisse journeeCaisse, System.Guid siteId, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("SauverJourneeCaisse"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                        this.InnerInterface.SauverJourneeCaisse( journeeCaisse, siteId, out gestionErreurs);
                        return;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("SauverJourneeCaisse");
            }
            
        }            
        
        /// <summary>
        /// Only mtTheorique and br are out parameters, so only they are filled from the service.
        /// mtConstate is passed in by value, so nothing the remote side does with it comes back
        /// through this signature. siteId, societeId and date are forwarded untouched.
        /// </summary>
        public virtual void RenvoyerMtTheoriqueEtMtConstateCaisse(System.Guid siteId, System.Guid societeId, System.DateTime date, out decimal mtTheorique, decimal mtConstate, out Lanlavik.Data.BusinessResult br)
        {
            this.BeforeCall("RenvoyerMtTheoriqueEtMtConstateCaisse"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                        // The out argument mtTheorique sits between date and mtConstate in the
                        // call, following the interface's parameter order.
                        this.InnerInterface.RenvoyerMtTheoriqueEtMtConstateCaisse( siteId, societeId, date, out mtTheorique, mtConstate, out br);
                        return;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("RenvoyerMtTheoriqueEtMtConstateCaisse");
            }
            
        }            
        
        /// <summary>
        /// Takes no input besides the out result. The List&lt;Site&gt; comes from the successful
        /// attempt, and the proxy does not filter it, so an empty list reaches the caller as sent.
        /// </summary>
        public virtual System.Collections.Generic.List<Site> ChargerListeSiteCaisse(out Lanlavik.Data.BusinessResult br)
        {
            this.BeforeCall("ChargerListeSiteCaisse"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ChargerListeSiteCaisse(out br);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeSiteCaisse");
            }
            
        }            
        
        /// <summary>
        /// An existence check whose only error channel is br. If an exception is not retried, the
        /// caller receives neither the bool nor a usable br, only the exception.
        /// </summary>
        public virtual bool ExisterParSiteId(System.Guid siteId, out Lanlavik.Data.BusinessResult br)
        {
            this.BeforeCall("ExisterParSiteId"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ExisterParSiteId( siteId, out br);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ExisterParSiteId");
            }
            
        }            
        
        /// <summary>
        /// siteId is nullable and passed through as given, so null reaches the service unchanged.
        /// The proxy applies no default site, and it returns the DateTime result without checking
        /// it.
        /// </summary>
        public virtual System.DateTime ChargerDerniereDateCaisseOuverte(bool estOuverte, System.Nullable<System.Guid> siteId, out Lanlavik.Data.BusinessResult br)
        {
            this.BeforeCall("ChargerDerniereDateCaisseOuverte"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ChargerDerniereDateCaisseOuverte( estOuverte, siteId, out br);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerDerniereDateCaisseOuverte");
            }
            
        }            
        
        /// <summary>
        /// Same as ChargerDerniereDateCaisseOuverte, but without the estOuverte flag. A null siteId
        /// is again forwarded without substitution.
        /// </summary>
        public virtual System.DateTime ChargerDerniereDateCaisse(System.Nullable<System.Guid> siteId, out Lanlavik.Data.BusinessResult br)
        {
            this.BeforeCall("ChargerDerniereDateCaisse"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ChargerDerniereDateCaisse( siteId, out br);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerDerniereDateCaisse");
            }
            
        }            
        
        /// <summary>
        /// dateCaisseOuverte is optional. null is forwarded as null rather than being replaced by a
        /// date on this side.
        /// </summary>
        public virtual bool EstOuverteCaisseParSiteId(System.Guid siteId, System.Nullable<System.DateTime> dateCaisseOuverte, out Lanlavik.Data.BusinessResult br)
        {
            this.BeforeCall("EstOuverteCaisseParSiteId"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.EstOuverteCaisseParSiteId( siteId, dateCaisseOuverte, out br);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("EstOuverteCaisseParSiteId");
            }
            
        }            
        
        /// <summary>
        /// From here on, several methods report their status inside a returned BusinessResult
        /// instead of an out parameter. The proxy's only output is then the return value, and the
        /// nullable date inside it is passed back as the service built it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Nullable<System.DateTime>> ChargerPremierMoisNonClotureParSiteId(System.Guid siteId)
        {
            this.BeforeCall("ChargerPremierMoisNonClotureParSiteId"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ChargerPremierMoisNonClotureParSiteId( siteId);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerPremierMoisNonClotureParSiteId");
            }
            
        }            
        
        /// <summary>
        /// Forwards five inputs: listeGrandTotaux, collaborateurId, siteId,
        /// estClotureSurSiteCentral and contexteJournal. When OnExceptionCall allows a retry, the
        /// same list instance and the same contexteJournal object are passed to InnerInterface on
        /// every attempt.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult CloturerListeMoisParSiteId(System.Collections.Generic.List<Lanlavik.GC.GestionCom.TPV.GrandTotauxClotureMensuelleTPV> listeGrandTotaux, System.Guid collaborateurId, System.Guid siteId, bool estClotureSurSiteCentral, Lanlavik.GC.Common.Divers.ContexteJournal contexteJournal)
        {
            this.BeforeCall("CloturerListeMoisParSiteId"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.CloturerListeMoisParSiteId( listeGrandTotaux, collaborateurId, siteId, estClotureSurSiteCentral, contexteJournal);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("CloturerListeMoisParSiteId");
            }
            
        }            
        
        /// <summary>
        /// Takes a list of the same GrandTotauxClotureMensuelleTPV type as
        /// CloturerListeMoisParSiteId. The proxy links the two calls in no way, so the order in
        /// which they are made is left entirely to the caller.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult AlimenterGrandsTotauxClotureParSiteId(System.Collections.Generic.List<Lanlavik.GC.GestionCom.TPV.GrandTotauxClotureMensuelleTPV> listeGrandTotaux, System.Guid siteId, bool estClotureSurSiteCentral)
        {
            this.BeforeCall("AlimenterGrandsTotauxClotureParSiteId"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.AlimenterGrandsTotauxClotureParSiteId( listeGrandTotaux, siteId, estClotureSurSiteCentral);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("AlimenterGrandsTotauxClotureParSiteId");
            }
            
        }            
        
        /// <summary>
        /// Single-site lookup that returns a BusinessResult around a nullable date. The two
        /// list-based methods below take many site ids but still return a single nullable date.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Nullable<System.DateTime>> ChargerMoisDerniereClotureParSiteId(System.Guid siteId)
        {
            this.BeforeCall("ChargerMoisDerniereClotureParSiteId"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ChargerMoisDerniereClotureParSiteId( siteId);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerMoisDerniereClotureParSiteId");
            }
            
        }            
        
        /// <summary>
        /// The list reference is handed on as it is, so the proxy does nothing special for a null
        /// or empty listeSiteId.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Nullable<System.DateTime>> ChargerMoisDerniereCloturePourListeSiteId(System.Collections.Generic.List<System.Guid> listeSiteId)
        {
            this.BeforeCall("ChargerMoisDerniereCloturePourListeSiteId"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ChargerMoisDerniereCloturePourListeSiteId( listeSiteId);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerMoisDerniereCloturePourListeSiteId");
            }
            
        }            
        
        /// <summary>
        /// Same input type and result type as ChargerMoisDerniereCloturePourListeSiteId. Only the
        /// remote operation invoked differs.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Nullable<System.DateTime>> ChargerMoisPremiereCloturePourListeSiteId(System.Collections.Generic.List<System.Guid> listeSiteId)
        {
            this.BeforeCall("ChargerMoisPremiereCloturePourListeSiteId"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ChargerMoisPremiereCloturePourListeSiteId( listeSiteId);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerMoisPremiereCloturePourListeSiteId");
            }
            
        }            
        
        /// <summary>
        /// Takes no arguments, so every retry is an identical request. The list of TPVJourneeCaisse
        /// comes back wrapped in a BusinessResult.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.GC.GestionCom.TPV.TPVJourneeCaisse>> ChargerListeDerniereJourneeCaisse()
        {
            this.BeforeCall("ChargerListeDerniereJourneeCaisse"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ChargerListeDerniereJourneeCaisse();
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeDerniereJourneeCaisse");
            }
            
        }            
        
        /// <summary>
        /// Mixes both result styles. The boolean and its status come back in the
        /// BusinessResult&lt;bool&gt;, while utilisateursEnCours is an out list of strings written
        /// by the successful attempt.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<bool> ExisteCaisseDisponible(SiteCaisseOuvertureClotureFiltre filtre, bool estSurUnSiteCentral, System.Guid siteCourantId, System.Guid utilisateurId, out System.Collections.Generic.List<string> utilisateursEnCours)
        {
            this.BeforeCall("ExisteCaisseDisponible"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ExisteCaisseDisponible( filtre, estSurUnSiteCentral, siteCourantId, utilisateurId, out utilisateursEnCours);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ExisteCaisseDisponible");
            }
            
        }            
        
        /// <summary>
        /// listeExercice is an IEnumerable that this method never enumerates. On each retry the
        /// same enumerable object is handed to InnerInterface again.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult MAJGrandTotalPeriodiquePourClotureMensuel(System.Collections.Generic.IEnumerable<Lanlavik.GC.Common.ExoComptaSocie> listeExercice)
        {
            this.BeforeCall("MAJGrandTotalPeriodiquePourClotureMensuel"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.MAJGrandTotalPeriodiquePourClotureMensuel( listeExercice);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("MAJGrandTotalPeriodiquePourClotureMensuel");
            }
            
        }            
        
        /// <summary>
        /// dtDebut and dtFin are forwarded without any check of their order on this side.
        /// entrepriseFacturanteId is passed along as the third argument.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<bool> ExisteCaisseOuverte(System.DateTime dtDebut, System.DateTime dtFin, System.Guid entrepriseFacturanteId)
        {
            this.BeforeCall("ExisteCaisseOuverte"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ExisteCaisseOuverte( dtDebut, dtFin, entrepriseFacturanteId);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ExisteCaisseOuverte");
            }
            
        }            
    }
    
    /* Classe proxy qui implémente le client WCF du service IImpressionTPVService
     */
    public class IImpressionTPVService_Proxy : ServiceProxyBase<IImpressionTPVService>, IImpressionTPVService
    {
    
        /// <summary>
        /// Same construction as ICaisseService_Proxy, typed for IImpressionTPVService. The two
        /// proxies share only the base class code and hold no state of their own.
        /// </summary>
        public IImpressionTPVService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
             : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
             

        
        /// <summary>
        /// typeEdition, a TPVCst.TypeEditionEnum value, is forwarded as it is along with the
        /// filter. The list of ImpressionTPVJourneeCaisse is returned with br set by the successful
        /// attempt.
        /// </summary>
        public virtual System.Collections.Generic.List<ImpressionTPVJourneeCaisse> ChargerListe(ImpressionTPVCritereFiltre impressionCritere, TPVCst.TypeEditionEnum typeEdition, out Lanlavik.Data.BusinessResult br)
        {
            this.BeforeCall("ChargerListe"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ChargerListe( impressionCritere, typeEdition, out br);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListe");
            }
            
        }            
        
        /// <summary>
        /// Returns a DataTable that the proxy does not inspect, so callers depend directly on the
        /// columns and rows the service builds.
        /// </summary>
        public virtual System.Data.DataTable ChargerListeMvtEspece(ImpressionTPVCritereFiltre impressionCritere, out Lanlavik.Data.BusinessResult br)
        {
            this.BeforeCall("ChargerListeMvtEspece"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ChargerListeMvtEspece( impressionCritere, out br);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeMvtEspece");
            }
            
        }            
        
        /// <summary>
        /// One id in, and a BusinessResult wrapping a DataTable out. There are no out parameters
        /// here, so a failed attempt leaves nothing visible to the caller.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Data.DataTable> ChargerRemboursement(System.Guid remboursementId)
        {
            this.BeforeCall("ChargerRemboursement"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ChargerRemboursement( remboursementId);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerRemboursement");
            }
            
        }            
        
        /// <summary>
        /// dateDebut is nullable while dtCloture is required. Both are forwarded unchanged, so an
        /// absent start date reaches the service as null.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Data.DataTable> ChargerVentilationReglementRemboursement(System.Guid societeId, System.Guid siteId, System.Nullable<System.DateTime> dateDebut, System.DateTime dtCloture)
        {
            this.BeforeCall("ChargerVentilationReglementRemboursement"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ChargerVentilationReglementRemboursement( societeId, siteId, dateDebut, dtCloture);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerVentilationReglementRemboursement");
            }
            
        }            
        
        /// <summary>
        /// Same four parameters in the same order as ChargerVentilationReglementRemboursement. Only
        /// the remote operation called differs.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Data.DataTable> ChargerVentilationMvtEspece(System.Guid societeId, System.Guid siteId, System.Nullable<System.DateTime> dateDebut, System.DateTime dtCloture)
        {
            this.BeforeCall("ChargerVentilationMvtEspece"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ChargerVentilationMvtEspece( societeId, siteId, dateDebut, dtCloture);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerVentilationMvtEspece");
            }
            
        }            
        
        /// <summary>
        /// dt is forwarded exactly as given, time part included. The proxy does not adjust it
        /// before the call.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Data.DataTable> ChargerEditionMensuelle(System.Guid societeId, System.Guid siteId, System.DateTime dt)
        {
            this.BeforeCall("ChargerEditionMensuelle"); 
            try
            {
                int i = 0;
                while (true)
                {
                    try
                    {
                                                return this.InnerInterface.ChargerEditionMensuelle( societeId, siteId, dt);
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerEditionMensuelle");
            }
            
        }            
    }
}
