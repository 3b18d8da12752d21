/*
 * Gives clients an ICampagneCommunicationService implementation that forwards each call about
 * communication campaigns, their settings and their links to third parties to the InnerInterface
 * member inherited from ServiceProxyBase. Every method uses the same wrapper: BeforeCall with the
 * method's own name, then a loop that invokes the inner interface and, when it throws, asks
 * OnExceptionCall whether to try again, then AfterCall in a finally block. BeforeCall and
 * AfterCall therefore run once per client call, not once per attempt, and AfterCall runs whether
 * the call returns or throws. Results come back exactly as the inner interface returns them; the
 * proxy neither inspects nor changes a BusinessResult.
 */
using System;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Every method is virtual, so a subclass can override a single operation while the others keep
    /// the retry wrapper.
    /// </summary>
    public class ICampagneCommunicationService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<ICampagneCommunicationService>, ICampagneCommunicationService, Lanlavik.ServiceModel.IServiceBase
    {
        /// <summary>
        /// Passes the endpoint configuration name, the configuration file, the client context and
        /// the service provider straight to the base constructor; the proxy declares no fields of
        /// its own.
        /// </summary>
        public ICampagneCommunicationService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {}
        
        /// <summary>
        /// Returns the campaigns matching filtre; the same filtre reference is sent on every
        /// attempt.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<Lanlavik.GC.GestionCom.GRC.CampagneCommunication>> ChargerListeCampagneCommunication(Lanlavik.GC.GestionCom.GRC.FiltreCampagneCommunication filtre)
        {
            // Called before the loop, so a retried call is reported once rather than once per
            // attempt.
            this.BeforeCall("ChargerListeCampagneCommunication");
            try
            {
                // Counts retries already granted, so the first failure is reported as 0. Example:
                // attempt 1 fails, OnExceptionCall(ex, 0) returns true and retryCount becomes 1;
                // attempt 2 fails, OnExceptionCall(ex, 1) returns false and the exception is
                // rethrown, with BeforeCall and AfterCall each having run once.
                int retryCount = 0;
                // The loop has no bound of its own: it ends only when the inner call returns or
                // OnExceptionCall declines a retry.
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.ChargerListeCampagneCommunication(filtre);
                    }
                    catch (System.Exception ex)
                    {
                        // OnExceptionCall alone decides whether this failure is retried, given the
                        // exception and the number of retries so far.
                        if (this.OnExceptionCall(ex, retryCount))
                        {
                            retryCount++;
                            continue;
                        }
                        // A bare throw rethrows the caught exception and keeps its stack trace, so
                        // callers see the inner interface's error rather than one raised here.
                        throw;
                    }
                }
            }
            finally
            {
                // Runs on every exit from the try, including after the final rethrow, and receives
                // the same name literal as BeforeCall; both literals must be kept in step if the
                // method is renamed.
                this.AfterCall("ChargerListeCampagneCommunication");
            }
        }
        
        /// <summary>
        /// Saves campagne and forwards mettreAJourVolumetries unchanged; a retry resends both
        /// arguments, so the inner save may be invoked several times for one client call.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<bool> SauverCampagneCommunication(Lanlavik.GC.GestionCom.GRC.CampagneCommunication campagne, bool mettreAJourVolumetries)
        {
            this.BeforeCall("SauverCampagneCommunication");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.SauverCampagneCommunication(campagne, mettreAJourVolumetries);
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
                this.AfterCall("SauverCampagneCommunication");
            }
        }
        
        /// <summary>
        /// Deletes a campaign and returns the non-generic BusinessResult from the inner interface
        /// as is.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SupprimerCampagneCommunication(Lanlavik.GC.GestionCom.GRC.CampagneCommunication campagneCommunication, bool mettreAJourVolumetries)
        {
            this.BeforeCall("SupprimerCampagneCommunication");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.SupprimerCampagneCommunication(campagneCommunication, mettreAJourVolumetries);
                    }
                    catch (System.Exception ex)
                    {
                        // Each method keeps its own local retryCount, so retries granted during
                        // one call never count toward another call.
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
                this.AfterCall("SupprimerCampagneCommunication");
            }
        }
        
        /// <summary>
        /// Asks the inner interface whether the campaign's name is unique; the proxy adds no check
        /// of its own, so the verdict is whatever the returned BusinessResult holds.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult ControlerUniciteNomCampagneCommunication(Lanlavik.GC.GestionCom.GRC.CampagneCommunication campagneCommunicationAControler)
        {
            this.BeforeCall("ControlerUniciteNomCampagneCommunication");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.ControlerUniciteNomCampagneCommunication(campagneCommunicationAControler);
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
                this.AfterCall("ControlerUniciteNomCampagneCommunication");
            }
        }
        
        /// <summary>
        /// Takes no arguments, so every attempt sends an identical request.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.GRC.ParamCampagneCommunication> ChargerParamCampagneCommunication()
        {
            this.BeforeCall("ChargerParamCampagneCommunication");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.ChargerParamCampagneCommunication();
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
                this.AfterCall("ChargerParamCampagneCommunication");
            }
        }
        
        public virtual Lanlavik.Data.BusinessResult SauverParamCampagneCommunication(Lanlavik.GC.GestionCom.GRC.ParamCampagneCommunication paramCampagne)
        {
            this.BeforeCall("SauverParamCampagneCommunication");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.SauverParamCampagneCommunication(paramCampagne);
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
                this.AfterCall("SauverParamCampagneCommunication");
            }
        }
        
        /// <summary>
        /// Loads the links between one campaign, identified by its Guid, and third parties; Guid is
        /// a value type, so each attempt gets the same identifier.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.GC.GestionCom.GRC.RelationCampagneCommunicationTiers>> ChargerListeRelationsCampagneCommunicationTiers(System.Guid campagneCommunicationId)
        {
            this.BeforeCall("ChargerListeRelationsCampagneCommunicationTiers");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.ChargerListeRelationsCampagneCommunicationTiers(campagneCommunicationId);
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
                this.AfterCall("ChargerListeRelationsCampagneCommunicationTiers");
            }
        }
        
        /// <summary>
        /// Records a list of campaign-to-third-party links; the same List instance is passed on
        /// each attempt.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult EnregistrerListeRelationsCampagneCommunicationTiers(System.Collections.Generic.List<Lanlavik.GC.GestionCom.GRC.RelationCampagneCommunicationTiers> listeRelationsCampagneCommunicationTiers)
        {
            this.BeforeCall("EnregistrerListeRelationsCampagneCommunicationTiers");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.EnregistrerListeRelationsCampagneCommunicationTiers(listeRelationsCampagneCommunicationTiers);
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
                this.AfterCall("EnregistrerListeRelationsCampagneCommunicationTiers");
            }
        }
        
        /// <summary>
        /// Updates existing links with the same wrapper as
        /// EnregistrerListeRelationsCampagneCommunicationTiers; only the inner method called and
        /// the name given to BeforeCall and AfterCall differ.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult ModifierListeRelationsCampagneCommunicationTiers(System.Collections.Generic.List<Lanlavik.GC.GestionCom.GRC.RelationCampagneCommunicationTiers> listeRelationsCampagneCommunicationTiers)
        {
            this.BeforeCall("ModifierListeRelationsCampagneCommunicationTiers");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.ModifierListeRelationsCampagneCommunicationTiers(listeRelationsCampagneCommunicationTiers);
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
                // Reached after the inner modification returns or its last exception propagates.
                this.AfterCall("ModifierListeRelationsCampagneCommunicationTiers");
            }
        }
    }
}
